/*
 * Lets the user browse, filter and open books listed in catalog.json. It also provides the
 * reading-plan picker, scan progress and splash windows, and two WPF helpers. The browser turns
 * each stored CatalogEntry into a Book and filters the books by the selected reading list and four
 * text boxes. It shows them as rows grouped under folder headers and hands the chosen path back
 * through properties read after the window closes. The ReadingListState passed in is shared. The
 * handlers change its list, progress and book fields as the user acts, and closing the window
 * copies the filter texts into it. ScanFolderToCatalogAsync reads every book file under a folder
 * off the UI thread, then merges the results into catalog.json, which the browser reloads
 * afterwards.
 */
using System.Text.RegularExpressions;
using Microsoft.Web.WebView2.Core;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Win32;
using PDFStudyTool.Books;
using PDFStudyTool.Models;
using PDFStudyTool.Services;

namespace PDFStudyTool
{
    /// <summary>
    /// Visual-tree extension helpers.
    /// </summary>
    internal static class WpfExtensions
    {
        /// <summary>
        /// Starts at the parent, so d itself is never returned even when it is a T. It climbs the
        /// visual tree only and yields null once the root is passed without a match.
        /// </summary>
        public static T? FindAncestor<T>(this DependencyObject d) where T : DependencyObject
        {
            var parent = System.Windows.Media.VisualTreeHelper.GetParent(d);
            while (parent != null)
            {
                // The nearest matching ancestor wins, so a T nested inside another T returns the
                // inner one.
                if (parent is T found) return found;
                parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);
            }
            return null;
        }
    }

    /// <summary>
    /// Attached DependencyProperty that lets a TextBlock display a list of Inline
    /// elements (text + Hyperlink) instead of a plain Text string.
    /// </summary>
    public static class TextBlockHelper
    {
        /// <summary>
        /// Attached property with a null default. Each new value triggers OnInlineListChanged,
        /// which rebuilds the TextBlock's inlines.
        /// </summary>
        public static readonly DependencyProperty InlineListProperty =
            DependencyProperty.RegisterAttached(
                "InlineList",
                typeof(IEnumerable<Inline>),
                typeof(TextBlockHelper),
                new PropertyMetadata(null, OnInlineListChanged));

        public static void SetInlineList(DependencyObject obj, IEnumerable<Inline> value) =>
            obj.SetValue(InlineListProperty, value);

        public static IEnumerable<Inline>? GetInlineList(DependencyObject obj) =>
            (IEnumerable<Inline>?)obj.GetValue(InlineListProperty);

        private static void OnInlineListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextBlock tb)
            {
                // Clearing first makes a new list replace the old runs instead of appending to
                // them. A null or non-inline value leaves the TextBlock empty.
                tb.Inlines.Clear();
                if (e.NewValue is IEnumerable<Inline> inlines)
                    foreach (var inline in inlines)
                        tb.Inlines.Add(inline);
            }
        }
    }

    // ══════════════════════════════════════════════════════════════════════════
    //  ReadingPlanPickerDialog
    // ══════════════════════════════════════════════════════════════════════════
    /// <summary>
    /// Simple dialog that shows reading plans and returns the chosen one.
    /// </summary>
    public partial class ReadingPlanPickerDialog : Window
    {
        /// <summary>Represents one reading plan.</summary>
        public sealed record ReadingPlan(string Name, string Description, string PlanText, string FilePath)
        {
            /// <summary>
            /// Lets the list show the plan's name wherever no item template formats it.
            /// </summary>
            public override string ToString() => Name;
        }

        /// <summary>The plan chosen by the user, or null if cancelled.</summary>
        public ReadingPlan? SelectedPlan { get; private set; }

        /// <summary>
        /// Lists the plans shipped beside the exe as Plans\*.txt.
        /// </summary>
        public ReadingPlanPickerDialog()
        {
            InitializeComponent();
            (OkButton.Content, CancelButton.Content) = (Loc.T("OK"), Loc.T("Cancel"));
            // The folder sits beside the running executable. When it is absent, the list is simply
            // empty.
            string folder = Path.Combine(AppContext.BaseDirectory, "Plans");
            PlansList.ItemsSource = Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.txt").Select(path =>
                {
                    // Every plan file is read once, here in the constructor, and its text is kept
                    // in the record for the preview.
                    var (name, description, planText) = BibleBooks.ReadPlan(path);
                    return new ReadingPlan(name, description, planText, path);
                }).ToList()
                : [];
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected the click does nothing: DialogResult stays unset and the
            // dialog stays open.
            if (PlansList.SelectedItem is not ReadingPlan plan) return;
            SelectedPlan = plan;
            // Setting DialogResult on a dialog opened with ShowDialog closes it and makes
            // ShowDialog return true.
            DialogResult = true;
        }

        private void Preview_Click(object sender, RoutedEventArgs e)
        {
            // The preview is modal and owned by the picker, so it centres on it and blocks it
            // until closed.
            if (PlansList.SelectedItem is ReadingPlan plan)
                new ReadingPlanPreviewWindow(plan) { Owner = this }.ShowDialog();
        }
    }

    /// <summary>
    /// Window that previews a reading plan.
    /// </summary>
    public class ReadingPlanPreviewWindow : Window
    {
        /// <summary>
        /// Lists the plan's days, one line a day.
        /// </summary>
        public ReadingPlanPreviewWindow(ReadingPlanPickerDialog.ReadingPlan plan)
        {
            Title = plan.Name;
            (Width, Height) = (420, 500);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Each day becomes one line numbered from 1. The day at index 0 with entries A and B
            // shows as "1. A, B".
            Content = new ListBox { ItemsSource = BibleBooks.PlanDays(plan.PlanText).Select((day, i) => $"{i + 1}. {string.Join(", ", day)}").ToList() };
        }
    }

    // ══════════════════════════════════════════════════════════════════════════
    //  ScanProgressWindow  —  scan progress popup with cancel
    // ══════════════════════════════════════════════════════════════════════════
    /// <summary>
    /// A modest progress popup shown while a folder scan is running.
    /// Displays the current filename and a progress bar.
    /// The user can click Cancel to stop the scan early.
    /// </summary>
    public partial class ScanProgressWindow : System.Windows.Window
    {
        /// <summary>Raised when the user clicks Cancel.</summary>
        public event Action? CancelRequested;

        public ScanProgressWindow()
        {
            InitializeComponent();
            CancelButton.Content = Loc.T("Cancel");
        }

        /// <summary>Update the window's progress indicator.</summary>
        public void Update(int current, int total, string filename)
        {
            // Maximum is set before Value, so the bar fills in proportion: current 3 of total 10
            // shows three tenths.
            FileText.Text = filename;
            (Bar.Maximum, Bar.Value) = (total, current);
        }

        /// <summary>Close the window after a successful scan.</summary>
        public void AllowClose() => Close();

        /// <summary>
        /// Only raises the event. The window stays open, and the scanner's flag stops the loop
        /// before the next file.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e) => CancelRequested?.Invoke();

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
        }
    }

    /// <summary>
    /// A simple splash screen shown at launch.
    /// The caller can check <see cref="ShowAtStartup"/> afterwards.
    /// </summary>
    public partial class SplashScreenWindow : System.Windows.Window
    {
        public SplashScreenWindow()
        {
            InitializeComponent();
            NameText.Text = Loc.mibelioBible_NameIsParacleteUnifiedLanguageText();
            OkButton.Content = Loc.T("OK");
        }

        /// <summary>
        /// An unchecked or indeterminate (null) box both count as false.
        /// </summary>
        public bool ShowAtStartup => ShowAtStartupBox.IsChecked == true;
    }

    /// <summary>
    /// Entry point for the reading-list browser window.
    /// </summary>
    public partial class ReadingListWindow : Window
    {
        /// <summary>
        /// Invokes the folder scanner programmatically.
        /// </summary>
        public static async Task ScanFolderToCatalogAsync(string folderPath, Window owner)
        {
            // The list is built in full first, so its count can drive the progress bar.
            var files = Directory.EnumerateFiles(folderPath, "*", SearchOption.AllDirectories).Where(BookCatalog.IsBook).ToList();
            var progress = new ScanProgressWindow { Owner = owner };
            bool cancelled = false;
            // The flag is tested only between files, so a file already being read still finishes.
            // Entries gathered before the cancel are still merged and saved.
            progress.CancelRequested += () => cancelled = true;
            progress.Show();
            var entries = new List<CatalogEntry>();
            for (int i = 0; i < files.Count && !cancelled; i++)
            {
                string file = files[i];
                progress.Update(i + 1, files.Count, Path.GetFileName(file));
                // The subfolder the file lies in, relative to the scanned folder; null directly in it.
                string subfolder = Path.GetRelativePath(folderPath, Path.GetDirectoryName(file)!);
                try
                {
                    // GetRelativePath returns "." for a file directly in the scanned folder. A
                    // file in folder\Greek\a.pdf gets "Greek". Task.Run keeps the read off the UI
                    // thread, and the await resumes on it so progress.Update can touch the window.
                    entries.Add(await Task.Run(() => BookCatalog.ReadEntry(file, subfolder == "." ? null : subfolder)));
                }
                catch (Exception)
                {
                    // A file that cannot be read is left out of the catalog.
                }
            }
            // The stored catalog is reloaded just before merging, and the list passed to Merge is
            // what gets saved.
            var catalog = AppData.Load<List<CatalogEntry>>("catalog.json");
            BookCatalog.Merge(catalog, entries);
            AppData.Save("catalog.json", catalog);
            progress.AllowClose();
        }

        /// <summary>The full file path the user chose (empty if dialog was cancelled/quit).</summary>
        public string SelectedFilePath { get; private set; } = string.Empty;

        /// <summary>Scripture reference selected in the list, or empty.</summary>
        public string SelectedScriptureRef { get; private set; } = string.Empty;

        /// <summary>True when the user clicked Quit rather than selecting a book.</summary>
        public bool QuitRequested { get; private set; } = false;

        /// <summary>The live state instance, read after the dialog closes.</summary>
        public ReadingListState CurrentState { get; private set; }

        private readonly string? bibleEpubPath;
        /// <summary>
        /// Read once per window. The Bible's progress reflects the file as it stood when the window
        /// opened.
        /// </summary>
        private readonly BibleChecklistSnapshot bibleChecklist = AppData.Load<BibleChecklistSnapshot>("biblechecklist.json");
        private readonly List<ReadingList> readingLists = AppData.Load<List<ReadingList>>("readinglists.json");
        /// <summary>
        /// Replaced as a whole by LoadCatalog, for example after a scan.
        /// </summary>
        private List<Book> books = [];

        /// <summary>
        /// Shows catalog.json's books with the filters, reading list and progress of state.
        /// </summary>
        public ReadingListWindow(ReadingListState state, string? bibleEpubPath)
        {
            // The template selector is set before any items exist. The catalog is loaded before
            // the boxes and the list selection are filled, so any Refresh those assignments
            // trigger filters the loaded books.
            InitializeComponent();
            CurrentState = state;
            this.bibleEpubPath = bibleEpubPath;
            BooksList.ItemTemplateSelector = new BookItemTemplateSelector
            {
                BookTemplate = (DataTemplate)Resources["BookTemplate"],
                HeaderTemplate = (DataTemplate)Resources["HeaderTemplate"],
            };
            LoadCatalog();
            (AuthorBox.Text, ScriptureBox.Text, KeywordBox.Text, SubjectBox.Text) =
                (state.AuthorSearchText, state.ScriptureSearchText, state.KeywordSearchText, state.SubjectSearchText);
            ShowReadingLists();
        }

        /// <summary>
        /// ChapterCount is not copied, since Book has no place for it.
        /// </summary>
        private void LoadCatalog() =>
            books = AppData.Load<List<CatalogEntry>>("catalog.json").Select(c => new Book
            {
                Title = c.Title, Author = c.Author, Subject = c.Subject, Keywords = c.Keywords, FilePath = c.FilePath,
                FileType = c.FileType, Description = c.Description, Version = c.Version,
                SpecialFolderName = c.SpecialFolderName, PageCount = c.PageCount, FileSizeKb = c.FileSizeKb,
            }).ToList();

        private void ShowReadingLists()
        {
            // "None" is always first and stands for no reading list. NewList_Click refuses that
            // name so it cannot clash with a real list.
            ListsBox.ItemsSource = readingLists.Select(l => l.Name).Prepend("None").ToList();
            // A saved name that no longer matches a list leaves nothing selected, and the next
            // line falls back to "None".
            ListsBox.SelectedItem = CurrentState.SelectedReadingListName;
            if (ListsBox.SelectedItem == null) ListsBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Lists the books that pass the reading list and the filters, grouped under a divider row
        /// per SpecialFolderName.
        /// </summary>
        private void Refresh()
        {
            // Case-insensitive substring test on the trimmed filter. A null field passes only when
            // the filter is blank: a null Author with filter " " passes, while one with "paul"
            // does not.
            static bool Has(string? value, string filter) => value?.Contains(filter.Trim(), StringComparison.OrdinalIgnoreCase) ?? filter.Trim().Length == 0;
            // "None" or an unknown name finds no list, and then the reading-list test lets every
            // book through.
            var list = readingLists.Find(l => l.Name == CurrentState.SelectedReadingListName);
            // string.Join turns null parts into empty text, so the scripture filter searches
            // Title, Subject, Keywords and Description together and never sees null.
            var shown = books.Where(b => (list == null || list.FilePaths.Contains(b.FilePath!))
                && Has(b.Author, AuthorBox.Text) && Has(b.Keywords, KeywordBox.Text) && Has(b.Subject, SubjectBox.Text)
                && Has(string.Join(" ", b.Title, b.Subject, b.Keywords, b.Description), ScriptureBox.Text));
            var items = new List<BookItem>();
            // Sorting by folder before grouping makes the groups appear in folder order with
            // titles sorted inside each. Books without a folder sort first and get no header row.
            foreach (var group in shown.OrderBy(b => b.SpecialFolderName).ThenBy(b => b.Title).GroupBy(b => b.SpecialFolderName))
            {
                if (!string.IsNullOrEmpty(group.Key)) items.Add(new BookItem { IsHeader = true, HeaderTitle = group.Key });
                items.AddRange(group.Select(MakeItem));
            }
            BooksList.ItemsSource = items;
        }

        /// <summary>
        /// A book's row: its title, AuthorDisplay and ExtraDisplay, with the progress of a completed
        /// book or of the Bible's chapters read.
        /// </summary>
        private BookItem MakeItem(Book book)
        {
            // New Run objects are made for every row, so no Inline is shared between TextBlocks.
            var item = new BookItem
            {
                Book = book,
                Inlines = [new Run(book.Title) { FontWeight = FontWeights.Bold }, new Run($"   {book.AuthorDisplay}   "), new Run(book.ExtraDisplay) { Foreground = Brushes.Gray }],
            };
            // A book marked completed shows 100% even when it is the Bible, because this test
            // comes first.
            if (CurrentState.ProgressPaths.Contains(book.FilePath!))
                (item.ShowProgress, item.ProgressPct, item.ProgressLabel) = (true, 100, "100%");
            else if (book.FilePath == bibleEpubPath)
            {
                // Integer percent, rounded down. For example, 7 of 30 chapters read gives 700 / 30
                // = 23 and the label "7/30".
                var (read, total) = BibleBooks.Progress(bibleChecklist.ReadChapters, bibleChecklist.IncludeApocrypha);
                (item.ShowProgress, item.ProgressPct, item.ProgressLabel) = (true, read * 100 / total, $"{read}/{total}");
            }
            return item;
        }

        /// <summary>
        /// Null when nothing is selected or when a header row is, since header items carry no Book.
        /// </summary>
        private string? SelectedPath => (BooksList.SelectedItem as BookItem)?.Book?.FilePath;

        private void Filter_TextChanged(object sender, TextChangedEventArgs e) => Refresh();

        private void ListsBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection is stored as "None", which Refresh treats as no list.
            CurrentState.SelectedReadingListName = ListsBox.SelectedItem as string ?? "None";
            Refresh();
        }

        private void NewList_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new InputDialog(Loc.T("name")) { Owner = this };
            if (dialog.ShowDialog() != true) return;
            string name = dialog.InputText.Trim();
            // CheckName gets the existing names plus "None" and returns a message to show, or null
            // when the name is acceptable.
            string? problem = BookCatalog.CheckName(name, readingLists.Select(l => l.Name).Append("None"));
            if (problem != null)
            {
                MessageBox.Show(this, problem);
                return;
            }
            // The new list starts empty and is saved at once. It is then selected, and
            // ShowReadingLists rebuilds the choices so the name can be found.
            readingLists.Add(new ReadingList { Name = name, FilePaths = [], CreatedAt = DateTime.Now });
            AppData.Save("readinglists.json", readingLists);
            CurrentState.SelectedReadingListName = name;
            ShowReadingLists();
        }

        /// <summary>
        /// Offers the reading lists; the one chosen gets the selected book.
        /// </summary>
        private void AddToList_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedPath is not string path) return;
            // Built on every click, one item per list and anchored to the clicked button. With no
            // lists the menu opens empty.
            var menu = new ContextMenu { PlacementTarget = (UIElement)sender };
            foreach (var list in readingLists)
            {
                var item = new MenuItem { Header = list.Name };
                // Each handler captures its own list and the path chosen when the menu opened.
                item.Click += (_, _) =>
                {
                    // A path already in the list is not added again, yet LastUsedAt is still
                    // refreshed and the file is saved on every click.
                    if (!list.FilePaths.Contains(path)) list.FilePaths.Add(path);
                    list.LastUsedAt = DateTime.Now;
                    AppData.Save("readinglists.json", readingLists);
                };
                menu.Items.Add(item);
            }
            menu.IsOpen = true;
        }

        private void Completed_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedPath is not string path) return;
            // Toggles completion: Remove returns false when the path was absent, and then it is
            // added instead. This changes only the shared state, not any file.
            if (!CurrentState.ProgressPaths.Remove(path)) CurrentState.ProgressPaths.Add(path);
            Refresh();
        }

        private async void Scan_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFolderDialog();
            if (dialog.ShowDialog(this) != true) return;
            // The window reloads catalog.json and refreshes after the scan finishes, so newly
            // found books appear.
            await ScanFolderToCatalogAsync(dialog.FolderName, this);
            LoadCatalog();
            Refresh();
        }

        private void Open_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedPath is not string path) return;
            (SelectedFilePath, SelectedScriptureRef, CurrentState.SelectedBookPath) = (path, ScriptureBox.Text.Trim(), path);
            Close();
        }

        private void Quit_Click(object sender, RoutedEventArgs e)
        {
            // Close still runs Window_Closing, so the filter texts are kept even on quit.
            QuitRequested = true;
            Close();
        }

        /// <summary>
        /// Copies the filter boxes into the shared state however the window closes, including
        /// through the title bar. The constructor restores them next time.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e) =>
            (CurrentState.AuthorSearchText, CurrentState.ScriptureSearchText, CurrentState.KeywordSearchText, CurrentState.SubjectSearchText) =
                (AuthorBox.Text, ScriptureBox.Text, KeywordBox.Text, SubjectBox.Text);

        // ── Catalog item wrapper ──────────────────────────────────────────
        private sealed class BookItem
        {
            /// <summary>
            /// Null for header rows, which is how SelectedPath ignores them.
            /// </summary>
            public Book? Book { get; init; }
            public List<Inline>? Inlines { get; init; }
            public bool ShowProgress { get; set; }
            public int ProgressPct { get; set; }
            public string? ProgressLabel { get; set; }

            // Group divider row
            public bool IsHeader { get; init; }
            /// <summary>
            /// Only header rows set this; book rows leave it null.
            /// </summary>
            public string HeaderTitle { get; init; }
        }

        // ── Chooses between normal catalog row and a group divider ────────
        private sealed class BookItemTemplateSelector : DataTemplateSelector
        {
            public DataTemplate? BookTemplate { get; init; }
            public DataTemplate? HeaderTemplate { get; init; }

            /// <summary>
            /// Header rows get HeaderTemplate; everything else, including a non-BookItem, gets
            /// BookTemplate.
            /// </summary>
            public override DataTemplate? SelectTemplate(object item, DependencyObject container) =>
                item is BookItem { IsHeader: true } ? HeaderTemplate : BookTemplate;
        }

        /// <summary>
        /// Holds just the two values MakeItem needs from biblechecklist.json.
        /// </summary>
        private sealed class BibleChecklistSnapshot
        {
            public bool IncludeApocrypha { get; set; }
            public List<string> ReadChapters { get; set; } = [];
        }
    }
}
