/*
 * Carries reading-list selections, four search filters, a chosen book and completed paths; every
 * property starts non-null.
 */
using System.Collections.Generic;

namespace PDFStudyTool.Models
{
    public class ReadingListState
    {
        public string SelectedReadingListName { get; set; } = "None";
        public string AuthorSearchText { get; set; } = "";
        public string ScriptureSearchText { get; set; } = "";
        public string KeywordSearchText { get; set; } = "";
        public string SubjectSearchText { get; set; } = "";
        public string SelectedBookPath { get; set; } = "";
        /// <summary>
        /// A HashSet, so adding a path already present keeps one entry.
        /// </summary>
        public HashSet<string> ProgressPaths { get; set; } = new HashSet<string>();
    }
}
