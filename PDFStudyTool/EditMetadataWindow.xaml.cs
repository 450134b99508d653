/*
 * Edits a catalog entry's title, author, subject, keywords and description in a dialog. The caller
 * reads the trimmed Edited values after Save sets DialogResult to true.
 */
using System.Windows;
using PDFStudyTool.Models;

namespace PDFStudyTool;

public partial class EditMetadataWindow : Window
{
    /// <summary>
    /// Fills the five boxes from the open book's catalog entry.
    /// </summary>
    public EditMetadataWindow(CatalogEntry entry)
    {
        InitializeComponent();
        Title = Loc.T("window_title_edit_metadata");
        (TitleLabel.Content, AuthorLabel.Content, SubjectLabel.Content, KeywordsLabel.Content, DescriptionLabel.Content) =
            (Loc.T("name"), Loc.T("author"), Loc.T("subject"), Loc.T("Keywords"), Loc.T("description"));
        (SaveButton.Content, CancelButton.Content) = (Loc.T("Save"), Loc.T("Cancel"));
        (TitleBox.Text, AuthorBox.Text, SubjectBox.Text, KeywordsBox.Text, DescriptionBox.Text) =
            (entry.Title, entry.Author, entry.Subject, entry.Keywords, entry.Description);
    }

    /// <summary>
    /// Read straight from the boxes on each access, so surrounding spaces are dropped and the
    /// values reflect the latest edits.
    /// </summary>
    public string EditedTitle => TitleBox.Text.Trim();
    public string EditedAuthor => AuthorBox.Text.Trim();
    public string EditedSubject => SubjectBox.Text.Trim();
    public string EditedKeywords => KeywordsBox.Text.Trim();
    public string EditedDescription => DescriptionBox.Text.Trim();

    private void Save_Click(object sender, RoutedEventArgs e) => DialogResult = true;
}
