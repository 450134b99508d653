/*
 * Starts Apps/Pray/Pray.exe, found beside this launcher's own executable, through the Windows
 * shell and then exits.
 */
using System;
using System.IO;

internal class Program
{
    [System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "ShellExecute", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
    internal static extern IntPtr ShellExecute(
        IntPtr hwnd,
        string lpOperation,
        string lpFile,
        string lpParameters,
        string lpDirectory,
        int nShowCmd);

    static void Main(string[] args)
    {
        // If the process path yields no directory, the base directory is used instead.
        string appPath = Path.Combine(Path.GetDirectoryName(Environment.ProcessPath) ?? AppContext.BaseDirectory, "Apps", "Pray", "Pray.exe");
        // The show command 1 is SW_SHOWNORMAL.
        ShellExecute(IntPtr.Zero, "open", appPath, null, null, 1);
    }
}
