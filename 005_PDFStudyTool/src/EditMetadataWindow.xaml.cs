using System.Windows;

namespace PDFStudyTool;

public partial class EditMetadataWindow : Window
{
    /// <summary>
    /// Each property trims and rereads its box on every access, so leading or trailing spaces never
    /// reach the caller.
    /// </summary>
    public string EditedTitle => TitleBox.Text.Trim();
    public string EditedAuthor => AuthorBox.Text.Trim();
    public string EditedSubject => SubjectBox.Text.Trim();
    public string EditedKeywords => KeywordsBox.Text.Trim();
    public string EditedDescription => DescriptionBox.Text.Trim();
}
