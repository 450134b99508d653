/*
 * Builds a text-prompt window in code; the prompt is both title and label, and InputText is set
 * only when OK is clicked, so Cancel leaves it empty.
 */
using System.Windows;
using System.Windows.Controls;

namespace PDFStudyTool;

internal class InputDialog : Window
{
    public string InputText { get; private set; } = string.Empty;

    public InputDialog(string prompt)
    {
        Title = prompt;
        SizeToContent = SizeToContent.WidthAndHeight;
        WindowStartupLocation = WindowStartupLocation.CenterOwner;
        var box = new TextBox { MinWidth = 280, Margin = new Thickness(0, 6, 0, 10) };
        var ok = new Button { Content = Loc.T("OK"), IsDefault = true, MinWidth = 80 };
        ok.Click += (_, _) =>
        {
            InputText = box.Text;
            // Setting DialogResult closes a window opened with ShowDialog, which then returns
            // true.
            DialogResult = true;
        };
        var cancel = new Button { Content = Loc.T("Cancel"), IsCancel = true, MinWidth = 80, Margin = new Thickness(6, 0, 0, 0) };
        Content = new StackPanel
        {
            Margin = new Thickness(12),
            Children =
            {
                new TextBlock { Text = prompt },
                box,
                new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Children = { ok, cancel } },
            },
        };
        // Focusing waits for Loaded, when the box is in a shown window and can take focus.
        Loaded += (_, _) => box.Focus();
    }
}
