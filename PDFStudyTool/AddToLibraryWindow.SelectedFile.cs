/*
 * Exposes the current text of the window's selected-file box as a read-only path property.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using Microsoft.Win32;
using PDFStudyTool.Models;
using PDFStudyTool.Services;

namespace PDFStudyTool;

public partial class AddToLibraryWindow : Window
{
    /// <summary>
    /// Reads the box on every access, so callers see whatever text it holds now.
    /// </summary>
    public string SelectedFilePath => SelectedFileBox.Text;
}
