using System.Diagnostics;
using Xunit;

namespace Tests;

/// <summary>
/// Runs each built launcher as a user does, from a folder of its own that holds the shell32
/// stand-in and, unless told otherwise, the stand-in app as Apps/&lt;Name&gt;/&lt;Name&gt;.exe.
/// </summary>
public class LauncherTests
{
    static string LayOut(string name, bool withApp)
    {
        string dir = Directory.CreateTempSubdirectory("launcher").FullName;
        foreach (string file in new[] { name, $"{name}.dll", $"{name}.runtimeconfig.json", $"{name}.deps.json", "libshell32.dll.so" })
            File.Copy(Path.Combine(AppContext.BaseDirectory, file), Path.Combine(dir, file));
        if (withApp)
        {
            Directory.CreateDirectory(Path.Combine(dir, "Apps", name));
            File.Copy(Path.Combine(AppContext.BaseDirectory, "standin.sh"), Path.Combine(dir, "Apps", name, $"{name}.exe"));
        }
        return dir;
    }

    static int Run(string dir, string name)
    {
        // Started from another working folder, so the launcher must find Apps beside itself.
        using var process = Process.Start(new ProcessStartInfo(Path.Combine(dir, name)) { WorkingDirectory = Path.GetTempPath() })!;
        Assert.True(process.WaitForExit(30_000));
        return process.ExitCode;
    }

    [Theory]
    [InlineData("Memorize")]
    [InlineData("Worship")]
    [InlineData("Pray")]
    [InlineData("Hear")]
    public void Launcher_starts_its_app(string name)
    {
        string dir = LayOut(name, withApp: true);
        Assert.Equal(0, Run(dir, name));

        // The app is started and the launcher returns at once, so wait for its record to be written.
        string log = Path.Combine(dir, "Apps", name, "started.log");
        for (int i = 0; i < 100 && !(File.Exists(log) && new FileInfo(log).Length > 0); i++) Thread.Sleep(100);
        Assert.StartsWith($"{name} started ", File.ReadAllText(log));
    }

    [Fact]
    public void Launcher_without_app_exits_quietly()
    {
        string dir = LayOut("Memorize", withApp: false);
        Assert.Equal(0, Run(dir, "Memorize"));
        Assert.False(Directory.Exists(Path.Combine(dir, "Apps")));
    }
}
