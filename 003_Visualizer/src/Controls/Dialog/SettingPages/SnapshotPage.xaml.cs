/*
 * Settings page that binds the snapshot delay choices to the shared Config, reading and writing
 * the selected delay directly through it.
 */
using Microsoft.UI.Xaml;
using System.Collections.ObjectModel;

namespace Visualizer.Controls.Dialog.SettingPages {
    using WinRT;

    public sealed partial class SnapshotPage : BaseSettingPage {
        /// <summary>
        /// Zero or negative delays hide the auto-repeat options; for example, 0 gives Collapsed and
        /// 5 gives Visible.
        /// </summary>
        static public Visibility GetAutoRepeatVisibility(int delay) => delay <= 0 ? Visibility.Collapsed : Visibility.Visible;

        public ObservableCollection<int> SnapshotDelaySecondList { get => snapshotDelaySecondList;
            set => SetField(ref snapshotDelaySecondList, value); }

        public int SnapshotDelaySecond { get => Config.SnapshotDelaySecond; set {
                // Returning early on an unchanged value avoids a redundant PropertyChanged
                // notification.
                if(value == Config.SnapshotDelaySecond) { return; }
                Config.SnapshotDelaySecond = value; OnPropertyChanged(); } }

        ObservableCollection<int> snapshotDelaySecondList = DelaySecondOptions;

        public SnapshotPage() {
            InitializeComponent();
        }

        internal static ObservableCollection<int> DelaySecondOptions { get; } = [0, 1, 3, 5, 10, 15, 30, 60, 300, 600, 900, 1800, 3600];
    }
}
