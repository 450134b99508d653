using System.Windows;

namespace PDFStudyTool;

/// <summary>
/// Modal confirmation shown before a reading plan starts; the caller reads ClearProgress after it
/// closes.
/// </summary>
public sealed class PlanStartConfirmDialog : Window
{
    public bool ClearProgress { get; private set; }
}
