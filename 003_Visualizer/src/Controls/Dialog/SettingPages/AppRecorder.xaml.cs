/*
 * Backs a recording settings page, offering audio device and video quality lists for binding and
 * mapping between list items and the stored config values. While the page is shown, a background
 * loop polls audio devices every two seconds and applies the changes on the UI dispatcher queue.
 * Navigating away cancels that loop through the shared token source.
 */
#pragma warning disable IDE0130

using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.UI.Xaml.Navigation;
using Visualizer.Model;
using VideoQuality = BelreLix.ImageFlow.WMF.FileRecorder.VideoQuality;

namespace Visualizer.Controls.Dialog.SettingPages;

public sealed partial class RecordPage : BaseSettingPage
{
    /// <summary>
    /// Token source of the current polling loop, kept so OnNavigatedFrom can cancel it.
    /// </summary>
    private CancellationTokenSource? naviCts;

    public ObservableCollection<AudioDeviceModel> AudioDeviceList
    {
        get;
        set => SetField(ref field, value);
    } = AudioDeviceModel.GetAudioDeviceBinding();

    /// <summary>
    /// Matches on display text, the same value SetAudioDeviceModel stores; returns null when the
    /// configured name is not listed.
    /// </summary>
    public AudioDeviceModel? GetAudioDeviceModel(string deviceName)
    {
        return AudioDeviceList.FirstOrDefault(a => a.DisplayText == deviceName);
    }

    /// <summary>
    /// Takes object so a raw selection can be passed; anything that is not an AudioDeviceModel,
    /// null included, is ignored.
    /// </summary>
    public void SetAudioDeviceModel(object model)
    {
        if (model is AudioDeviceModel model2)
        {
            Config.RecordAudioDeviceName = model2.DisplayText;
        }
    }

    public ObservableCollection<VideoQualityModel> QualityList
    {
        get;
        set => SetField(ref field, value);
    } = VideoQualityModel.GetVideoQualityBinding();

    public VideoQualityModel? GetQualityModel(VideoQuality quality)
    {
        return QualityList.FirstOrDefault(q => q.Quality == quality);
    }

    public void SetQualityModel(object model)
    {
        if (model is VideoQualityModel model2)
        {
            Config.RecordVideoQuality = model2.Quality;
        }
    }

    public RecordPage()
    {
        this.InitializeComponent();
    }

    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        // Captured locally so each loop checks its own token even if naviCts is replaced by a
        // later navigation.
        var cts = new CancellationTokenSource();
        naviCts = cts;
        _ = Task.Run(() =>
        {
            while (!cts.IsCancellationRequested)
            {
                Thread.Sleep(2000);
                if (cts.IsCancellationRequested)
                {
                    return;
                }

                var audios = AudioDeviceModel.GetAudioDeviceBinding();
                // Diff by symbolic link: list {A,B} and fresh {B,C} give leave {A} and arrive {C}.
                var leaveDevice = AudioDeviceList.Where(device => audios.All(a => a.AudioSymbolicLink != device.AudioSymbolicLink)).ToList();
                var arriveDevice = audios.Where(audio => AudioDeviceList.All(d => d.AudioSymbolicLink != audio.AudioSymbolicLink)).ToList();

                if (cts.IsCancellationRequested)
                {
                    return;
                }

                // The bound collection is changed only on the UI queue, with cancellation checked
                // again there.
                WinAppTools.Window.WindowHelper.InvokeAsync<object?>(UiDispatcherQueue, () =>
                {
                    if (cts.IsCancellationRequested)
                    {
                        return null;
                    }

                    leaveDevice.ForEach(leave => AudioDeviceList.Remove(leave));
                    arriveDevice.ForEach(arrive => AudioDeviceList.Add(arrive));
                    // If the configured device vanished, fall back to the first one; an empty list
                    // leaves the config unchanged.
                    if (AudioDeviceList.Count > 0 && AudioDeviceList.All(d => d.DisplayText != Config.RecordAudioDeviceName))
                    {
                        Config.RecordAudioDeviceName = AudioDeviceList.First().DisplayText;
                    }

                    return null;
                });
            }
        }, cts.Token);
    }

    protected override void OnNavigatedFrom(NavigationEventArgs e)
    {
        base.OnNavigatedFrom(e);
        naviCts?.Cancel();
    }
}
