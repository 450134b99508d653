/*
 * Shows a check box for every chapter of every listed book and keeps the read chapters as keys
 * like "Book 3". It also reports progress and the next chapter of an active reading plan. All
 * state lives in one BibleChecklistData object, loaded from biblechecklist.json when the window is
 * built and saved back when it closes, so ticks and plan changes persist only through closing. A
 * tick rebuilds the status line, while the apocrypha toggle and a plan start rebuild the whole
 * chapter grid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using PDFStudyTool.Books;
using PDFStudyTool.Models;
using PDFStudyTool.Services;

namespace PDFStudyTool;

public partial class BibleChecklistWindow : Window
{
    // ===================== PROPERTIES =====================
    
    public string NextPlanChapter { get; private set; } = string.Empty;

    private readonly BibleChecklistData data = AppData.Load<BibleChecklistData>("biblechecklist.json");
    private List<string[]> planDays = [];

    public BibleChecklistWindow()
    {
        InitializeComponent();
        Title = Loc.T("menu_option_bible_checklist");
        ApocryphaBox.IsChecked = data.IncludeApocrypha;
        // If the plan file is missing, planDays stays empty while the recorded plan details
        // remain.
        if (File.Exists(data.ActivePlanFilePath)) planDays = BibleBooks.PlanDays(BibleBooks.ReadPlan(data.ActivePlanFilePath).PlanText);
        ShowChapters();
    }

    /// <summary>
    /// A row per book, a check box per chapter.
    /// </summary>
    private void ShowChapters()
    {
        BooksPanel.Children.Clear();
        foreach (var (book, chapters) in BibleBooks.Books(data.IncludeApocrypha))
        {
            var row = new WrapPanel { Margin = new Thickness(0, 2, 0, 2) };
            row.Children.Add(new TextBlock { Text = book, Width = 140, FontWeight = FontWeights.Bold });
            for (int chapter = 1; chapter <= chapters; chapter++)
            {
                string key = $"{book} {chapter}";
                var box = new CheckBox { Content = chapter, Width = 46, IsChecked = data.ReadChapters.Contains(key) };
                // key and box are declared inside the loop, so each handler captures its own
                // chapter.
                box.Click += (_, _) => Tick(key, box.IsChecked == true);
                row.Children.Add(box);
            }
            BooksPanel.Children.Add(row);
        }
        ShowStatus();
    }

    private void Tick(string key, bool read)
    {
        // Removing first keeps the key from appearing twice when a box is ticked again.
        data.ReadChapters.Remove(key);
        if (read)
        {
            data.ReadChapters.Add(key);
            // Only the first tick sets the start date; unticking never clears it.
            data.DateStarted ??= DateTime.Today;
        }
        ShowStatus();
    }

    private void ShowStatus()
    {
        // With no plan start date recorded, the next chapter is an empty string.
        NextPlanChapter = data.PlanStartDate is DateTime start ? BibleBooks.NextPlanChapter(planDays, start, DateTime.Today, data.ReadChapters) : "";
        var (read, total) = BibleBooks.Progress(data.ReadChapters, data.IncludeApocrypha);
        StatusText.Text = $"{read}/{total}   Started: {data.DateStarted:d}   Plan: {data.ActivePlanName}   Next: {NextPlanChapter}";
    }

    private void Apocrypha_Click(object sender, RoutedEventArgs e)
    {
        data.IncludeApocrypha = ApocryphaBox.IsChecked == true;
        ShowChapters();
    }

    /// <summary>
    /// Picks a plan, asks before it starts, then records it (and clears the chapters read when asked).
    /// </summary>
    private void StartPlan_Click(object sender, RoutedEventArgs e)
    {
        var picker = new ReadingPlanPickerDialog { Owner = this };
        if (picker.ShowDialog() != true || picker.SelectedPlan is not { } plan) return;
        var confirm = new PlanStartConfirmDialog(plan.Name) { Owner = this };
        if (confirm.ShowDialog() != true) return;
        if (confirm.ClearProgress) data.ReadChapters.Clear();
        // The plan starts today, and its total days is the number of parsed days. Its file path is
        // stored so the constructor can parse it again the next time the window opens.
        planDays = BibleBooks.PlanDays(plan.PlanText);
        (data.ActivePlanFilePath, data.ActivePlanName, data.PlanStartDate, data.PlanTotalDays) = (plan.FilePath, plan.Name, DateTime.Today, planDays.Count);
        ShowChapters();
    }

    private void Window_Closing(object? sender, System.ComponentModel.CancelEventArgs e) => AppData.Save("biblechecklist.json", data);

    private sealed class BibleChecklistData
    {
        public DateTime? DateStarted { get; set; }
        public bool IncludeApocrypha { get; set; }
        public List<string> ReadChapters { get; set; } = new();
        public string? ActivePlanFilePath { get; set; }
        public string? ActivePlanName { get; set; }
        public DateTime? PlanStartDate { get; set; }
        public int PlanTotalDays { get; set; }
    }
}
