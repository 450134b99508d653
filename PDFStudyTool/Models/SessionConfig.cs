/*
 * Holds the application's saved settings and per-file reading positions as one bag of mutable
 * auto-properties. Each property gets its default in its initializer, so a freshly constructed
 * instance is usable before any stored values are applied. Paths, fonts, sizes, scroll offsets and
 * languages sit beside string-keyed dictionaries and path lists; no member validates a value or
 * depends on another. With nullable annotations disabled, the string members that start as null
 * raise no compiler warnings.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Net.Http;
using System.Timers;
using DocumentFormat.OpenXml.Packaging;
using System.Text.Json;
using DocumentFormat.OpenXml.Wordprocessing;
using PdfiumViewer;
using System.Windows.Interop;
using Microsoft.Web.WebView2.Core;

using VersOne.Epub;

#nullable disable

namespace PDFStudyTool.Models
{
    /// <summary>
    /// The state of the application, suitable
    /// for saving and restoring across sessions.
    /// </summary>
    public partial class SessionConfig
    {
        public string PdfPath { get; set; } = null;
        public string EpubPath { get; set; } = null;
        public string DocPath { get; set; } = null;
        public string NotesPath { get; set; } = null;
        /// <summary>
        /// Starts at -1 rather than 0, so an unset page can be told apart from a stored page 0.
        /// </summary>
        public int Page { get; set; } = -1;
        public double Zoom { get; set; } = 1.0;
        public string BibleRef { get; set; } = null;
        public double EpubScrollY { get; set; } = 0;
        public double EpubFontScale { get; set; } = 1.0;
        /// <summary>
        /// Held as a display string with the pixel width written inside it, not as a number.
        /// </summary>
        public string EpubMargin { get; set; } = "Moderate (30px)";
        public double EpubLineSpacing { get; set; } = 1.5;
        public string EpubFont { get; set; } = "Georgia";
        public bool EpubJustification { get; set; } = false;
        public List<string> EpubRecentFonts { get; set; } = new List<string>();
        // The most recently opened files.
        public List<string> RecentFiles { get; set; } = new List<string>(20);
        /// <summary>
        /// A default Dictionary compares string keys case-sensitively, so two spellings of the same
        /// key, such as differing only in letter case, make two separate entries.
        /// </summary>
        public Dictionary<string, int> LastPages { get; set; } = new Dictionary<string, int>();
        /// <summary>
        /// Uses the same key comparison as LastPages; values are doubles, so fractional scroll
        /// offsets are kept.
        /// </summary>
        public Dictionary<string, double> LastScrollPositions { get; set; } = new Dictionary<string, double>();
        public string AppDriveLetter { get; set; } = null;
        public bool AutoSaveHighlights { get; set; } = true;
        public bool AutoSaveNotes { get; set; } = true;
        public bool AutoSaveStudyGuide { get; set; } = true;
        public bool ShowSplashScreen { get; set; } = true;
        public string Language { get; set; } = "en";
        public bool HideTaskbar { get; set; } = true;
        public string NotesFontFamily { get; set; } = "Segoe UI";
        public double NotesFontSize { get; set; } = 16.0;
        public string StudyGuideFontFamily { get; set; } = "Segoe UI";
        public double StudyGuideFontSize { get; set; } = 16.0;
        public string BibleFontFamily { get; set; } = "Segoe UI";
        public double BibleFontSize { get; set; } = 16.0;
        public string BibleEpubPath { get; set; } = null;
        public double BibleScrollY { get; set; } = 0.0;
        public string BibDictSearch { get; set; } = null;
        public double BibDictScrollY { get; set; } = 0.0;
        public double BibDictFontSize { get; set; } = 14.0;
        public string CommentaryRef { get; set; } = null;
        public double CommentaryScrollY { get; set; } = 0.0;
        public double CommentaryFontSize { get; set; } = 14.0;
        public string WikipediaLanguage { get; set; } = null;
        public string ReadingListSortOrder { get; set; } = "Custom";
        /// <summary>
        /// The only list property that starts null instead of empty, so code reading it must allow
        /// for null.
        /// </summary>
        public List<string> HighlightLabels { get; set; } = null;
        public string TtsVoiceName { get; set; } = null;
        public Dictionary<string, string> NoteAssociations { get; set; } = new();

        // The completed book paths
        public List<string> ProgressPaths { get; set; } = new List<string>();
        // The last selected reading list
        public string LastReadingListName { get; set; } = "None";
        // Dual Screen / Two-Pane mode
        public bool TwoPaneMode { get; set; } = false;

        // Cloud Sync Settings
        public bool IsSignedIn { get; set; } = false;
        public bool SyncAutomatically { get; set; } = false;
        /// <summary>
        /// Written out with the other members, while the paired CloudPass is excluded from
        /// System.Text.Json serialization.
        /// </summary>
        public string CloudEmail { get; set; } = null;
        /// <summary>
        /// Held in memory only; never written with the rest of the session state.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public string CloudPass { get; set; } = null;
    }
}
