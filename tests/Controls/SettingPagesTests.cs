using Visualizer.Settings;
using Visualizer.Tests.App;

namespace Visualizer.Tests.Controls;

/// <summary>
/// A setting page writes each choice straight into its Config (the ICommonConfig the app
/// registers), and its TwoWay bindings follow Config's PropertyChanged. The page itself is a WinUI
/// Page and cannot be made here, so the snapshot page's two writes go to the config as the page
/// makes them.
/// </summary>
[Collection("AppState")]
public class SettingPagesTests
{
    [Fact]
    public void SnapshotPageChoicesReachCommonConfigAndAreSaved()
    {
        var file = Path.Combine(UserFolders.NewFolder(), "config.json");
        var common = CommonConfig.LoadFromFile(file);
        ICommonConfig config = common;
        var notified = new List<string?>();
        config.PropertyChanged += (_, e) => notified.Add(e.PropertyName);

        config.SnapshotDelaySecond = 10;
        config.IsSnapshotAutoRepeated = true;
        Assert.Equal([nameof(ICommonConfig.SnapshotDelaySecond), nameof(ICommonConfig.IsSnapshotAutoRepeated)], notified);

        for (var i = 0; i < 60 && !(File.Exists(file) && File.ReadAllText(file).Contains("\"isSnapshotAutoRepeated\": true")); i++)
            Thread.Sleep(100);
        Assert.Contains("\"snapshotDelaySecond\": 10", File.ReadAllText(file));
        common.Dispose();

        var reloaded = CommonConfig.LoadFromFile(file);
        Assert.Equal(10, reloaded.SnapshotDelaySecond);
        Assert.True(reloaded.IsSnapshotAutoRepeated);
        reloaded.Dispose();
    }
}
