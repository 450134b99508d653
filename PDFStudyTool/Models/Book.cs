using System;
using System.Collections.Generic;

namespace PDFStudyTool.Models
{
    public class Book
    {
        // ── Identity ────────────────────────────────────────────────────────
        public string? Title { get; init; }         // dc:title
        public string? Author { get; init; }        // dc:creator  ← NULL unless in DC element
        public string? Subject { get; init; }       // dc:subject  ← NULL unless in DC element
        public string? Keywords { get; init; }      // raw <meta name="keywords"> string ← NULL if absent

        // ── File identity ─────────────────────────────────────────────────────
        public string? FilePath { get; init; }       // FilePath
        public string? FileType { get; init; }       // File extension without dot (lower-case) ← e.g. "pdf", "epub"
        public string? Description { get; init; }   // dc:description / <meta name="description"> ← NULL if absent
        public string? Version { get; init; }       // dc:publisher / other metadata ← "" when unavailable
        public string? SpecialFolderName { get; init; }

        // ── Size metrics ────────────────────────────────────────────
        public int PageCount { get; init; }        // total pages
        public long FileSizeKb { get; init; }      // file size in kilobytes
        // ── Display helpers ──────────────────────────────────────
        /// <summary>Author as a display string ("Unknown" when absent).</summary>
        public string? AuthorDisplay => Author ?? "Unknown";
        /// <summary>Pre-formatted extra data cell (subject / keywords).</summary>
        public string ExtraDisplay
        {
            get
            {
                // Trimming first means a whitespace-only subject or keywords value counts as
                // missing.
                string? subject = Subject?.Trim();
                string? keyWords = Keywords?.Trim();
                if (!string.IsNullOrEmpty(subject)) return subject;
                if (!string.IsNullOrEmpty(keyWords)) return keyWords;
                // Unlike subject and keywords, these are not trimmed, and an empty Description
                // still wins over Version; "" only when all three are null.
                return Description ?? Version ?? SpecialFolderName ?? "";
            }
        }
    }
    /// <summary>
    /// Position is stored as a page plus X and Y, with IsEpub telling which kind of book BookPath
    /// refers to.
    /// </summary>
    public class BookmarkEntry
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Group { get; set; }
        public string BookPath { get; set; }
        public bool IsEpub { get; set; }
        public int Page { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
    }
    /// <summary>
    /// Flat, settable form of Book, with ChapterCount added for EPUB files.
    /// </summary>
    public class CatalogEntry
    {
        public string Title { get; set; }
        public string Author { get; set; }
        public string Subject { get; set; }
        public string Keywords { get; set; }
        public string Description { get; set; }
        public string FilePath { get; set; }
        public string FileType { get; set; }
        public string Version { get; set; }
        public string SpecialFolderName { get; set; }
        public int PageCount { get; set; }
        /// <summary>
        /// The count is stored next to PageCount rather than in place of it.
        /// </summary>
        public int ChapterCount { get; set; }   // EPUB chapter count (0 for PDF / unknown)
        public long FileSizeKb { get; set; }
    }
    /// <summary>
    /// Id ties this entry to AnnotationStroke.FootnoteId.
    /// </summary>
    public class FootnoteEntry
    {
        public int Id { get; set; }
        public bool IsEpub { get; set; }
        public int Page { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
    }
    public class ReadingList
    {
        public string Name { get; set; }
        public List<string> FilePaths { get; set; }
        public DateTime CreatedAt { get; set; }
        /// <summary>
        /// Null when the list has never been used.
        /// </summary>
        public DateTime? LastUsedAt { get; set; }
    }
}
