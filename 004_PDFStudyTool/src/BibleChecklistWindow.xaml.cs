using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using PDFStudyTool.Books;

namespace PDFStudyTool;

public partial class BibleChecklistWindow : Window
{
    /// <summary>
    /// Shape serialised with System.Text.Json; renaming a property changes the JSON name and loses
    /// saved progress on load.
    /// </summary>
    private sealed class BibleChecklistData
    {
        public DateTime? DateStarted { get; set; }
        public bool IncludeApocrypha { get; set; }
        public List<string> ReadChapters { get; set; } = [];
        public string? ActivePlanFilePath { get; set; }
        public string? ActivePlanName { get; set; }
        public DateTime? PlanStartDate { get; set; }
        /// <summary>
        /// Defaults to zero when absent from saved data, so no plan length means zero days.
        /// </summary>
        public int PlanTotalDays { get; set; }
    }
}
