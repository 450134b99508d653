/*
 * Lets the user pick a local PDF, EPUB or DOCX file or type an http(s) address, name the book, and
 * confirm. Browsing fills the path and name boxes and shows a preview. Confirming checks the name
 * against the catalog titles. A web address is then downloaded into the book folder and exposed as
 * DownloadRequest, while a local path must already exist. QuitRequested records that the window
 * was closed through the quit button.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using PDFStudyTool.Models;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using System.Windows.Documents;
using Microsoft.Win32;
using PDFStudyTool.Services;

namespace PDFStudyTool;

public partial class AddToLibraryWindow : Window
{
    // ===================== PROPERTIES =====================

    public Book? DownloadRequest { get; private set; }
    public bool QuitRequested { get; private set; } = false;

    public AddToLibraryWindow()
    {
        InitializeComponent();
        Title = Loc.T("window_title_add_to_library");
        (NameLabel.Content, AddButton.Content, QuitButton.Content) = (Loc.T("name"), Loc.T("OK"), Loc.T("Quit"));
    }

    private async void Browse_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new OpenFileDialog { Filter = "PDF, EPUB, DOCX|*.pdf;*.epub;*.docx" };
        if (dialog.ShowDialog(this) != true) return;
        SelectedFileBox.Text = dialog.FileName;
        NameBox.Text = Path.GetFileNameWithoutExtension(dialog.FileName);
        await MainWindow.ShowBookAsync(Preview, dialog.FileName);
    }

    /// <summary>
    /// Checks the name, then downloads a web address into the default book folder as
    /// DownloadRequest; a file is taken as it is.
    /// </summary>
    private async void Add_Click(object sender, RoutedEventArgs e)
    {
        string source = SelectedFileBox.Text.Trim(), name = NameBox.Text.Trim();
        string? problem = BookCatalog.CheckName(name, AppData.Load<List<CatalogEntry>>("catalog.json").Select(c => c.Title));
        if (problem != null) { MessageBox.Show(this, problem); return; }
        // A local path such as C:\Books\a.pdf also parses as an absolute URI, but with the file
        // scheme, so it falls through to the File.Exists check.
        if (Uri.TryCreate(source, UriKind.Absolute, out Uri? uri) && uri.Scheme is "http" or "https")
        {
            // The extension comes from the URL path: a path ending in /docs/Guide.PDF with name
            // Notes gives Notes.PDF and FileType pdf, while a path with no extension gives an
            // extensionless file and an empty FileType.
            string path = Path.Combine(AppData.BookFolder, name + Path.GetExtension(uri.LocalPath));
            try
            {
                using var http = new HttpClient();
                byte[] bytes = await http.GetByteArrayAsync(uri);
                Directory.CreateDirectory(AppData.BookFolder);
                await File.WriteAllBytesAsync(path, bytes);
            }
            catch (HttpRequestException ex) { MessageBox.Show(this, Loc.T("error_open_url") + ex.Message); return; }
            MessageBox.Show(this, Loc.T("info_complete_download"));
            DownloadRequest = new Book { Title = name, FilePath = path, FileType = Path.GetExtension(path).TrimStart('.').ToLowerInvariant() };
        }
        else if (!File.Exists(source)) { MessageBox.Show(this, $"{source} {Loc.T("info_not_found")}"); return; }
        // Reached only when the checks pass; for a local file DownloadRequest stays null.
        DialogResult = true;
    }

    private void Quit_Click(object sender, RoutedEventArgs e)
    {
        QuitRequested = true;
        Close();
    }

    private sealed class BookItem
    {
        public Book Book { get; init; } = default!;
        public List<Inline> Inlines { get; init; } = [];
    }
}
