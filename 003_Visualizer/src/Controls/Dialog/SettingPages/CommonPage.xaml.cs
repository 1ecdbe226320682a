/*
 * Backs the general settings page: each bindable property reads from and writes straight to the
 * shared Config object. A write is skipped when the value is unchanged, and OnPropertyChanged is
 * raised only after a real change. Invalid serial or prefix input is rolled back to the stored
 * value, or to a default, by assigning the property again. The static helpers give the XAML a
 * visibility for each style and a sample file name. Two click handlers open pickers on the host
 * window: one stores the chosen folder, and the other writes an error-report zip on a worker
 * thread and deletes the file if that fails.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Visualizer.Helpers;

namespace Visualizer.Controls.Dialog.SettingPages;

public sealed partial class CommonPage : BaseSettingPage
{
    private ObservableCollection<Model.LangModel> languageList;

    public CommonPage()
    {
        // The list is filled before InitializeComponent, so bindings to it and to SelectedLanguage
        // see a populated list on first load.
        LanguageList = new ObservableCollection<Model.LangModel>(Model.LangModel.GetLangModelBinding(Locale));
        InitializeComponent();
    }

    // about output
    public bool IsAlwaysAskOutputFolder
    {
        get => Config.IsAlwaysAskOutputFolder;
        set
        {
            if (value == Config.IsAlwaysAskOutputFolder) return;
            Config.IsAlwaysAskOutputFolder = value;
            OnPropertyChanged();
        }
    }

    public string UserCustomOutputFolder
    {
        get => Config.UserCustomOutputFolder;
        set
        {
            if (value == Config.UserCustomOutputFolder) return;
            Config.UserCustomOutputFolder = value;
            OnPropertyChanged();
        }
    }

    private async void SelectFolderButton_OnClick(object sender, RoutedEventArgs e)
    {
        var result = await App.InvokeFolderPickerAsync(WinRT.Interop.WindowNative.GetWindowHandle(HostWindow));
        // A null result means the picker was cancelled, so the stored folder stays unchanged.
        if (result is null) return;
        UserCustomOutputFolder = result.Path;
    }

    private ObservableCollection<Model.FileNameStyleModel> fileNameStyleList = Model.FileNameStyleModel.GetFileNameStyleBinding();

    public ObservableCollection<Model.FileNameStyleModel> FileNameStyleList
    {
        get => fileNameStyleList;
        set => SetField(ref fileNameStyleList, value);
    }

    public Model.FileNameStyleModel SelectedFileNameStyle
    {
        // Yields null when no model matches the stored style. The setter ignores null, which a
        // binding can push while the list changes.
        get => FileNameStyleList.FirstOrDefault(q => q.NameStyle == Config.FileNameStyle)!;
        set
        {
            if (value is null) return;
            if (value.NameStyle == Config.FileNameStyle) return;
            Config.FileNameStyle = value.NameStyle;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Valid input parses as an int from 0 to 99999, the range that fits the five-digit format. For
    /// example, "123" becomes 123 and is shown as "00123", while "-1" or "abc" is invalid.
    /// </summary>
    private static bool CheckInvalidFileSn(string value) => !int.TryParse(value, out var sn) || sn is < 0 or > 99999;

    public string FileSn
    {
        get => Config.FileNameSn.ToString("00000");
        set
        {
            if (CheckInvalidFileSn(value))
            {
                // Rejected input re-assigns the stored value, or "00000" if even that is out of
                // range, through this same setter. OnPropertyChanged then makes the bound box
                // redisplay the corrected text.
                FileSn = CheckInvalidFileSn(Config.FileNameSn.ToString()) ? "00000" : Config.FileNameSn.ToString("00000");
                OnPropertyChanged();
                return;
            }

            var sn = int.Parse(value);
            if (sn == Config.FileNameSn) return;

            Config.FileNameSn = sn;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// An empty or whitespace prefix counts as valid. Any other prefix must be at most 50
    /// characters and pass the file-name check.
    /// </summary>
    private static bool CheckInvalidFileNamePrefix(string prefix) => !string.IsNullOrWhiteSpace(prefix) && (prefix.Length > 50 || !Helpers.RegularExpression.IsValidFileName(prefix));

    public string FileNamePrefix
    {
        get => Config.FileNamePrefix;
        set
        {
            // Null from a binding becomes empty, so the compare and the store never see null.
            value ??= string.Empty;

            if (CheckInvalidFileNamePrefix(value))
            {
                // Uses the same rollback as FileSn: the stored prefix, or empty if the stored one
                // is also invalid.
                FileNamePrefix = CheckInvalidFileNamePrefix(Config.FileNamePrefix) ? string.Empty : Config.FileNamePrefix;
                OnPropertyChanged();
                return;
            }

            if (value == Config.FileNamePrefix) return;

            Config.FileNamePrefix = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Evaluated for each list item, so only the sub-options of the selected style are visible.
    /// </summary>
    public static Visibility GetFileNameSubItemVisibility(Model.FileNameStyleModel fileNameStyleModel, Helpers.FileNameStyle currentStyle)
        => fileNameStyleModel.NameStyle != currentStyle
            ? Visibility.Collapsed
            : Visibility.Visible;

    public static string GetFileNameDemoText(Model.FileNameStyleModel fileNameStyleModel, string prefix, string sn)
    {
        const string demo = "Exp :";
        // With PrefixDigit, prefix "cam" and sn "00012", this gives "Exp : cam_00012.jpg".
        // AskAlways shows no sample, and an unknown style gives null.
        return fileNameStyleModel.NameStyle switch
        {
            Helpers.FileNameStyle.Default => $"{demo} {DateTime.Now:yyyy-MM-dd-HHmmss}.jpg",
            Helpers.FileNameStyle.TimeDigit => $"{demo} {DateTime.Now:yyyy-MM-dd}_{sn}.jpg",
            Helpers.FileNameStyle.PrefixDigit => $"{demo} {prefix}_{sn}.jpg",
            Helpers.FileNameStyle.AskAlways => string.Empty,
            _ => null
        };
    }

    public ObservableCollection<Model.LangModel> LanguageList
    {
        get => languageList;
        set => SetField(ref languageList, value);
    }

    public Model.LangModel SelectedLanguage
    {
        get => languageList.FirstOrDefault(lang => lang.Culture == Config.Culture)!;
        set
        {
            if (value is null) return;
            if (value.Culture == Config.Culture) return;

            Config.Culture = value.Culture;
            OnPropertyChanged();
            // The culture switch is handed to the dispatcher queue instead of running inside this
            // setter.
            DispatcherQueue.SafeEnqueue(() => { Locale.SetCulture(Config.Culture); });
        }
    }

    public bool IsSoundFocusEnabled
    {
        get => Config.IsSoundFocusEnabled;
        set
        {
            if (Config.IsSoundFocusEnabled == value) return;
            Config.IsSoundFocusEnabled = value;
            OnPropertyChanged();
        }
    }

    public bool IsSoundSnapshotEnabled
    {
        get => Config.IsSoundSnapshotEnabled;
        set
        {
            if (Config.IsSoundSnapshotEnabled == value) return;
            Config.IsSoundSnapshotEnabled = value;
            OnPropertyChanged();
        }
    }

    private async void ErrorReportButton_OnClick(object sender, RoutedEventArgs e)
    {
        // Only .zip is offered, with a default name built from the device id.
        var file = await App.InvokeFileSaverAsync(WinRT.Interop.WindowNative.GetWindowHandle(HostWindow), new Dictionary<string, List<string>> { { "Zip", [".zip"] } }, Helpers.ErrorReportHelper.GetDefaultFileName(Config.DeviceId));
        if (file is null) return;

        try
        {
            // The zip is built off the UI thread, and its exceptions come back through the await
            // into the catch.
            await Task.Run(() =>
            {
                Helpers.ErrorReportHelper.CreateReportZip(file.Path);
            });
        }
        catch (Exception ex)
        {
            Helpers.AppDiagnostics.Report(nameof(CommonPage), ex, "export error report zip");

            try
            {
                // Removes the partly written zip. A failure here is reported too, instead of
                // escaping the async void handler.
                File.Delete(file.Path);
            }
            catch (Exception cleanupEx)
            {
                Helpers.AppDiagnostics.Report(nameof(CommonPage), cleanupEx, "cleanup broken error report zip");
            }
        }
    }
}
