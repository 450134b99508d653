/*
 * Loads the native pdfium library from the x64 folder under the application's base directory when
 * the application object is constructed.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace PDFStudyTool
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        public App()
        {
            string dllPath = Path.Combine(AppContext.BaseDirectory, "x64", "pdfium.dll");
            // A missing file is skipped without error, since NativeLibrary.Load throws when the
            // file cannot be loaded.
            if (File.Exists(dllPath))
                NativeLibrary.Load(dllPath);
        }
    }
}
