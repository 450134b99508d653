/*
 * Runs a text query over the catalog's metadata and book text off the UI thread and lists the
 * hits. A double-click raises FileOpenRequested with the hit's file path for whoever subscribed.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using PdfiumViewer;
using PDFStudyTool.Models;
using PDFStudyTool.Services;
using VersOne.Epub;

namespace PDFStudyTool;

public partial class AdvancedSearchWindow : Window
{
    public event Action<string>? FileOpenRequested;

    public ObservableCollection<SearchResultItem> Results { get; } = new();

    public AdvancedSearchWindow()
    {
        InitializeComponent();
        Title = Loc.T("window_title_advanced_search");
        ResultsList.ItemsSource = Results;
    }

    /// <summary>
    /// Searches catalog.json's metadata and its books' text.
    /// </summary>
    private async void Search_Click(object sender, RoutedEventArgs e)
    {
        string query = QueryBox.Text.Trim();
        if (query.Length == 0)
        {
            MessageBox.Show(this, Loc.T("warn_missing_selection"));
            return;
        }
        var catalog = AppData.Load<List<CatalogEntry>>("catalog.json");
        Results.Clear();
        // The search runs on a pool thread, but the await resumes on the UI thread, so adding to
        // the bound ObservableCollection stays on the thread that owns the list.
        foreach (var result in await Task.Run(() => BookCatalog.Search(catalog, query)))
            Results.Add(result);
    }

    private void Result_DoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (ResultsList.SelectedItem is SearchResultItem item) FileOpenRequested?.Invoke(item.FilePath);
    }
}
