using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using PdfiumViewer;
using VersOne.Epub;

namespace PDFStudyTool;

public partial class AdvancedSearchWindow : Window
{
    /// <summary>
    /// Handlers receive a file path; when nobody has subscribed, the event is null and must be
    /// raised with ?.Invoke.
    /// </summary>
    public event Action<string>? FileOpenRequested;

    /// <summary>
    /// Read-only reference, so bindings stay attached; refresh results by clearing and adding, not
    /// by replacing the collection.
    /// </summary>
    public ObservableCollection<SearchResultItem> Results { get; } = new();
}
