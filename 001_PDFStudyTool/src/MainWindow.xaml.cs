using System.Windows;

namespace PDFStudyTool
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Field order and int sizes must match the Win32 MINMAXINFO layout exactly, since this
        /// struct is filled from native memory.
        /// </summary>
        private struct MINMAXINFO
        {
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        }

        /// <summary>
        /// Two 32-bit ints, matching the Win32 POINT layout.
        /// </summary>
        private struct POINT
        {
            public int x;
            public int y;
        }
    }
}
