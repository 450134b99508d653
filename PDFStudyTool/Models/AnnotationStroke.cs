using System.Collections.Generic;

namespace PDFStudyTool.Models
{
    public class AnnotationStroke
    {
        /// <summary>
        /// Zero-based, unlike page numbers shown to the user.
        /// </summary>
        public int Page { get; set; }        // page on which stroke was made (zero-based)
        /// <summary>
        /// Each entry is expected to hold exactly two values, x then y.
        /// </summary>
        public List<double[]> Points { get; set; } = new();  // array of 2-element arrays [x,y]
        public string Color { get; set; } = "#FFFF00"; // must be a #RRGGBB string if text markup
        public double Opacity { get; set; }  // overall opacity (alpha)
        public double Width { get; set; }
        /// <summary>
        /// When set, only Points[0] is used as the stamp position, and Width and the rest of Points
        /// do not shape it.
        /// </summary>
        public string? StampChar { get; set; }     // if non-null -> a text-glyph stamp at Points[0]
        public string? StampFont { get; set; }     // The name of the font (ex. Segoe UI)
        /// <summary>
        /// Zero when the stroke is not a footnote anchor.
        /// </summary>
        public int FootnoteId { get; set; }     // The id of the footnote the anchor points to
        /// <summary>
        /// Zero when the stroke belongs to no bookmark.
        /// </summary>
        public int BookmarkId { get; set; } // The id of the bookmark this annotation belongs to
    }
}
