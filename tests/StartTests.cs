/*
 * Checks that the built app's compiled views can be found at start, and that a session saved
 * through AppData comes back without its cloud password.
 */
using System.Collections;
using System.Resources;
using System.Text.RegularExpressions;
using PDFStudyTool;
using PDFStudyTool.Models;
using PDFStudyTool.Services;
using Xunit;

namespace Tests;

public class StartTests
{
    /// <summary>
    /// App's StartupUri and each window's InitializeComponent load their BAML beside App.xaml
    /// ("/PDFStudyTool;component/&lt;name&gt;.xaml"), so each must be in the resources under that name.
    /// </summary>
    [Fact]
    public void Startup_uri_and_every_view_find_their_baml()
    {
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "PDFStudyTool.slnx"))) root = Path.GetDirectoryName(root)!;
        using var stream = typeof(Loc).Assembly.GetManifestResourceStream("PDFStudyTool.g.resources")!;
        var names = new List<string>();
        for (IDictionaryEnumerator e = new ResourceReader(stream).GetEnumerator(); e.MoveNext();) names.Add((string)e.Key);

        string startupUri = Regex.Match(File.ReadAllText(Path.Combine(root, "PDFStudyTool/App.xaml")), "StartupUri=\"(.+?)\"").Groups[1].Value;
        // Resource keys are lower-case, so a StartupUri of X.xaml is looked up as x.baml.
        Assert.Contains(Path.ChangeExtension(startupUri, ".baml").ToLowerInvariant(), names);
        var views = Directory.GetFiles(Path.Combine(root, "PDFStudyTool"), "*.xaml")
            .Where(f => !f.EndsWith("App.xaml")).ToList();
        // Only the project's top folder is searched, so adding or removing a view there changes
        // this count.
        Assert.Equal(9, views.Count);
        Assert.All(views, view => Assert.Contains(Path.GetFileNameWithoutExtension(view).ToLowerInvariant() + ".baml", names));
    }

    [Fact]
    public void Session_saved_on_close_keeps_no_cloud_password()
    {
        // A unique file name keeps the real session.json untouched.
        string name = $"session-{Guid.NewGuid():N}.json";
        AppData.Save(name, new SessionConfig { CloudEmail = "reader@example.org", CloudPass = "secret-pass" });
        try
        {
            var loaded = AppData.Load<SessionConfig>(name);
            Assert.Equal("reader@example.org", loaded.CloudEmail);
            Assert.Null(loaded.CloudPass);
        }
        finally
        {
            // AppData's folder is private, so the path is rebuilt here to delete the file.
            File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PDFStudyTool", name));
        }
    }
}
