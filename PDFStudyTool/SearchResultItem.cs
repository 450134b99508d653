/*
 * One search hit: book details, match kind and text snippet.
 */
namespace PDFStudyTool;

public record SearchResultItem(
    string Title,
    string Author,
    string FileType,
    string FilePath,
    string MatchKind,
    string Snippet);
