/*
 * Checks BibleBooks' plan reading, its choice of the next due chapter and its progress count
 * against a plan file shipped with the tests, small in-line plans and the book table.
 */
using PDFStudyTool.Books;
using Xunit;

namespace Tests;

public class BibleBooksTests
{
    [Fact]
    public void The_shipped_plan_reads_as_name_description_and_days()
    {
        var (name, description, planText) = BibleBooks.ReadPlan(Path.Combine(AppContext.BaseDirectory, "Plans", "John in a week.txt"));
        Assert.Equal("The Gospel of John in a week", name);
        Assert.Equal("Three chapters a day through the Gospel of John.", description);
        var days = BibleBooks.PlanDays(planText);
        Assert.Equal(7, days.Count);
        Assert.Equal(["John 1", "John 2", "John 3"], days[0]);
        Assert.Equal(["John 19", "John 20", "John 21"], days[6]);
    }

    [Fact]
    public void Next_plan_chapter_is_the_first_unread_one_up_to_today()
    {
        var days = BibleBooks.PlanDays("John 1, John 2\nJohn 3\nJohn 4");
        var start = new DateTime(2026, 1, 1, 9, 0, 0);
        // Today is day 2, so two days are due: John 1, John 2 and John 3. John 1 is read, so John
        // 2 is next.
        Assert.Equal("John 2", BibleBooks.NextPlanChapter(days, start, start.AddDays(1), ["John 1", "John 3"]));
        // Only dates count, so half a day later it is still day 2.
        Assert.Equal("", BibleBooks.NextPlanChapter(days, start, start.AddDays(1).AddHours(12), ["John 1", "John 2", "John 3"]));
        Assert.Equal("", BibleBooks.NextPlanChapter(days, start, start.AddDays(-1), []));
        Assert.Equal("John 4", BibleBooks.NextPlanChapter(days, start, start.AddDays(30), ["John 1", "John 2", "John 3"]));
    }

    [Fact]
    public void Progress_counts_the_chapters_of_the_books_shown()
    {
        Assert.Equal(66, BibleBooks.Canon.Length);
        // John 22 is no key because John has 21 chapters. Tobit 1 counts only with the apocrypha,
        // whose ten books add 163 chapters.
        Assert.Equal((2, 1189), BibleBooks.Progress(["Genesis 1", "John 3", "Tobit 1", "John 22"], false));
        Assert.Equal((3, 1189 + 163), BibleBooks.Progress(["Genesis 1", "John 3", "Tobit 1"], true));
    }
}
