using System.Text.RegularExpressions;
using Microsoft.Web.WebView2.Core;
using System.ComponentModel;
using System.IO.Compression;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Windows.Threading;
using PDFStudyTool.Models;

namespace PDFStudyTool
{
    /// <summary>
    /// Visual-tree extension helpers.
    /// </summary>
    internal static class WpfExtensions
    {
        /// <summary>
        /// Walks up the visual tree from the parent, so d itself is never returned even if it is a
        /// T; returns the nearest match, or null when no ancestor is a T.
        /// </summary>
        public static T? FindAncestor<T>(this DependencyObject d) where T : DependencyObject
        {
            var parent = System.Windows.Media.VisualTreeHelper.GetParent(d);
            while (parent != null)
            {
                // The first match wins, so nested containers of the same type resolve to the
                // innermost one.
                if (parent is T found) return found;
                parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);
            }
            return null;
        }
    }

    /// <summary>
    /// Minimal text input dialog.
    /// </summary>
    internal class InputDialog : Window
    {
        public string InputText => string.Empty;
        private InputDialog() { }
    }

    /// <summary>
    /// Attached DependencyProperty that lets a TextBlock display a list of Inline
    /// elements (text + Hyperlink) instead of a plain Text string.
    /// </summary>
    public static class TextBlockHelper
    {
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

        /// <summary>
        /// Runs on every change, including reset to null, which leaves the TextBlock empty rather
        /// than keeping stale inlines.
        /// </summary>
        private static void OnInlineListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextBlock tb)
            {
                // Clearing first keeps a second assignment from appending to the previous inlines.
                tb.Inlines.Clear();
                // An Inline can belong to only one TextBlock at a time, so sharing one list
                // between two TextBlocks makes the second Add fail.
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
            /// Lets list and combo controls show the plan name without a display template.
            /// </summary>
            public override string ToString() => Name;
        }

        /// <summary>The plan chosen by the user, or null if cancelled.</summary>
        public ReadingPlan? SelectedPlan { get; private set; }
    }

    /// <summary>
    /// Window that previews a reading plan.
    /// </summary>
    public class ReadingPlanPreviewWindow : Window
    {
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

        /// <summary>Update the window's progress indicator.</summary>
        public void Update(int current, int total, string filename) { }

        /// <summary>Close the window after a successful scan.</summary>
        public void AllowClose() { }

        /// <summary>
        /// Calls the base handler without setting Cancel, so closing goes ahead unless something
        /// else cancels it.
        /// </summary>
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
        public bool ShowAtStartup => true;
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
            // Completes at once without scanning, so awaiting callers resume immediately.
            await Task.CompletedTask;
        }

        /// <summary>The full file path the user chose (empty if dialog was cancelled/quit).</summary>
        public string SelectedFilePath { get; } = string.Empty;

        /// <summary>Scripture reference selected in the list, or empty.</summary>
        public string SelectedScriptureRef { get; } = string.Empty;

        /// <summary>True when the user clicked Quit rather than selecting a book.</summary>
        public bool QuitRequested { get; } = false;

        /// <summary>The live state instance, read after the dialog closes.</summary>
        public ReadingListState? CurrentState => null;

        // ── Catalog item wrapper ──────────────────────────────────────────
        private sealed class BookItem
        {
            /// <summary>
            /// Null on divider rows, where IsHeader and HeaderTitle carry the content instead.
            /// </summary>
            public Book? Book { get; init; }
            /// <summary>
            /// Prebuilt text and hyperlink runs for the row, suited to TextBlockHelper.InlineList.
            /// </summary>
            public List<Inline>? Inlines { get; init; }
            /// <summary>
            /// Settable rather than init, so progress can change after the row is created.
            /// </summary>
            public bool ShowProgress { get; set; }
            public int ProgressPct { get; set; }
            public string? ProgressLabel { get; set; }

            // Group divider row
            public bool IsHeader { get; init; }
            /// <summary>
            /// Not initialised, so it stays null on ordinary catalog rows.
            /// </summary>
            public string HeaderTitle { get; init; }
        }

        // ── Chooses between normal catalog row and a group divider ────────
        private sealed class BookItemTemplateSelector : DataTemplateSelector
        {
        }

        /// <summary>
        /// Holds the checklist state as plain lists and flags.
        /// </summary>
        private sealed class BibleChecklistSnapshot
        {
            public bool IncludeApocrypha { get; set; }
            public List<string> ReadChapters { get; set; } = [];
        }
    }
}
