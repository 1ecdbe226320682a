using Visualizer.Controls.Dialog.SettingPages;

namespace Visualizer.Tests.Controls;

/// <summary>
/// The snapshot-delay and time-lapse-interval converters build their text from the Localization
/// that Application.Current's services hold, which cannot be had here; only the parts before that
/// look-up run: a value that is not a whole number of seconds, and an interval that is not
/// positive, both show nothing.
/// </summary>
public class SettingConvertersTests
{
    [Fact]
    public void SnapshotDelayThatIsNotSecondsShowsNothing()
    {
        Assert.Null(new SnapshotDelaySecondConverter().Convert("10", typeof(string), null, ""));
    }

    [Fact]
    public void TimeLapseIntervalNotPositiveShowsNothing()
    {
        Assert.Null(new TimeLapseIntervalConverter().Convert(0, typeof(string), null, ""));
    }
}
