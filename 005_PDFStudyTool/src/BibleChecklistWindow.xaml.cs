using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using PDFStudyTool.Models;

namespace PDFStudyTool;

public partial class BibleChecklistWindow : Window
{
    // ===================== PROPERTIES =====================
    
    public string NextPlanChapter { get; private set; } = string.Empty;

    /// <summary>
    /// Holds the checklist state, serialized with System.Text.Json; property names form the stored
    /// format, so renaming them breaks reading existing data.
    /// </summary>
    private sealed class BibleChecklistData
    {
        /// <summary>
        /// Null means no start date has been recorded.
        /// </summary>
        public DateTime? DateStarted { get; set; }
        public bool IncludeApocrypha { get; set; }
        /// <summary>
        /// Chapters stored as strings; starts empty, never null, when absent from the data.
        /// </summary>
        public List<string> ReadChapters { get; set; } = new();
        public string? ActivePlanFilePath { get; set; }
        public string? ActivePlanName { get; set; }
        /// <summary>
        /// Nullable: no plan start date while no plan is active.
        /// </summary>
        public DateTime? PlanStartDate { get; set; }
        /// <summary>
        /// Defaults to 0 when no plan is set; guard any division by it.
        /// </summary>
        public int PlanTotalDays { get; set; }
    }
}
