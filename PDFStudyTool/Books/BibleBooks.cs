using System.IO;

namespace PDFStudyTool.Books;

/// <summary>
/// The Bible's books with their chapter counts, chapter keys as the checklist stores them
/// ("John 3"), and reading plans (line 1 the name, line 2 the description, then one line a day of
/// chapter keys separated by ", ").
/// </summary>
public static class BibleBooks
{
    public static readonly (string Name, int Chapters)[] Canon =
    [
        ("Genesis", 50), ("Exodus", 40), ("Leviticus", 27), ("Numbers", 36), ("Deuteronomy", 34), ("Joshua", 24),
        ("Judges", 21), ("Ruth", 4), ("1 Samuel", 31), ("2 Samuel", 24), ("1 Kings", 22), ("2 Kings", 25),
        ("1 Chronicles", 29), ("2 Chronicles", 36), ("Ezra", 10), ("Nehemiah", 13), ("Esther", 10), ("Job", 42),
        ("Psalms", 150), ("Proverbs", 31), ("Ecclesiastes", 12), ("Song of Solomon", 8), ("Isaiah", 66),
        ("Jeremiah", 52), ("Lamentations", 5), ("Ezekiel", 48), ("Daniel", 12), ("Hosea", 14), ("Joel", 3),
        ("Amos", 9), ("Obadiah", 1), ("Jonah", 4), ("Micah", 7), ("Nahum", 3), ("Habakkuk", 3), ("Zephaniah", 3),
        ("Haggai", 2), ("Zechariah", 14), ("Malachi", 4),
        ("Matthew", 28), ("Mark", 16), ("Luke", 24), ("John", 21), ("Acts", 28), ("Romans", 16),
        ("1 Corinthians", 16), ("2 Corinthians", 13), ("Galatians", 6), ("Ephesians", 6), ("Philippians", 4),
        ("Colossians", 4), ("1 Thessalonians", 5), ("2 Thessalonians", 3), ("1 Timothy", 6), ("2 Timothy", 4),
        ("Titus", 3), ("Philemon", 1), ("Hebrews", 13), ("James", 5), ("1 Peter", 5), ("2 Peter", 3),
        ("1 John", 5), ("2 John", 1), ("3 John", 1), ("Jude", 1), ("Revelation", 22),
    ];

    public static readonly (string Name, int Chapters)[] Apocrypha =
    [
        ("Tobit", 14), ("Judith", 16), ("Wisdom", 19), ("Sirach", 51), ("Baruch", 6), ("1 Maccabees", 16),
        ("2 Maccabees", 15), ("1 Esdras", 9), ("2 Esdras", 16), ("Prayer of Manasseh", 1),
    ];

    public static IEnumerable<(string Name, int Chapters)> Books(bool includeApocrypha) =>
        includeApocrypha ? Canon.Concat(Apocrypha) : Canon;

    /// <summary>The chapters read of all the chapters, counting only the books shown.</summary>
    public static (int Read, int Total) Progress(ICollection<string> readChapters, bool includeApocrypha)
    {
        var keys = Books(includeApocrypha).SelectMany(b => Enumerable.Range(1, b.Chapters).Select(c => $"{b.Name} {c}")).ToList();
        return (keys.Count(readChapters.Contains), keys.Count);
    }

    public static (string Name, string Description, string PlanText) ReadPlan(string path)
    {
        string[] lines = File.ReadAllLines(path);
        return (lines.ElementAtOrDefault(0) ?? "", lines.ElementAtOrDefault(1) ?? "", string.Join("\n", lines.Skip(2)));
    }

    /// <summary>A plan's days, each its chapter keys.</summary>
    public static List<string[]> PlanDays(string planText) =>
        planText.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(day => day.Split(", ", StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)).ToList();

    /// <summary>
    /// The first unread chapter of the plan's days up to today, the start date being day 1; empty
    /// when every one of them is read.
    /// </summary>
    public static string NextPlanChapter(List<string[]> days, DateTime start, DateTime today, ICollection<string> readChapters) =>
        days.Take((today.Date - start.Date).Days + 1).SelectMany(day => day).FirstOrDefault(key => !readChapters.Contains(key)) ?? "";
}
