/*
 * Hosts the settings pages in a modal window and exposes a localization object, the shared
 * configuration and a version string for binding, raising PropertyChanged through SetField
 * whenever one of them is replaced. The constructor sets the bound properties, selects the common
 * page, builds the version text, fills in a missing recording audio device, and replaces the
 * system title bar with its own. Each navigation item opens one settings page type in the frame,
 * and every page gets this window as its host. Clicking the version label six times within two
 * seconds toggles engineer mode in the shared config and rebuilds the version text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BelreLix.ImageFlow.WMF;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using NLog;
using Visualizer.Helpers;
using Visualizer.Languages;
using Visualizer.Settings;
using WinAppTools.Window;
using NavigationViewItem = Microsoft.UI.Xaml.Controls.NavigationViewItem;

namespace Visualizer.Controls.Dialog;

public sealed partial class SettingWindow : ModalWindow, INotifyPropertyChanged
{
    private Localization locale;
    private ICommonConfig config;
    private string version;

    public Localization Locale
    {
        get => locale;
        set => SetField(ref locale, value);
    }

    public ICommonConfig Config
    {
        get => config;
        set => SetField(ref config, value);
    }

    public string Version
    {
        get => version;
        set => SetField(ref version, value);
    }

    /// <summary>
    /// Timestamps of version-button clicks. Entries are removed only when engineer mode toggles, so
    /// older clicks stay in the list but fall outside the two-second count.
    /// </summary>
    private readonly List<DateTime> engineerClick = new();

    public SettingWindow(Window parentWindow, Localization locale, ICommonConfig config) : base(parentWindow)
    {
        // Both are assigned before InitializeComponent and before ConfigWorkAround, which reads
        // Config.
        Locale = locale;
        Config = config;
        InitializeComponent();

        // Selecting the item raises NavView_OnSelectionChanged, so the frame shows the common page
        // on open.
        NavView.SelectedItem = PageItemCommon;
        UpdateVersionText(config.IsEngineerMode);
        ConfigWorkAround();
        WindowHelper.HideWindowTitleBar(this);
        SetTitleBar(TitleBar);
    }

    private void NavView_OnSelectionChanged(NavigationView sender, NavigationViewSelectionChangedEventArgs args)
    {
        // A null selection or any item that is not a NavigationViewItem leaves the frame
        // unchanged.
        if (args.SelectedItem is not NavigationViewItem navigationViewItem)
        {
            return;
        }

        if (navigationViewItem == PageItemCommon)
        {
            // Every branch passes this window as HostWindow with a null Parameter and uses the
            // same slide transition.
            NavFrame.Navigate(typeof(SettingPages.CommonPage), new SettingPages.SettingPageNaviParam<object> { HostWindow = this, Parameter = null },
                              new Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionInfo());
            return;
        }

        if (navigationViewItem == PageItemCamera)
        {
            NavFrame.Navigate(typeof(SettingPages.CameraPage), new SettingPages.SettingPageNaviParam<object> { HostWindow = this, Parameter = null },
                              new Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionInfo());
            return;
        }

        if (navigationViewItem == PageItemSnapshot)
        {
            NavFrame.Navigate(typeof(SettingPages.SnapshotPage), new SettingPages.SettingPageNaviParam<object> { HostWindow = this, Parameter = null },
                              new Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionInfo());
            return;
        }

        if (navigationViewItem == PageItemRecord)
        {
            NavFrame.Navigate(typeof(SettingPages.RecordPage), new SettingPages.SettingPageNaviParam<object>() { HostWindow = this, Parameter = null },
                              new Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionInfo());
            return;
        }

        if (navigationViewItem == PageItemSlowMotion)
        {
            NavFrame.Navigate(typeof(SettingPages.SlowMotionPage), new SettingPages.SettingPageNaviParam<object>() { HostWindow = this, Parameter = null },
                              new Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionInfo());
            return;
        }

        if (navigationViewItem == PageItemTimeLapse)
        {
            NavFrame.Navigate(typeof(SettingPages.TimeLapsePage), new SettingPages.SettingPageNaviParam<object>() { HostWindow = this, Parameter = null },
                              new Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionInfo());
            return;
        }

        if (navigationViewItem == PageItemHotkey)
        {
            NavFrame.Navigate(typeof(SettingPages.HotkeyPage), new SettingPages.SettingPageNaviParam<object> { HostWindow = this, Parameter = null },
                              new Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionInfo());
            return;
        }

        if (navigationViewItem == PageItemThirdParty)
        {
            NavFrame.Navigate(typeof(SettingPages.ThirdPartyPage), new SettingPages.SettingPageNaviParam<object> { HostWindow = this, Parameter = null },
                              new Microsoft.UI.Xaml.Media.Animation.SlideNavigationTransitionInfo());
            return;
        }
    }

    private void UpdateVersionText(bool isEngineerMode = false)
    {
        Version version = ProjectHelper.GetVersion();
        string arch = System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture == System.Runtime.InteropServices.Architecture.Arm64 ? "Arm" : "x64";
        string mode = WinAppTools.Helper.PackageHelper.IsPackaged ? "" : "(L)";
        string engMode = isEngineerMode ? "(E)" : "";
        // Assigning the property raises PropertyChanged, so bound text updates at once.
        Version = $"v{version.Major}.{version.Minor}.{version.Build}.{version.Revision} {arch} {mode}{engMode}";
    }

    private void OkButton_OnClick(object sender, RoutedEventArgs e)
    {
        this.RequestClose();
    }

    private void VersionButton_OnClick(object sender, RoutedEventArgs e)
    {
        engineerClick.Add(DateTime.Now);
        // The count includes the click just added. Example: clicks at 0, 300, 600, 900, 1200 and
        // 1500 ms toggle the mode on the sixth click, while a sixth click at 2100 ms finds only
        // five recent clicks and returns.
        if (engineerClick.Count(c => DateTime.Now.Subtract(c).TotalMilliseconds < 2000) < 6)
        {
            return;
        }
        // After clearing, six fresh clicks are needed to toggle the mode back.
        engineerClick.Clear();

        Config.IsEngineerMode = !Config.IsEngineerMode;
        UpdateVersionText(Config.IsEngineerMode);
    }

    private void ConfigWorkAround()
    {
        // Runs only when no device name is set. The first enumerated audio device is taken, and if
        // none exist the name stays empty.
        if (string.IsNullOrEmpty(Config.RecordAudioDeviceName))
        {
            try
            {
                var info = DeviceManager.EnumAudioDevice().FirstOrDefault();
                if (info is not null)
                    Config.RecordAudioDeviceName = info.FriendlyName;
            }
            catch (Exception ex)
            {
                // If enumeration throws, the error is logged and the name is set to null. This
                // goes through the backing field, which holds the same object as Config.
                Logger.Error(ex);
                config.RecordAudioDeviceName = null;
            }
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private bool SetField<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        // An equal value returns false and raises no event. Otherwise the field is stored and
        // PropertyChanged is raised with the calling property's name.
        if (EqualityComparer<T>.Default.Equals(field, value)) return false;
        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
}
