/*
 * Starts Apps/Memorize/Memorize.exe, found beside the running executable, through the Windows
 * shell with no arguments, then exits without waiting.
 */
using System.IO;
using System.Runtime.InteropServices;

class Program
{
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    static extern nint ShellExecute(nint hwnd, string lpOperation, string lpFile, string? lpParameters, string? lpDirectory, int nShowCmd);

    static void Main(string[] args)
    {
        // When the process path yields no directory, the app's base directory is used instead.
        string basePath = Path.GetDirectoryName(Environment.ProcessPath) ?? AppContext.BaseDirectory;
        string appName = "Memorize";
        string exe = Path.Combine(basePath, "Apps", appName, $"{appName}.exe");

        // A show command of 1 opens the window normally.
        ShellExecute(0, "open", exe, null, null, 1);
    }
}
