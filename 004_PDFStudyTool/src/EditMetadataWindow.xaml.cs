using System.Windows;

namespace PDFStudyTool;

public partial class EditMetadataWindow : Window
{
    /// <summary>
    /// All edited values are trimmed, so whitespace-only input comes back as an empty string.
    /// </summary>
    public string EditedTitle => TitleBox.Text.Trim();

    public string EditedAuthor => AuthorBox.Text.Trim();

    public string EditedSubject => SubjectBox.Text.Trim();

    public string EditedKeywords => KeywordsBox.Text.Trim();

    public string EditedDescription => DescriptionBox.Text.Trim();

}
