/*
 * Runs BookCatalog and BookPreviewHelper on the three files that SampleBooks builds once for the
 * class. The class joins the "Loc" collection because CheckName's warnings come from Loc.T, whose
 * language other tests change.
 */
using PDFStudyTool.Models;
using PDFStudyTool.Services;
using Xunit;

namespace Tests;

/// <summary>Previews, catalog entries and the search over a PDF, an EPUB and a DOCX.</summary>
[Collection("Loc")]
public class BookFileTests(SampleBooks books) : IClassFixture<SampleBooks>
{
    [Fact]
    public async Task Preview_gives_a_PDF_address_or_the_HTML_documents()
    {
        var pdf = await BookPreviewHelper.PreparePreviewAsync(books.Pdf);
        Assert.Equal(new Uri(books.Pdf).AbsoluteUri, pdf.Url);

        var epub = await BookPreviewHelper.PreparePreviewAsync(books.Epub);
        Assert.Null(epub.Url);
        // The nav document is only in the manifest, so the spine holds just c1 and c2, in spine
        // order.
        Assert.Collection(epub.Spine!, c1 => Assert.Contains("In the beginning", c1), c2 => Assert.Contains("seventh day", c2));

        var docx = await BookPreviewHelper.PreparePreviewAsync(books.Docx);
        // Each DOCX paragraph becomes its own encoded <p>, and all of them go into one document.
        Assert.Contains("<p>Notes on the letters</p><p>Love is patient</p>", Assert.Single(docx.Spine!));
    }

    [Fact]
    public void Each_file_reads_into_a_catalog_entry()
    {
        var pdf = BookCatalog.ReadEntry(books.Pdf, "Letters");
        Assert.Equal(("Romans", "Paul", "Letters", "pdf", 2, "Letters"), (pdf.Title, pdf.Author, pdf.Subject, pdf.FileType, pdf.PageCount, pdf.SpecialFolderName));

        var epub = BookCatalog.ReadEntry(books.Epub, null);
        Assert.Equal(("Genesis", "Moses", "Law", "epub", 2), (epub.Title, epub.Author, epub.Subject, epub.FileType, epub.ChapterCount));

        var docx = BookCatalog.ReadEntry(books.Docx, null);
        Assert.Equal(("Study notes", "Me", "love", "docx"), (docx.Title, docx.Author, docx.Keywords, docx.FileType));
        Assert.Equal(new FileInfo(books.Docx).Length / 1024, docx.FileSizeKb);
    }

    [Fact]
    public void Merge_replaces_the_entry_of_the_same_file_and_adds_the_others()
    {
        // The old entry's path is upper-cased. Merge compares paths ignoring case, so the fresh
        // PDF entry takes its place at index 0 and the DOCX entry is appended.
        var catalog = new List<CatalogEntry> { new() { Title = "Old", FilePath = books.Pdf.ToUpperInvariant() }, new() { Title = "Kept", FilePath = "other.pdf" } };
        BookCatalog.Merge(catalog, [BookCatalog.ReadEntry(books.Pdf, null), BookCatalog.ReadEntry(books.Docx, null)]);
        Assert.Equal(["Romans", "Kept", "Study notes"], catalog.Select(c => c.Title));
    }

    [Fact]
    public void Search_finds_metadata_and_the_text_of_each_kind()
    {
        var catalog = new[] { books.Pdf, books.Epub, books.Docx }.Select(path => BookCatalog.ReadEntry(path, null)).ToList();

        // MOSES matches Genesis' author ignoring case, and the snippet keeps the field as stored.
        // No book's text holds the word, so there is one result.
        var hit = Assert.Single(BookCatalog.Search(catalog, "MOSES"));
        Assert.Equal(("Genesis", "Metadata", "Moses"), (hit.Title, hit.MatchKind, hit.Snippet));
        // The PDF's two pages are joined and runs of whitespace collapse to one space. The whole
        // text lies within 40 characters of the match, so the snippet is all of it.
        Assert.Equal(("Romans", "Text", "Grace to you and peace The just shall live by faith"), Single(catalog, "live by"));
        // EPUB tags become spaces before the collapse, which leaves the chapters' words one space
        // apart.
        Assert.Equal(("Genesis", "Text", "In the beginning God created The seventh day"), Single(catalog, "seventh"));
        Assert.Equal(("Study notes", "Text", "Notes on the letters Love is patient"), Single(catalog, "patient"));
        Assert.Empty(BookCatalog.Search(catalog, "nowhere"));
    }

    static (string, string, string) Single(List<CatalogEntry> catalog, string query)
    {
        var hit = Assert.Single(BookCatalog.Search(catalog, query));
        return (hit.Title, hit.MatchKind, hit.Snippet);
    }

    [Fact]
    public void Names_must_be_given_valid_and_new()
    {
        string[] taken = ["Romans", "None"];
        Assert.Equal(PDFStudyTool.Loc.T("warn_empty_title"), BookCatalog.CheckName("  ", taken));
        // The slash shows only once in the warning because the invalid characters are listed
        // distinct.
        Assert.Equal($"{PDFStudyTool.Loc.T("warn_invalid_char")} /", BookCatalog.CheckName("a/b/c", taken));
        // The name is trimmed and compared ignoring case, so it repeats Romans.
        Assert.Equal(PDFStudyTool.Loc.T("warn_repeat_title"), BookCatalog.CheckName(" romans ", taken));
        Assert.Null(BookCatalog.CheckName("Galatians", taken));
    }
}
