/*
 * Plain data record for a saved quotation with its attribution, source, tags and time added.
 */
namespace PDFStudyTool;

public class Quote
{
    public string Id { get; set; }
    public string Text { get; set; }
    public string Author { get; set; }
    public string Work { get; set; }
    public string Source { get; set; }
    public string[] Tags { get; set; }
    public DateTime DateAdded { get; set; }
}
