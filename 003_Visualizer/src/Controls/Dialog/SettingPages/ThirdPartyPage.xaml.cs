/*
 * Shows the bundled third-party notices text on a settings page. The file is read once, in the
 * constructor, and exposed through the NoticeText property. If reading fails, the error is logged
 * and a localized failure message is shown instead.
 */
using System;
using System.IO;
using Windows.System;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Windowing;
using Windows.Foundation;
using Windows.Foundation.Collections;
using NLog;

namespace Visualizer.Controls.Dialog.SettingPages;

public sealed partial class ThirdPartyPage : BaseSettingPage
{
    private String noticeText;
    public String NoticeText
    {
        get => this.noticeText;
        set => this.SetField(ref this.noticeText, value);
    }

    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    public ThirdPartyPage()
    {
        this.InitializeComponent();

        try
        {
            // The path is built from the application's base directory, not the working directory,
            // so the file is found wherever the app is started from.
            var baseDirectory = AppContext.BaseDirectory;
            var noticePath = Path.Combine(baseDirectory, "Assets", "ThirdPartyNotices.txt");
            this.NoticeText = File.ReadAllText(noticePath);
        }
        catch (Exception ex)
        {
            // Any read error, such as a missing or unreadable file, is logged. The page then shows
            // the message instead of staying blank.
            Logger.Error(ex);
            this.NoticeText = Locale.CfgThirdPartyLoadFailed;
        }
    }
}
