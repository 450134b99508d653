/*
 * Builds a modal yes/cancel prompt for starting a named reading plan, with a checkbox for clearing
 * chapters already read. Clicking yes copies the checkbox into ClearProgress and closes the window
 * with a true result, so callers should check ShowDialog's result before reading ClearProgress.
 */
using System.Windows;
using System.Windows.Controls;

namespace PDFStudyTool;

/// <summary>
/// Modal confirmation shown before a reading plan starts; the caller reads ClearProgress after it
/// closes.
/// </summary>
public sealed class PlanStartConfirmDialog : Window
{
    /// <summary>
    /// Stays false when the dialog is cancelled or closed.
    /// </summary>
    public bool ClearProgress { get; private set; }

    public PlanStartConfirmDialog(string planName)
    {
        Title = planName;
        SizeToContent = SizeToContent.WidthAndHeight;
        WindowStartupLocation = WindowStartupLocation.CenterOwner;
        var clear = new CheckBox { Content = "Clear the chapters already read", Margin = new Thickness(0, 10, 0, 10) };
        var yes = new Button { Content = Loc.T("yes"), IsDefault = true, MinWidth = 80 };
        yes.Click += (_, _) =>
        {
            // IsChecked is a nullable bool, so comparing with true turns null into false.
            ClearProgress = clear.IsChecked == true;
            DialogResult = true;
        };
        // IsCancel lets Escape close the dialog with a false result.
        var cancel = new Button { Content = Loc.T("Cancel"), IsCancel = true, MinWidth = 80, Margin = new Thickness(6, 0, 0, 0) };
        Content = new StackPanel
        {
            Margin = new Thickness(12),
            Children =
            {
                new TextBlock { Text = $"{planName}: {Loc.T("are_you_sure")}" },
                clear,
                new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Children = { yes, cancel } },
            },
        };
    }
}
