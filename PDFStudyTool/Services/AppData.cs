using System.IO;
using System.Text.Json;

namespace PDFStudyTool.Services;

/// <summary>
/// The app's JSON files in %APPDATA%\PDFStudyTool (session.json, catalog.json, readinglists.json,
/// biblechecklist.json); a missing file reads as empty.
/// </summary>
internal static class AppData
{
    private static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PDFStudyTool");

    /// <summary>The default book folder, where downloads go.</summary>
    public static readonly string BookFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PDFStudyTool");

    public static T Load<T>(string name) where T : new()
    {
        string path = Path.Combine(Folder, name);
        return File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path)) ?? new T() : new T();
    }

    public static void Save<T>(string name, T value)
    {
        Directory.CreateDirectory(Folder);
        File.WriteAllText(Path.Combine(Folder, name), JsonSerializer.Serialize(value, new JsonSerializerOptions { WriteIndented = true }));
    }
}
