using static BelreLix.ImageFlow.WMF.FileRecorder;
using System.Collections.ObjectModel;
using System.Linq;
using Visualizer.Model;

namespace Visualizer.Controls.Dialog.SettingPages;

/// <summary>
/// Settings page for time-lapse recording.
/// </summary>
public sealed partial class TimeLapsePage : BaseSettingPage
{
    /// <summary>
    /// Gets the list of available time-lapse recording intervals.
    /// </summary>
    internal static ObservableCollection<int> IntervalOptions { get; } =
    [
        1, 3, 5, 10, 30, 60, 180, 300, 600, 1500, 3600
    ];

    /// <summary>
    /// Gets the available time-lapse recording intervals.
    /// </summary>
    public ObservableCollection<int> TimeLapseIntervalList
    {
        get => timeLapseIntervalList;
        set => SetField(ref timeLapseIntervalList, value);
    }

    /// <summary>
    /// Gets the available video quality options.
    /// </summary>
    public ObservableCollection<VideoQualityModel> QualityList
    {
        get => qualityList;
        set => SetField(ref qualityList, value);
    }

    /// <summary>
    /// Every page shares the one static collection, so adding or removing an interval here changes
    /// the list on all pages.
    /// </summary>
    private ObservableCollection<int> timeLapseIntervalList = IntervalOptions;

    /// <summary>
    /// Each page instance gets its own list of quality models from a fresh call.
    /// </summary>
    private ObservableCollection<VideoQualityModel> qualityList = VideoQualityModel.GetVideoQualityBinding();

    /// <summary>
    /// Initializes a new instance of the <see cref="TimeLapsePage"/> class.
    /// </summary>
    public TimeLapsePage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Gets the quality model corresponding to the specified video quality.
    /// </summary>
    /// <param name="quality">The video quality value.</param>
    /// <returns>The matching video quality model.</returns>
    public VideoQualityModel GetQualityModel(VideoQuality quality)
    {
        // FirstOrDefault returns null when no entry has this quality, so the quality ComboBox then
        // shows no selection.
        return QualityList.FirstOrDefault(q => q.Quality == quality);
    }

    /// <summary>
    /// Updates the selected time-lapse recording quality.
    /// </summary>
    /// <param name="model">The selected model value.</param>
    public void SetQualityModel(object model)
    {
        // The ComboBox writes back whatever its selection is, including null after clearing, so
        // anything other than a quality model leaves the setting unchanged.
        if (model is not VideoQualityModel selectedModel)
        {
            return;
        }

        Config.TimeLapseVideoQuality = selectedModel.Quality;
    }
}
