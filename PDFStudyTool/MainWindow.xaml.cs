/*
 * Main window that loads saved session settings when constructed, localizes its menus, and after
 * first render shows an optional splash screen and then the library dialog. A book chosen in the
 * library, the add dialog or advanced search opens in a new tab hosting a WebView2. Opening a book
 * also updates the session's paths and recent-files list. The catalog edits reload catalog.json
 * and save it each time. The session is written back to session.json when the window closes.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Web.WebView2.Wpf;
using PDFStudyTool.Models;
using PDFStudyTool.Services;

namespace PDFStudyTool
{
    public partial class MainWindow : Window
    {
        private readonly SessionConfig session = AppData.Load<SessionConfig>("session.json");

        public MainWindow()
        {
            InitializeComponent();
            // If no language's code equals the stored one, FirstOrDefault yields the enum's
            // default (zero) value, so an unknown or empty stored language still selects a
            // language.
            Loc.SetLanguage(Enum.GetValues<AppLanguage>().FirstOrDefault(language => Loc.CodeOf(language) == session.Language));
            Title = Loc.mibelioBible_NameIsParacleteUnifiedLanguageText();
            (FileMenu.Header, LibraryItem.Header, AddItem.Header, QuitItem.Header) =
                (Loc.T("opt_file"), Loc.T("menu_option_library"), Loc.T("window_title_add_to_library"), Loc.T("Quit"));
            (EditMenu.Header, EditMetadataItem.Header) = (Loc.T("opt_edit"), Loc.T("menu_option_edit_metadata"));
            (ToolsMenu.Header, SearchItem.Header, ChecklistItem.Header) =
                (Loc.T("opt_tools"), Loc.T("window_title_advanced_search"), Loc.T("menu_option_bible_checklist"));
        }

        private void Window_ContentRendered(object? sender, EventArgs e)
        {
            if (session.ShowSplashScreen)
            {
                var splash = new SplashScreenWindow { Owner = this };
                splash.ShowDialog();
                // The splash screen's own checkbox decides whether it appears next time; the value
                // persists through the save in Window_Closing.
                session.ShowSplashScreen = splash.ShowAtStartup;
            }
            OpenLibrary();
        }

        private void Window_Closing(object? sender, System.ComponentModel.CancelEventArgs e) => AppData.Save("session.json", session);

        /// <summary>
        /// Shows the library; Quit there ends the app, a chosen book opens.
        /// </summary>
        private void OpenLibrary()
        {
            var state = new ReadingListState { SelectedReadingListName = session.LastReadingListName, ProgressPaths = [.. session.ProgressPaths] };
            var library = new ReadingListWindow(state, session.BibleEpubPath) { Owner = this };
            library.ShowDialog();
            session.LastReadingListName = library.CurrentState.SelectedReadingListName;
            session.ProgressPaths = [.. library.CurrentState.ProgressPaths];
            if (library.QuitRequested)
            {
                Close();
                return;
            }
            // An empty path means the library closed without choosing a book, so nothing opens.
            if (library.SelectedFilePath.Length == 0) return;
            // A book opened at a scripture reference is the Bible, whose progress the library shows.
            if (library.SelectedScriptureRef.Length > 0 && library.SelectedFilePath.EndsWith(".epub", StringComparison.OrdinalIgnoreCase))
                (session.BibleEpubPath, session.BibleRef) = (library.SelectedFilePath, library.SelectedScriptureRef);
            OpenBook(library.SelectedFilePath);
        }

        /// <summary>
        /// Opens a book in a new tab and records it in the session.
        /// </summary>
        private async void OpenBook(string path)
        {
            var view = new WebView2();
            var tab = new TabItem { Header = Path.GetFileNameWithoutExtension(path), Content = view, Tag = path };
            Tabs.Items.Add(tab);
            Tabs.SelectedItem = tab;
            // Lower-casing the extension makes ".PDF" and ".pdf" fill the same session field; any
            // other extension is stored as a document path.
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".pdf": session.PdfPath = path; break;
                case ".epub": session.EpubPath = path; break;
                default: session.DocPath = path; break;
            }
            // Removing and then re-inserting at the front keeps the path unique and most recent
            // first. For example, reopening the third entry moves it to index 0. Adding a new path
            // to a 20-item list makes 21, and the entry at index 20, the oldest, is dropped.
            session.RecentFiles.Remove(path);
            session.RecentFiles.Insert(0, path);
            if (session.RecentFiles.Count > 20) session.RecentFiles.RemoveAt(20);
            // OpenBook is async void, so failures must be caught here. A book that cannot be shown
            // has its tab removed, but the session paths set above stay recorded.
            try
            {
                await ShowBookAsync(view, path);
            }
            catch (Exception)
            {
                Tabs.Items.Remove(tab);
                MessageBox.Show(this, $"{Loc.T("warn_open_file")}{Environment.NewLine}{path}");
            }
        }

        /// <summary>
        /// Shows a book in a WebView2: a PDF by its address, an EPUB's or a DOCX's documents as HTML.
        /// </summary>
        internal static async Task ShowBookAsync(WebView2 view, string path)
        {
            // The preview is prepared before the WebView2 core is initialised. A non-null Url is
            // navigated to directly. Otherwise the spine documents are joined with horizontal
            // rules, and a null spine gives an empty page.
            BookPreviewResult preview = await BookPreviewHelper.PreparePreviewAsync(path);
            await view.EnsureCoreWebView2Async();
            if (preview.Url != null) view.CoreWebView2.Navigate(preview.Url);
            else view.NavigateToString(string.Join("<hr/>", preview.Spine ?? []));
        }

        private void CloseTab_Click(object sender, RoutedEventArgs e) => Tabs.Items.Remove(Tabs.SelectedItem);

        private void Library_Click(object sender, RoutedEventArgs e) => OpenLibrary();

        private void Quit_Click(object sender, RoutedEventArgs e) => Close();

        /// <summary>
        /// Adds the chosen or downloaded book to catalog.json and opens it.
        /// </summary>
        private void AddToLibrary_Click(object sender, RoutedEventArgs e)
        {
            var window = new AddToLibraryWindow { Owner = this };
            // ShowDialog returns a nullable bool, so a closed or cancelled dialog (false or null)
            // and a quit request both stop here.
            if (window.ShowDialog() != true || window.QuitRequested) return;
            // A download request's file path takes precedence over the path typed or picked in the
            // dialog.
            string path = window.DownloadRequest?.FilePath ?? window.SelectedFilePath.Trim();
            CatalogEntry entry;
            try
            {
                entry = BookCatalog.ReadEntry(path, null);
            }
            catch (Exception)
            {
                MessageBox.Show(this, $"{Loc.T("warn_open_file")}{Environment.NewLine}{path}");
                return;
            }
            // The name entered in the dialog replaces whatever title ReadEntry read from the file.
            entry.Title = window.NameBox.Text.Trim();
            // The catalog is reloaded from disk just before merging, so edits saved elsewhere
            // since the window opened are kept.
            var catalog = AppData.Load<List<CatalogEntry>>("catalog.json");
            BookCatalog.Merge(catalog, [entry]);
            AppData.Save("catalog.json", catalog);
            OpenBook(path);
        }

        /// <summary>
        /// Writes the edited metadata into the open book's catalog entry.
        /// </summary>
        private void EditMetadata_Click(object sender, RoutedEventArgs e)
        {
            // Only tabs created by OpenBook carry their file path as a string Tag; any other
            // selection, or none, does nothing.
            if (Tabs.SelectedItem is not TabItem { Tag: string path }) return;
            var catalog = AppData.Load<List<CatalogEntry>>("catalog.json");
            var entry = catalog.Find(c => string.Equals(c.FilePath, path, StringComparison.OrdinalIgnoreCase));
            // A book missing from the catalog gets a fresh entry. It reaches disk only if the
            // dialog is confirmed, since cancelling returns before Save.
            if (entry == null) catalog.Add(entry = BookCatalog.ReadEntry(path, null));
            var window = new EditMetadataWindow(entry) { Owner = this };
            if (window.ShowDialog() != true) return;
            (entry.Title, entry.Author, entry.Subject, entry.Keywords, entry.Description) =
                (window.EditedTitle, window.EditedAuthor, window.EditedSubject, window.EditedKeywords, window.EditedDescription);
            AppData.Save("catalog.json", catalog);
        }

        private void AdvancedSearch_Click(object sender, RoutedEventArgs e)
        {
            var window = new AdvancedSearchWindow { Owner = this };
            // OpenBook matches the event's string-path signature, so each search result the window
            // raises opens in a tab. The search window is modeless.
            window.FileOpenRequested += OpenBook;
            window.Show();
        }

        private void BibleChecklist_Click(object sender, RoutedEventArgs e) => new BibleChecklistWindow { Owner = this }.ShowDialog();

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
