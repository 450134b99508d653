using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using PdfiumViewer;
using PDFStudyTool.Models;
using VersOne.Epub;

namespace PDFStudyTool.Services;

/// <summary>
/// Reads PDF, EPUB and DOCX files into catalog entries and text, merges and searches the catalog,
/// and checks a book's or a list's name.
/// </summary>
internal static class BookCatalog
{
    private static readonly string[] BookExtensions = [".pdf", ".epub", ".docx"];

    public static bool IsBook(string path) => BookExtensions.Contains(Path.GetExtension(path).ToLowerInvariant());

    /// <summary>One file's metadata, page or chapter count, size and type.</summary>
    public static CatalogEntry ReadEntry(string path, string? specialFolderName)
    {
        var entry = new CatalogEntry
        {
            Title = Path.GetFileNameWithoutExtension(path),
            FilePath = path,
            FileType = Path.GetExtension(path).TrimStart('.').ToLowerInvariant(),
            SpecialFolderName = specialFolderName,
            FileSizeKb = new FileInfo(path).Length / 1024,
        };
        void Fill(string? title, string? author, string? subject, string? keywords, string? description, string? version)
        {
            if (!string.IsNullOrWhiteSpace(title)) entry.Title = title;
            (entry.Author, entry.Subject, entry.Keywords, entry.Description, entry.Version) = (author, subject, keywords, description, version);
        }
        switch (entry.FileType)
        {
            case "pdf":
                using (var pdf = PdfDocument.Load(path))
                {
                    var info = pdf.GetInformation();
                    entry.PageCount = pdf.PageCount;
                    Fill(info.Title, info.Author, info.Subject, info.Keywords, null, info.Producer);
                }
                break;
            case "epub":
                EpubBook book = EpubReader.ReadBook(path);
                var metadata = book.Schema.Package.Metadata;
                entry.ChapterCount = book.ReadingOrder.Count;
                Fill(book.Title, book.Author, metadata.Subjects.FirstOrDefault()?.Subject,
                    metadata.MetaItems.FirstOrDefault(m => m.Name == "keywords")?.Content,
                    book.Description, metadata.Publishers.FirstOrDefault()?.Publisher);
                break;
            case "docx":
                using (var doc = WordprocessingDocument.Open(path, false))
                {
                    var p = doc.PackageProperties;
                    entry.PageCount = int.TryParse(doc.ExtendedFilePropertiesPart?.Properties?.Pages?.Text, out int pages) ? pages : 0;
                    Fill(p.Title, p.Creator, p.Subject, p.Keywords, p.Description, p.Version);
                }
                break;
        }
        return entry;
    }

    /// <summary>Puts each entry into the catalog, in place of the one with the same FilePath.</summary>
    public static void Merge(List<CatalogEntry> catalog, IEnumerable<CatalogEntry> entries)
    {
        foreach (var entry in entries)
        {
            int i = catalog.FindIndex(c => string.Equals(c.FilePath, entry.FilePath, StringComparison.OrdinalIgnoreCase));
            if (i >= 0) catalog[i] = entry; else catalog.Add(entry);
        }
    }

    public static IEnumerable<string> DocxParagraphs(string path)
    {
        using var doc = WordprocessingDocument.Open(path, false);
        return doc.MainDocumentPart?.Document?.Body?.Elements<Paragraph>().Select(p => p.InnerText).ToList() ?? [];
    }

    /// <summary>A book's plain text: a PDF's pages, an EPUB's documents or a DOCX's paragraphs.</summary>
    public static string ReadText(string path)
    {
        switch (Path.GetExtension(path).ToLowerInvariant())
        {
            case ".pdf":
                using (var pdf = PdfDocument.Load(path))
                    return string.Join("\n", Enumerable.Range(0, pdf.PageCount).Select(pdf.GetPdfText));
            case ".epub":
                return string.Join("\n", EpubReader.ReadBook(path).ReadingOrder.Select(d => WebUtility.HtmlDecode(Regex.Replace(d.Content, "<[^>]*>", " "))));
            case ".docx":
                return string.Join("\n", DocxParagraphs(path));
            default:
                return "";
        }
    }

    /// <summary>
    /// The catalog's books whose metadata (MatchKind "Metadata", the matching field as snippet) or
    /// text (MatchKind "Text", the words around the match) hold the query, ignoring case.
    /// </summary>
    public static List<SearchResultItem> Search(IEnumerable<CatalogEntry> catalog, string query)
    {
        var results = new List<SearchResultItem>();
        foreach (var e in catalog)
        {
            string? field = new[] { e.Title, e.Author, e.Subject, e.Keywords, e.Description }
                .FirstOrDefault(f => f?.Contains(query, StringComparison.OrdinalIgnoreCase) == true);
            if (field != null)
                results.Add(new(e.Title, e.Author, e.FileType, e.FilePath, "Metadata", field));
            string text;
            try { text = ReadText(e.FilePath); }
            catch (Exception) { continue; } // a missing or unreadable file has no text to search
            text = Regex.Replace(text, @"\s+", " ");
            int at = text.IndexOf(query, StringComparison.OrdinalIgnoreCase);
            if (at < 0) continue;
            int start = Math.Max(0, at - 40);
            results.Add(new(e.Title, e.Author, e.FileType, e.FilePath, "Text", text.Substring(start, Math.Min(text.Length, at + query.Length + 40) - start).Trim()));
        }
        return results;
    }

    /// <summary>
    /// The warning for a name that is empty, holds characters a file name cannot, or is already
    /// taken (ignoring case); null when the name can be used.
    /// </summary>
    public static string? CheckName(string name, IEnumerable<string?> taken)
    {
        name = name.Trim();
        if (name.Length == 0) return Loc.T("warn_empty_title");
        string invalid = new(name.Where(Path.GetInvalidFileNameChars().Contains).Distinct().ToArray());
        if (invalid.Length > 0) return $"{Loc.T("warn_invalid_char")} {invalid}";
        return taken.Any(t => string.Equals(t?.Trim(), name, StringComparison.OrdinalIgnoreCase)) ? Loc.T("warn_repeat_title") : null;
    }
}
