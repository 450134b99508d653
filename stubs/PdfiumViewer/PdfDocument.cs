// Stand-in for PdfiumViewer's document class (PdfiumViewer is not served): opens a PDF, gives its
// page count, a page's text and its document information, all read through PdfPig.
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace PdfiumViewer;

public sealed class PdfDocument : IDisposable
{
    private readonly UglyToad.PdfPig.PdfDocument pdf;

    private PdfDocument(UglyToad.PdfPig.PdfDocument pdf) => this.pdf = pdf;

    public static PdfDocument Load(string path) => new(UglyToad.PdfPig.PdfDocument.Open(path));

    public int PageCount => pdf.NumberOfPages;

    /// <summary>The text of a page; page is zero-based.</summary>
    public string GetPdfText(int page) => ContentOrderTextExtractor.GetText(pdf.GetPage(page + 1));

    public PdfInformation GetInformation() => new()
    {
        Title = pdf.Information.Title,
        Author = pdf.Information.Author,
        Subject = pdf.Information.Subject,
        Keywords = pdf.Information.Keywords,
        Producer = pdf.Information.Producer,
    };

    public void Dispose() => pdf.Dispose();
}

/// <summary>A PDF's document information; a missing entry is null.</summary>
public sealed class PdfInformation
{
    public string? Title { get; init; }
    public string? Author { get; init; }
    public string? Subject { get; init; }
    public string? Keywords { get; init; }
    public string? Producer { get; init; }
}
