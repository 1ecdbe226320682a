/*
 * Holds realtime data for a main camera, an optional sub camera and a debug text, and exposes them
 * to XAML bindings in a borderless window with a custom title bar. The constructor writes the
 * backing fields directly before InitializeComponent, so bindings see the initial values without
 * change events. Later assignments go through SetField, which raises PropertyChanged only on a
 * real change. Two static helpers used from bindings decide segment visibility and may reset a
 * Segmented control as a side effect.
 */
using BelreLix.BindingContext;
using Microsoft.UI.Xaml;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Visualizer.Controls.Dialog.CamInfoControls;
using Visualizer.Languages;
using Visualizer.Model;
using Visualizer.Resources;
using Visualizer.Settings;
using WinAppTools.Window;
using WinUIEx;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace Visualizer.Controls.Dialog
{
    public sealed partial class CamInfoWindow : WindowEx, INotifyPropertyChanged
    {
        private CamRealtimeInfo mainCamInfo;
        private CamRealtimeInfo subCamInfo;
        private string debugText;

        #region Binding

        public CamRealtimeInfo MainCamInfo
        {
            get => mainCamInfo;
            set => SetField(ref mainCamInfo, value);
        }

        public CamRealtimeInfo SubCamInfo
        {
            get => subCamInfo;
            set => SetField(ref subCamInfo, value);
        }

        public string DebugText
        {
            get => debugText;
            set => SetField(ref debugText, value);
        }

        public ICommonConfig Config { get; }

        public Localization Locale { get; }

        public CamInfoWindow(CamRealtimeInfo mainCam, CamRealtimeInfo? subCam, ICommonConfig config, Localization locale)
        {
            mainCamInfo = mainCam;
            // subCam is nullable and is stored unchanged.
            subCamInfo = subCam;
            Config = config;
            Locale = locale;

            InitializeComponent();
            
            // 타이틀바 제거
            this.SetWindowVisibleInTaskBar(false);
            this.HideWindowTitleBar();
            this.SetTitleBar(TitleBar);
            // The same region update runs whenever either the title bar or the control panel
            // resizes, with ControlPanel always passed as the element list.
            TitleBar.SizeChanged += (_, _) =>
                WindowHelper.SetCustomTitleBarActRegion(AppWindow, TitleBar, new FrameworkElement[] { ControlPanel });
            ControlPanel.SizeChanged += (_, _) =>
                WindowHelper.SetCustomTitleBarActRegion(AppWindow, TitleBar, new FrameworkElement[] { ControlPanel });
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            this.RequestClose();
        }

        public static Visibility GetSubCamInfoVisibility(string? camName, CommunityToolkit.WinUI.Controls.Segmented segmentControl)
        {
            var subVisibility = string.IsNullOrWhiteSpace(camName) ? Visibility.Collapsed : Visibility.Visible;
            // Before a segment is hidden, selection moves back to index 0 so the Segmented control
            // is not left on that segment. For example, a name of "  " counts as blank, so the
            // segment collapses and SelectedIndex becomes 0.
            if (subVisibility == Visibility.Collapsed) segmentControl.SelectedIndex = 0;
            return subVisibility;
        }

        public static Visibility GetDebugSegmentVisibility(bool isEngineerMode, CommunityToolkit.WinUI.Controls.Segmented segmentControl)
        {
            var debugSegmentVisibility = isEngineerMode ? Visibility.Visible : Visibility.Collapsed;
            // When engineer mode is off, the selection is reset to the first segment in the same
            // way.
            if (debugSegmentVisibility == Visibility.Collapsed) segmentControl.SelectedIndex = 0;
            return debugSegmentVisibility;
        }

        #endregion

        #region PropertyChanged

        public event PropertyChangedEventHandler? PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, for example "DebugText" from that
        /// setter.
        /// </summary>
        private bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // If the default comparer for T finds the values equal, the method returns false and
            // raises no event.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }
}
