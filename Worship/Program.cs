/*
 * Starts Worship.exe from the Apps\Worship folder beside this executable through the Windows
 * shell, then returns without waiting for it.
 */
using System.IO;
using System.Runtime.InteropServices;

internal class Program
{
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    internal static extern nint ShellExecute(nint hwnd, string verb, string file, string? parameters, string? directory, int showCmd);

    private static void Main(string[] args)
    {
        // Falls back to the app base directory when the process path is unavailable.
        var baseDir = Path.GetDirectoryName(Environment.ProcessPath) ?? AppContext.BaseDirectory;
        var target = Path.Combine(baseDir, "Apps", "Worship", "Worship.exe");

        // The result is ignored, so launch failures go unreported; 1 means normal window.
        ShellExecute(0, "open", target, null, null, 1);
    }
}
