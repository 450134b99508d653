using System.IO;
using System.Net;
using VersOne.Epub;

namespace PDFStudyTool.Services;

/// <summary>
/// Prepares a book for a WebView2: a PDF's file address, or the HTML documents of an EPUB (in
/// reading order) or of a DOCX.
/// </summary>
internal static class BookPreviewHelper
{
    public static async Task<BookPreviewResult> PreparePreviewAsync(string path)
    {
        switch (Path.GetExtension(path).ToLowerInvariant())
        {
            case ".pdf":
                return new BookPreviewResult { Url = new Uri(Path.GetFullPath(path)).AbsoluteUri };
            case ".epub":
                EpubBook book = await EpubReader.ReadBookAsync(path);
                return new BookPreviewResult { Spine = book.ReadingOrder.Select(document => document.Content).ToList() };
            case ".docx":
                string body = string.Concat(BookCatalog.DocxParagraphs(path).Select(p => $"<p>{WebUtility.HtmlEncode(p)}</p>"));
                return new BookPreviewResult { Spine = [$"<html><body>{body}</body></html>"] };
            default:
                throw new NotSupportedException(path);
        }
    }
}
