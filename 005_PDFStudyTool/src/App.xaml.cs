using System.Windows;

namespace PDFStudyTool;

public partial class App : Application
{
}
