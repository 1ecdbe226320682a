/*
 * Takes screen snapshots, either at once or on a timer set by the configured delay, and can repeat
 * them. Calling TakeSnapshot toggles a timed run: while one is active, the call only clears
 * IsSnapshotting. The background wait loop checks that flag every 50 ms. A run counter ends a
 * stopped run even if a newer run has set the flag again. IsDelayMode follows the delay setting
 * through a config change handler, and GetMainIcon picks the icon from both flags.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Visualizer.Helpers;
using Visualizer.Model;
using Visualizer.Resources;
using WinAppTools.Extensions;
using Windows.Graphics;
using CommunityToolkit.Mvvm.Input;
using Visualizer.Controls.Dialog.SettingPages;
using System.Collections.ObjectModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media.Imaging;

namespace Visualizer.Controls.AppWidget;
public sealed partial class AppSnapshoter : AppWidgetBase
{
	/// <summary>
	/// Receives the time of the next timed shot for display, and DateTime.MinValue when a timed run
	/// ends.
	/// </summary>
	public static readonly DependencyProperty CounterCommandProperty = DependencyProperty.Register(nameof(CounterCommand), typeof(RelayCommand<DateTime>), typeof(AppSnapshoter), new PropertyMetadata(null));
	public RelayCommand<DateTime> CounterCommand { get => (RelayCommand<DateTime>)GetValue(CounterCommandProperty); set => SetValue(CounterCommandProperty, value); }

	private static readonly SvgImageSource SvgSnapshot = new(new Uri(AssetsUri.Snapshot));
	private static readonly SvgImageSource SvgSnapshotStop = new(new Uri(AssetsUri.SnapshotStop));
	private static readonly SvgImageSource SvgSnapshotTimer = new(new Uri(AssetsUri.SnapshotTimer));

	public AppSnapshoter()
	{
		this.InitializeComponent();
		SnapshotCommand = new RelayCommand(TakeSnapshot);
		// Any positive delay turns on delay mode; zero or less means an immediate single snapshot.
		IsDelayMode = Config.SnapshotDelaySecond > 0;
		Config.OnConfigChanged += (prop) =>
		{
			if (prop == nameof(Config.SnapshotDelaySecond))
			{
				IsDelayMode = Config.SnapshotDelaySecond > 0;
			}
		};
	}

	private bool isSnapshotting;
	public bool IsSnapshotting { get => isSnapshotting; set => SetField(ref isSnapshotting, value); }

	/// <summary>
	/// Incremented when each timed run starts; a run keeps its own value and stops once the counter
	/// has moved on.
	/// </summary>
	private int snapshotRun;

	private bool isDelayMode;
	public bool IsDelayMode { get => isDelayMode; set => SetField(ref isDelayMode, value); }

	public ObservableCollection<int> SnapshotDelaySecondList => SnapshotPage.DelaySecondOptions;

	public override void ForceStop()
	{
		// Only a timed run can be active here, and calling TakeSnapshot during one just clears the
		// flag.
		if (IsSnapshotting)
		{
			TakeSnapshot();
		}
	}

	public override void InvokeMainFunction()
	{
		SnapshotCommand?.Execute(null);
	}

	private async void TakeSnapshot()
	{
		// 若小箭頭目前折起，先自動展開
		if (ChangerArrow.AppChangerVisibility == Visibility.Visible)
		{
			ChangerArrow.InvokeAppWidgetChanger.Execute(null);
		}

		// 定時錄影中途點擊錄影鈕則停止截圖
		if (IsSnapshotting)
		{
			IsSnapshotting = false;
			return;
		}

		var periodSecond = Config.SnapshotDelaySecond;
		var isAutoRepeat = Config.IsSnapshotAutoRepeated;

		if (IsDelayMode)
		{
			SettingFlyout.Hide();

			// 先設定第一次的截圖目標（會考慮檔名模式），並把父輸出資料夾存起來給後續批次使用
			FileInfo? firstInfo = await HostMainControl.RequireFileNameViaConfigAsync(".jpg");
			var firstFolder = firstInfo?.Directory;
			// A cancelled choice or a path with no folder returns before the flag is set, so no
			// run starts.
			if (firstFolder is null)
			{
				return;
			}

			var fileSn = 1;

			// Without repeat, every shot reuses the first target. With a non-asking name style, it
			// returns the pending target and prepares the next one from a freshly generated name
			// in the same folder. With AskAlways, it appends a five-digit serial to the first
			// name, e.g. shot.jpg gives shot_00001.jpg, then shot_00002.jpg.
			Func<FileInfo?> getNextOutput = () =>
			{
				if (!isAutoRepeat)
				{
					return firstInfo;
				}
				else if (Config.FileNameStyle != FileNameStyle.AskAlways)
				{
					var tempName = string.Empty;
					// The name is generated through the UI context because this lambda runs on the
					// background task.
					UiSyncContext.Invoke(() => tempName = FileNameHelper.GetFileName());

					var pending = firstInfo;
					firstInfo = new FileInfo(Path.Combine(firstFolder.FullName, $"{tempName}.jpg"));

					return pending;
				}
				else
				{
					var dir = firstFolder.FullName;
					var fileName = Path.GetFileNameWithoutExtension(firstInfo.Name);
					return new FileInfo(Path.Combine(dir, $"{fileName}_{fileSn++:00000}{firstInfo.Extension}"));
				}
			};

			IsSnapshotting = true;
			// A run that was stopped ends even when a new run has set the flag again meanwhile.
			var run = ++snapshotRun;

			// 後台批次截圖：以 Task.Run 與 UI 執行緒區隔
			await Task.Run(() =>
			{
				do
				{
					// 先計算本次下一個回合的時間
					var nextTime = DateTime.Now.AddSeconds(periodSecond);

					if (DateTime.Now > nextTime)
					{
						throw new Exception("Invalid auto snapshot time");
					}

					// 通知外層 UI「下一次在幾點」
					UiDispatcherQueue.SafeEnqueue(() => CounterCommand?.Execute(nextTime));

					// 在 Task.Run 上靜靜等，這會讓 UI 執行緒繼續跑（不會被停住）
					while (DateTime.Now < nextTime)
					{
						// 每 50 毫秒微睡一下，同時觀察截圖中止訊號
						SpinWait.SpinUntil(() => false, TimeSpan.FromMilliseconds(50));

						if (!IsSnapshotting || run != snapshotRun)
						{
							return;
						}
					}

					// 時間到 → 準備拍快照
					var outputFilePath = TakeSnapshotAsync(HostMainControl, snapshoter, getNextOutput()).Result;

					// 回到 UI 現場顯示成功訊息
					UiDispatcherQueue.SafeEnqueue(() => AutoHideMessage = new AppWidgetMessageModel(outputFilePath));
				}
				while (isAutoRepeat && IsSnapshotting && run == snapshotRun);
			});

			// Reached after the loop ends either way, so the counter is reset with
			// DateTime.MinValue, unless a newer run has started and owns the flag and counter.
			if (run != snapshotRun) return;
			IsSnapshotting = false;

			// 通知外層：回復預設的顯示
			CounterCommand?.Execute(DateTime.MinValue);
		}
		// 一般截圖：立即拍
		else
		{
			var filePath = await TakeSnapshotAsync(HostMainControl, snapshoter, null);

			// A null or empty path shows no message.
			if (!string.IsNullOrEmpty(filePath))
			{
				AutoHideMessage = new AppWidgetMessageModel(filePath);
			}
		}
	}

	public static SvgImageSource GetMainIcon(bool isSnapshotting, bool isDelayMode)
	{
		// While a run is active, the stop icon takes precedence over the delay-mode icon.
		if (isSnapshotting) return SvgSnapshotStop;
		if (!isDelayMode) return SvgSnapshot;
		return SvgSnapshotTimer;
	}
}
