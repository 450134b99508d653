/*
 * Builds the test books once per using test class, as an xUnit class fixture: a PDF through
 * PdfPig's builder, an EPUB written as a zip by hand and a DOCX through the Open XML SDK. Their
 * metadata and texts are the values BookFileTests reads back, so a change here must go with its
 * assertions.
 */
using System.IO.Compression;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using PageSize = UglyToad.PdfPig.Content.PageSize;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace Tests;

/// <summary>
/// A small PDF (two pages), EPUB (two chapters) and DOCX, made once in a folder of their own,
/// the PDF and EPUB in a subfolder "Letters".
/// </summary>
public sealed class SampleBooks
{
    /// <summary>
    /// Each instance gets a new, uniquely named temporary folder.
    /// </summary>
    public string Folder { get; } = Directory.CreateTempSubdirectory("books").FullName;
    public string Pdf => Path.Combine(Folder, "Letters", "romans.pdf");
    public string Epub => Path.Combine(Folder, "Letters", "genesis.epub");
    public string Docx => Path.Combine(Folder, "notes.docx");

    public SampleBooks()
    {
        // The Letters subfolder must exist before the PDF and EPUB are written into it.
        Directory.CreateDirectory(Path.Combine(Folder, "Letters"));

        var pdf = new PdfDocumentBuilder();
        (pdf.DocumentInformation.Title, pdf.DocumentInformation.Author, pdf.DocumentInformation.Subject) = ("Romans", "Paul", "Letters");
        // A standard 14 font needs no font file to be embedded.
        var font = pdf.AddStandard14Font(Standard14Font.Helvetica);
        // One line on each of two pages gives ReadEntry a page count of 2.
        pdf.AddPage(PageSize.A4).AddText("Grace to you and peace", 12, new PdfPoint(25, 700), font);
        pdf.AddPage(PageSize.A4).AddText("The just shall live by faith", 12, new PdfPoint(25, 700), font);
        File.WriteAllBytes(Pdf, pdf.Build());

        using (var zip = ZipFile.Open(Epub, ZipArchiveMode.Create))
        {
            void Add(string name, string text)
            {
                // The EPUB container rules want the mimetype entry stored uncompressed, so every
                // entry is stored that way. Disposing the writer closes the entry, which matters
                // because a zip in create mode lets only one entry be open at a time.
                using var writer = new StreamWriter(zip.CreateEntry(name, CompressionLevel.NoCompression).Open());
                writer.Write(text);
            }
            const string xhtml = "<html xmlns=\"http://www.w3.org/1999/xhtml\" xmlns:epub=\"http://www.idpf.org/2007/ops\"><body>{0}</body></html>";
            // The mimetype entry comes first, as the EPUB container format expects.
            Add("mimetype", "application/epub+zip");
            Add("META-INF/container.xml", "<?xml version=\"1.0\"?><container version=\"1.0\" xmlns=\"urn:oasis:names:tc:opendocument:xmlns:container\"><rootfiles><rootfile full-path=\"content.opf\" media-type=\"application/oebps-package+xml\"/></rootfiles></container>");
            // The spine lists only c1 and c2, so the reading order has two documents and the nav
            // page stays out of the text and the chapter count.
            Add("content.opf", """
                <?xml version="1.0"?>
                <package xmlns="http://www.idpf.org/2007/opf" version="3.0" unique-identifier="id">
                  <metadata xmlns:dc="http://purl.org/dc/elements/1.1/"><dc:identifier id="id">genesis</dc:identifier>
                    <dc:title>Genesis</dc:title><dc:creator>Moses</dc:creator><dc:subject>Law</dc:subject><dc:language>en</dc:language></metadata>
                  <manifest><item id="nav" href="nav.xhtml" media-type="application/xhtml+xml" properties="nav"/>
                    <item id="c1" href="c1.xhtml" media-type="application/xhtml+xml"/><item id="c2" href="c2.xhtml" media-type="application/xhtml+xml"/></manifest>
                  <spine><itemref idref="c1"/><itemref idref="c2"/></spine>
                </package>
                """);
            Add("nav.xhtml", string.Format(xhtml, "<nav epub:type=\"toc\"><ol><li><a href=\"c1.xhtml\">One</a></li><li><a href=\"c2.xhtml\">Two</a></li></ol></nav>"));
            Add("c1.xhtml", string.Format(xhtml, "<p>In the beginning God created</p>"));
            Add("c2.xhtml", string.Format(xhtml, "<p>The seventh day</p>"));
        }

        using (var docx = WordprocessingDocument.Create(Docx, WordprocessingDocumentType.Document))
        {
            // ReadEntry takes the Creator property as the author.
            docx.AddMainDocumentPart().Document = new Document(new Body(
                new Paragraph(new Run(new Text("Notes on the letters"))), new Paragraph(new Run(new Text("Love is patient")))));
            (docx.PackageProperties.Title, docx.PackageProperties.Creator, docx.PackageProperties.Keywords) = ("Study notes", "Me", "love");
        }
    }
}
