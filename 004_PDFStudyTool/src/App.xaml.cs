using System.Windows;

namespace PDFStudyTool;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App : Application
{
}
