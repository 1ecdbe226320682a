/*
 * Loads, saves and reloads CommonConfig, each time from a fresh folder. Saving happens in the
 * background, so WaitForSave polls the file until its text shows the change, and only then is the
 * config disposed and loaded again.
 */
using Visualizer.Helpers;
using Visualizer.Settings;
using WinAppTools.MultiLanguage;

namespace Visualizer.Tests.App;

[Collection("AppState")]
public class SettingsTests
{
    private static void WaitForSave(string file, Func<string, bool> saved)
    {
        // Polls up to 60 times at 100 ms, about six seconds, and returns quietly on timeout,
        // leaving the later asserts to fail.
        for (var i = 0; i < 60 && !(File.Exists(file) && saved(File.ReadAllText(file))); i++) Thread.Sleep(100);
    }

    [Fact]
    public void LoadSaveReload_KeepsChangesAndStartsFromDefaults()
    {
        var file = Path.Combine(UserFolders.NewFolder(), "config.json");

        // With no file present, the config starts from defaults and is flagged as first; the
        // device id it is given must survive the reload.
        var first = CommonConfig.LoadFromFile(file);
        Assert.True(first.IsFirstConfig);
        Assert.Equal(1, first.FileNameSn);
        Assert.Equal(FileNameStyle.Default, first.FileNameStyle);
        var id = first.DeviceId;
        first.FileNameStyle = FileNameStyle.PrefixDigit;
        first.Culture = LocaleCulture.German;
        WaitForSave(file, json => json.Contains("\"PrefixDigit\""));
        first.Dispose();

        var again = CommonConfig.LoadFromFile(file);
        Assert.False(again.IsFirstConfig);
        Assert.Equal(id, again.DeviceId);
        Assert.Equal(FileNameStyle.PrefixDigit, again.FileNameStyle);
        Assert.Equal(LocaleCulture.German, again.Culture);
        again.Dispose();
    }

    [Fact]
    public void DamagedFile_LoadsDefaultsAndIsRewritten()
    {
        var file = Path.Combine(UserFolders.NewFolder(), "config.json");
        // Truncated JSON that cannot be parsed, even though it names a valid style.
        File.WriteAllText(file, "{ \"fileNameStyle\": \"PrefixDigit\", ");

        var config = CommonConfig.LoadFromFile(file);
        Assert.True(config.IsFirstConfig);
        Assert.Equal(FileNameStyle.Default, config.FileNameStyle);
        WaitForSave(file, json => json.Contains("\"deviceId\""));
        config.Dispose();

        Assert.False(CommonConfig.LoadFromFile(file).IsFirstConfig);
        // The damaged file is kept as a .bak copy beside the rewritten one.
        Assert.True(File.Exists(file + ".bak"));
    }
}
