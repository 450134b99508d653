using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using PDFStudyTool.Models;

namespace PDFStudyTool;

public class ReadingListWindow : Window
{
    public string SelectedFilePath { get; private set; }
    public bool QuitRequested { get; private set; }
    /// <summary>
    /// Snapshot of list state handed back to the caller when the window closes.
    /// </summary>
    public ReadingListState CurrentState { get; private set; }

    /// <summary>
    /// One list row, either a header using HeaderTitle or a book with optional progress.
    /// </summary>
    sealed class BookItem
    {
        public Book Book { get; init; }
        public List<Inline> Inlines { get; init; }
        public bool ShowProgress { get; set; }
        /// <summary>
        /// Progress shown as a whole percentage, used only when ShowProgress is set.
        /// </summary>
        public int ProgressPct { get; set; }
        public string ProgressLabel { get; set; }
        public bool IsHeader { get; init; }
        public string HeaderTitle { get; init; }
    }

    /// <summary>
    /// Saved form of the Bible chapter checklist, stored as chapter keys.
    /// </summary>
    sealed class BibleChecklistSnapshot
    {
        public bool IncludeApocrypha { get; set; }
        public List<string> ReadChapters { get; set; }
    }
}
