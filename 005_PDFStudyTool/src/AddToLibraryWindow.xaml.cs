using System.Collections.Generic;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using PDFStudyTool.Models;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using System.Windows.Documents;

namespace PDFStudyTool;

public partial class AddToLibraryWindow : Window
{
    // ===================== PROPERTIES =====================

    public Book? DownloadRequest { get; private set; }
    /// <summary>
    /// Starts false, and only this window's own code can set it because the setter is private.
    /// </summary>
    public bool QuitRequested { get; private set; } = false;

    /// <summary>
    /// Pairs a library book with the inline runs used to display it, so the book and its formatted
    /// text stay together.
    /// </summary>
    private sealed class BookItem
    {
        /// <summary>
        /// Declared non-null with default!, so every initializer must supply a Book.
        /// </summary>
        public Book Book { get; init; } = default!;
        /// <summary>
        /// Starts as an empty list, never null, so callers can enumerate it without a null check.
        /// </summary>
        public List<Inline> Inlines { get; init; } = [];
    }
}
