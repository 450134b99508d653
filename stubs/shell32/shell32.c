/* Stand-in for shell32.dll's ShellExecute, for running the launchers on Linux. Built as
 * libshell32.dll.so, the name .NET probes for "shell32.dll"; strings come as UTF-16.
 * Verb "open" (or no verb) starts the file as a new process and returns at once: 42 (over 32)
 * on success, 2 (file not found) when the file is missing, 5 when it cannot be started and 31
 * for any other verb. The window handle, directory and show flag have no meaning here. */
#include <spawn.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

extern char **environ;

/* UTF-16 (with surrogate pairs) to a new UTF-8 string; NULL stays NULL. */
static char *utf8(const uint16_t *s)
{
    if (!s) return NULL;
    size_t n = 0;
    while (s[n]) n++;
    char *out = malloc(n * 3 + 1), *o = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) *o++ = (char)c;
        else if (c < 0x800) { *o++ = (char)(0xC0 | c >> 6); *o++ = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) { *o++ = (char)(0xE0 | c >> 12); *o++ = (char)(0x80 | (c >> 6 & 0x3F)); *o++ = (char)(0x80 | (c & 0x3F)); }
        else { *o++ = (char)(0xF0 | c >> 18); *o++ = (char)(0x80 | (c >> 12 & 0x3F)); *o++ = (char)(0x80 | (c >> 6 & 0x3F)); *o++ = (char)(0x80 | (c & 0x3F)); }
    }
    *o = 0;
    return out;
}

intptr_t ShellExecute(void *hwnd, const uint16_t *operation, const uint16_t *file,
                      const uint16_t *parameters, const uint16_t *directory, int showCmd)
{
    (void)hwnd; (void)directory; (void)showCmd;
    char *verb = utf8(operation), *path = utf8(file), *args = utf8(parameters);
    intptr_t result;
    if (verb && strcmp(verb, "open") != 0)
        result = 31;
    else if (!path || access(path, F_OK) != 0)
        result = 2;
    else {
        char *argv[] = { path, args, NULL };
        pid_t pid;
        result = posix_spawn(&pid, path, NULL, NULL, argv, environ) == 0 ? 42 : 5;
    }
    free(verb); free(path); free(args);
    return result;
}
