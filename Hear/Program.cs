/*
 * Starts Hear.exe from an Apps\Hear folder beside this process and exits without waiting.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Hear
{
    internal class Program
    {
        static void Main(string[] args)
        {
            // Uses the app base directory when the process path is null.
            string appPath = Path.Combine(Path.GetDirectoryName(Environment.ProcessPath) ?? AppContext.BaseDirectory, "Apps", "Hear", "Hear.exe");
            // Show command 1 opens its window normally.
            ShellExecute(0, "open", appPath, null, null, 1);
        }

        [DllImport("shell32.dll", EntryPoint = "ShellExecute", CharSet = CharSet.Unicode)]
        internal static extern nint ShellExecute(nint hwnd, string lpOperation, string lpFile, string? lpParameters, string? lpDirectory, int nShowCmd);
    }
}
