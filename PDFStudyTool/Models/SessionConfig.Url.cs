/*
 * Adds an optional, settable Url string to the partial SessionConfig class.
 */
namespace PDFStudyTool.Models
{
    public partial class SessionConfig
    {
        public string? Url { get; set; }
    }
}
