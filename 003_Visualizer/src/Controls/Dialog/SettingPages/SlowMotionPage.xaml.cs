/*
 * Slow-motion settings page that exposes ratio and video-quality lists for binding, finds the list
 * entry for a stored quality value, and writes a chosen entry back to
 * Config.SlowMotionVideoQuality.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Navigation;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using static BelreLix.ImageFlow.WMF.FileRecorder;
using Visualizer.Model;
using Visualizer.Settings;

namespace Visualizer.Controls.Dialog.SettingPages
{
    public sealed partial class SlowMotionPage : BaseSettingPage
    {
        /// <summary>
        /// Shared by every page instance, and each page's SlowMotionRatioList starts as this same
        /// collection, so editing it changes the options on all pages.
        /// </summary>
        internal static ObservableCollection<int> RatioOptions { get; } = [2, 3, 4, 5];

        public ObservableCollection<int> SlowMotionRatioList
        {
            get => slowMotionRatioList;
            set => SetField(ref slowMotionRatioList, value);
        }

        public ObservableCollection<VideoQualityModel> QualityList
        {
            get => qualityList;
            set => SetField(ref qualityList, value);
        }

        public VideoQualityModel? GetQualityModel(VideoQuality quality)
        {
            // Returns null when no entry carries the given quality.
            return QualityList.FirstOrDefault(q => q.Quality == quality);
        }

        public void SetQualityModel(object? model)
        {
            // Null or any non-VideoQualityModel argument leaves the setting unchanged, so a
            // binding can pass its raw selected item.
            if (model is not VideoQualityModel qualityModel)
            {
                return;
            }

            Config.SlowMotionVideoQuality = qualityModel.Quality;
        }

        private ObservableCollection<int> slowMotionRatioList = RatioOptions;
        private ObservableCollection<VideoQualityModel> qualityList = VideoQualityModel.GetVideoQualityBinding();

        public SlowMotionPage()
        {
            InitializeComponent();
        }
    }
}
