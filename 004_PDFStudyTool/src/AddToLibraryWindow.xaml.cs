using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using Microsoft.Win32;
using PDFStudyTool.Models;
using PDFStudyTool.Services;

namespace PDFStudyTool;

public partial class AddToLibraryWindow : Window
{
    /// <summary>
    /// Reads the text box directly, so the value is whatever is shown at the time of reading, not a
    /// copy kept when the window closed.
    /// </summary>
    public string SelectedFilePath => SelectedFileBox.Text;
    public Book? DownloadRequest { get; private set; }
    public bool QuitRequested { get; private set; }

    private sealed class BookItem
    {
        /// <summary>
        /// Initialised to a fresh Book so Book is never null, even when an initialiser leaves it
        /// unset.
        /// </summary>
        public Book Book { get; init; } = new();
        public List<Inline> Inlines { get; init; } = [];
    }
}
