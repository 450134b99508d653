using System.Windows;

namespace PDFStudyTool;

/// <summary>
/// Modal text prompt whose result is read from InputText after closing.
/// </summary>
internal class InputDialog : Window
{
    /// <summary>
    /// Only this window sets the value, so callers see it read-only.
    /// </summary>
    public string InputText { get; private set; }
}
