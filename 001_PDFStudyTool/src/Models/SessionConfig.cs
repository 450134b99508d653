using System.Collections.Generic;

namespace PDFStudyTool.Models
{
    public class AnnotationStroke
    {
        public int Page { get; set; }
        /// <summary>
        /// Each array holds one point's coordinates; null means no points stored.
        /// </summary>
        public List<double[]>? Points { get; set; }
        public string? Color { get; set; }
        public double Opacity { get; set; }
        public double Width { get; set; }
    }

    /// <summary>
    /// Plain settable properties so a serializer can round-trip the saved session; null paths mean
    /// nothing open.
    /// </summary>
    public class SessionConfig
    {
        public string? PdfPath { get; set; }
        public string? EpubPath { get; set; }
        public string? NotesPath { get; set; }
        public int Page { get; set; }
        public double Zoom { get; set; }
        public string? Url { get; set; }
    }
}
