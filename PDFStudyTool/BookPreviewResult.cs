/*
 * Holds an optional URL and an optional list of spine entries for a book preview.
 */
using System.Collections.Generic;
using PDFStudyTool.Models;
using VersOne.Epub;

namespace PDFStudyTool;

// Returned by BookPreviewHelper.PreparePreviewAsync.
internal sealed class BookPreviewResult
{
    public string? Url { get; init; }
    public List<string>? Spine { get; init; }
}
