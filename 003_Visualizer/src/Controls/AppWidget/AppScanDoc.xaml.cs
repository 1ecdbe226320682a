/*
 * Crops a document from a camera snapshot and either saves it as JPEG pages, buffers the pages for
 * one PDF, or runs OCR on it and gathers the text for a .txt file. Everything runs through
 * DocScan. In manual mode it captures once. Otherwise it repeats a countdown-then-capture cycle
 * until IsAutoCapturing is cleared or a newer run begins. PDF mode keeps bitmaps in pdfPageCache
 * and writes the PDF when the mode is switched off. OCR mode gets an engine and a text composer
 * from a dialog and writes the collected text when switched off. The host supplies anchors,
 * snapshots and animation callbacks through delegate properties, and the mode setters refuse some
 * changes while other modes are active.
 */
using BelreLix.Core.ToolKit;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using OpenCvSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Visualizer.Helpers;
using Visualizer.Languages;
using Visualizer.Model;
using Visualizer.OCR;
using Visualizer.Resources;

namespace Visualizer.Controls.AppWidget
{
    public sealed partial class AppScanDoc : AppWidgetBase
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Pages captured in PDF mode wait here until the mode is switched off. Ownership of the
        /// bitmaps passes to this list and then to the page list handed to OutputPdfAsync.
        /// </summary>
        private readonly List<Bitmap> pdfPageCache = new List<Bitmap>();
        /// <summary>
        /// Holds the recognized text across OCR captures. It is non-null only between a confirmed
        /// OCR dialog and the mode being switched off, and DoOcrAsync uses a null value to detect
        /// that the mode was closed.
        /// </summary>
        private OcrTextComposer ocrComposer;
        private OcrEngine ocrEngine;
        private OcrTextDirection ocrDirection;
        private bool isAutoCapturing;
        private bool isPdfMode;
        private bool isOcrMode;
        private bool isOcrRunning;
        private string ocrDisplayText = string.Empty;
        private RelayCommand docScanCommand;
        private ObservableCollection<DocRatioModel> supportedDocRatios;
        private DocRatioModel selectedDocRatio;
        private ObservableCollection<DocScanAutoModeModel> supportedDocAutoMode;
        private DocScanAutoModeModel selectedDocAutoMode;
        /// <summary>
        /// In manual mode this is the name the user picked. In auto mode it seeds the names
        /// produced by GetSnapFileInfo, and it is set again each time an auto run starts outside
        /// PDF and OCR mode.
        /// </summary>
        private FileInfo firstInfo;
        private DirectoryInfo folder;
        /// <summary>
        /// Sequence number used for AskAlways file names in auto mode. It is reset to 1 at the
        /// start of each auto run.
        /// </summary>
        private int fileSn = 1;
        /// <summary>
        /// Generation counter for auto runs. Each run captures its own value and stops once the
        /// field moves on.
        /// </summary>
        private int autoCaptureRun;

        public AppScanDoc()
        {
            InitializeComponent();

            // 初始化命令
            DocScanCommand = new RelayCommand(DocScan);

            // 初始化自動模式
            SupportedDocAutoMode =
            [
                new DocScanAutoModeModel(AutoMode.None),
                new DocScanAutoModeModel(AutoMode.CountDown3),
                new DocScanAutoModeModel(AutoMode.CountDown5),
                new DocScanAutoModeModel(AutoMode.CountDown10),
                new DocScanAutoModeModel(AutoMode.CountDown15)
            ];
            // Assigning through the property runs its setter, so construction also posts the
            // manual-mode hint and hides the auto-mode flyout.
            SelectedDocAutoMode = SupportedDocAutoMode[0];

            // 初始化输出比例
            SupportedDocRatios =
            [
                new DocRatioModel(DocRatioType.Auto),
                new DocRatioModel(DocRatioType.B5),
                new DocRatioModel(DocRatioType.A5),
                new DocRatioModel(DocRatioType.A4),
                new DocRatioModel(DocRatioType.UsLetter),
                new DocRatioModel(DocRatioType.UsBusinessCard),
                new DocRatioModel(DocRatioType.OneToOne),
                new DocRatioModel(DocRatioType.ThreeToTwo),
                new DocRatioModel(DocRatioType.FourToThree),
                new DocRatioModel(DocRatioType.PageLeftToRight),
                new DocRatioModel(DocRatioType.PageRightToLeft),
            ];
            // Setting the first entry (Auto) also goes through the setter, which posts the ratio
            // hint and hides the ratio flyout.
            SelectedDocRatio = SupportedDocRatios[0];
        }

        /// <summary>
        /// The numeric values are countdown lengths in seconds. DocScan casts them to int for the
        /// counter target and the wait, so None (0) is the only non-timed entry.
        /// </summary>
        public enum AutoMode
        {
            None = 0,
            CountDown3 = 3,
            CountDown5 = 5,
            CountDown10 = 10,
            CountDown15 = 15,
        }

        /// <summary>
        /// The declaration order matters: code elsewhere tests `&lt; PageLeftToRight` to tell
        /// single-page types from the two page-split types. Any new single-page type must be
        /// declared before PageLeftToRight.
        /// </summary>
        public enum DocRatioType
        {
            Auto, B5, A5, A4, UsLetter, UsBusinessCard, OneToOne, ThreeToTwo, FourToThree,
            PageLeftToRight,  // 外文版方向：單頁分割，左半上傳後放右
            PageRightToLeft,  // 中文版方向：單頁分割，左半上傳後放左
        }

        /// <summary>
        /// Feeds GetEnableMask. While it is false in manual mode, the main button is drawn at half
        /// opacity.
        /// </summary>
        public bool IsDocScanned
        {
            get => (bool)GetValue(IsDocScannedProperty);
            set => SetValue(IsDocScannedProperty, value);
        }
        public static readonly DependencyProperty IsDocScannedProperty =
            DependencyProperty.Register(nameof(IsDocScanned), typeof(bool), typeof(AppScanDoc), new PropertyMetadata(false));
        public bool IsAnchorMoveable
        {
            get => (bool)GetValue(IsAnchorMoveableProperty);
            set => SetValue(IsAnchorMoveableProperty, value);
        }
        public static readonly DependencyProperty IsAnchorMoveableProperty =
            DependencyProperty.Register(nameof(IsAnchorMoveable), typeof(bool), typeof(AppScanDoc), new PropertyMetadata(false));
        /// <summary>
        /// Receives the time the current countdown ends. DateTime.MinValue is sent to clear the
        /// counter when auto capture stops.
        /// </summary>
        public RelayCommand<DateTime> CounterCommand
        {
            get => (RelayCommand<DateTime>)GetValue(CounterCommandProperty);
            set => SetValue(CounterCommandProperty, value);
        }

        public static readonly DependencyProperty CounterCommandProperty =
            DependencyProperty.Register(nameof(CounterCommand), typeof(RelayCommand<DateTime>), typeof(AppScanDoc), new PropertyMetadata(null));

        // 取得掃描文件的定位，上層指派
        public Func<System.Drawing.Point[]> GetDocScanAnchors { get; set; }

        // 觸發閃光效果，上層指派
        public Action TriggerFlashAction { get; set; }

        // 觸發OCR 飛出動畫，上層指派
        public Action TriggerOcrFlyAction { get; set; }

        // 觸發拍照飛出動畫，上層指派
        public Action TriggerCaptureFlyAction { get; set; }

        /// <summary>
        /// Every change shows or hides the changer arrow, because auto capture counts as an active
        /// mode in RefreshChangerStatus.
        /// </summary>
        public bool IsAutoCapturing
        {
            get => isAutoCapturing;
            set
            {
                if (!SetField(ref isAutoCapturing, value)) return;
                RefreshChangerStatus();
            }
        }

        /// <summary>
        /// Changes in either direction are ignored while auto capture or OCR mode is on. This is
        /// why callers must clear IsAutoCapturing before switching PDF mode off.
        /// </summary>
        public bool IsPdfMode
        {
            get => isPdfMode;
            set
            {
                if (isAutoCapturing || isOcrMode) return;
                if (!SetField(ref isPdfMode, value)) return;
                RefreshChangerStatus();

                // On is the start of a new page set. Off with cached pages sends them out to be
                // written as a PDF.
                if (value)
                {
                    // 開啟 PDF 模式：清空舊的暫存頁面
                    pdfPageCache.Clear();
                }
                else
                {
                    // 關閉 PDF 模式：若有暫存頁面則輸出 PDF
                    if (pdfPageCache.Count == 0) return;

                    // The PDF is written through the UI queue because it first asks for a file
                    // name. The pages are handed over and the cache is cleared at once, so a new
                    // page set started while this one is still being written stays apart.
                    var pages = pdfPageCache.ToList();
                    // Clearing here, before the queued write runs, means the cache is empty again
                    // as soon as the setter returns.
                    pdfPageCache.Clear();
                    UiDispatcherQueue.SafeEnqueue(async () =>
                    {
                        try
                        {
                            var fileName = await OutputPdfAsync(pages);
                            if (fileName != null) AutoHideMessage = new AppWidgetMessageModel(fileName);
                        }
                        catch (Exception e)
                        {
                            logger.Error(e.Message);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Only switching on is blocked by auto capture or PDF mode. Switching off is always
        /// accepted, so ForceStop and the dialog cancel path can always close it.
        /// </summary>
        public bool IsOcrMode
        {
            get => isOcrMode;
            set
            {
                if (value)
                {
                    if (isAutoCapturing || isPdfMode) return;
                }

                if (!SetField(ref isOcrMode, value)) return;
                RefreshChangerStatus();

                // The dialog runs on the UI queue, so the flag is already true before an engine
                // exists. DoOcrAsync returns early until ocrEngine and ocrComposer are set.
                if (value)
                {
                    // 開啟 OCR 模式：詢問使用者選擇辨識語系與輸出方向，建立引擎與文字組裝器
                    UiDispatcherQueue.SafeEnqueue(async () =>
                    {
                        var dlg = new Controls.Dialog.OcrLanguageDialog
                        {
                            XamlRoot = Content.XamlRoot
                        };
                        await dlg.ShowAsync();
                        // A null Engine means the dialog was dismissed. Resetting the flag runs
                        // the off branch with a null composer, so nothing is exported.
                        if (dlg.Engine == null)
                        {
                            IsOcrMode = false;
                            return;
                        }

                        ocrEngine = dlg.Engine;
                        ocrDirection = dlg.SelectedDirection;
                        ocrComposer = new OcrTextComposer(
                            dlg.SelectedLanguage.JoinsWithSpace,
                            dlg.SelectedLanguage.IsRightToLeft,
                            dlg.SelectedDirection);

                        OcrDisplayText = string.Empty;
                    });
                }
                else
                {
                    // 關閉 OCR 模式：釋放資源，若有識別資料則輸出 txt
                    ocrEngine = null;
                    // The composer is taken and the field nulled before the export is queued. An
                    // OCR pass still awaiting its result then finds null and drops its lines
                    // instead of adding them to text that is already being written.
                    var composer = ocrComposer;
                    ocrComposer = null;
                    OcrDisplayText = string.Empty;

                    if (composer == null || composer.Length == 0) return;

                    UiDispatcherQueue.SafeEnqueue(async () =>
                    {
                        try
                        {
                            var fileName = await OutputOcrTextAsync(composer.Text);
                            if (fileName != null) AutoHideMessage = new AppWidgetMessageModel(fileName);
                        }
                        catch (Exception e)
                        {
                            logger.Error(e.Message);
                        }
                    });
                }
            }
        }

        public bool IsOcrRunning
        {
            get => isOcrRunning;
            set => SetField(ref isOcrRunning, value);
        }

        public string OcrDisplayText
        {
            get => ocrDisplayText;
            set => SetField(ref ocrDisplayText, value);
        }

        public RelayCommand DocScanCommand
        {
            get => docScanCommand;
            set => SetField(ref docScanCommand, value);
        }

        public ObservableCollection<DocRatioModel> SupportedDocRatios
        {
            get => supportedDocRatios;
            set => SetField(ref supportedDocRatios, value);
        }

        /// <summary>
        /// A null value is stored without a hint. DoDocScanAsync and DoOcrAsync read the field
        /// without checking it.
        /// </summary>
        public DocRatioModel SelectedDocRatio
        {
            get => selectedDocRatio;
            set
            {
                if (SetField(ref selectedDocRatio, value))
                {
                    if (selectedDocRatio != null)
                    {
                        AutoHideMessage = new AppWidgetMessageModel(GetDocRatioTypeHintText(Locale, selectedDocRatio));
                        DocRatioFlyout.Hide();
                    }
                }
            }
        }
        public ObservableCollection<DocScanAutoModeModel> SupportedDocAutoMode
        {
            get => supportedDocAutoMode;
            set => SetField(ref supportedDocAutoMode, value);
        }
        /// <summary>
        /// Choosing None while an auto run is in progress clears the counter and the flag. The
        /// running loop sees the flag within one 50 ms wait step and returns.
        /// </summary>
        public DocScanAutoModeModel SelectedDocAutoMode
        {
            get => selectedDocAutoMode;
            set
            {
                if (!SetField(ref selectedDocAutoMode, value)) return;
                if (selectedDocAutoMode == null) return;

                AutoHideMessage = new AppWidgetMessageModel(GetDocAutoModeHintText(Locale, selectedDocAutoMode));
                DocAutoModeFlyout.Hide();

                if (selectedDocAutoMode.EnumValue == AutoMode.None && IsAutoCapturing)
                {
                    CounterCommand?.Execute(DateTime.MinValue);
                    IsAutoCapturing = false;
                }
            }
        }

        /// <summary>
        /// The changer arrow is shown only when none of the three modes is on.
        /// </summary>
        private void RefreshChangerStatus()
            => ChangerArrow.Visibility = IsAutoCapturing || IsPdfMode || IsOcrMode
                ? Visibility.Collapsed
                : Visibility.Visible;

        /// <summary>
        /// Sets the main button opacity. Any timed auto mode gives 1.0, so a running loop can
        /// always be stopped. In manual mode the button is 1 only when a document is detected, and
        /// in OCR mode also no recognition is running. For example, manual with OCR on, a document
        /// detected and OCR running gives 0.5.
        /// </summary>
        public static double GetEnableMask(bool isDocScanned, DocScanAutoModeModel autoModeModel, bool isOcrMode, bool isOcrRunning) => autoModeModel.EnumValue == AutoMode.None
            ? isOcrMode
                ? (isDocScanned && !isOcrRunning
                    ? 1
                    : 0.5)
                : (isDocScanned
                    ? 1
                    : 0.5)
            : 1.0;

        /// <summary>
        /// Picks the output file for one auto-mode page. Manual mode returns the chosen name
        /// unchanged. With AskAlways, the name gets a five-digit sequence: with firstInfo
        /// "scan.jpg" and fileSn 1 it returns "scan_00001.jpg" and leaves fileSn at 2. Otherwise it
        /// returns the current firstInfo and generates a fresh .jpg name in the same folder for the
        /// next call.
        /// </summary>
        private FileInfo GetSnapFileInfo()
        {
            if (SelectedDocAutoMode.EnumValue == AutoMode.None)
            {
                return firstInfo;
            }
            else if (Config.FileNameStyle == FileNameStyle.AskAlways)
            {
                var tmp = folder.FullName;
                var realFileName = Path.GetFileNameWithoutExtension(firstInfo.Name);
                return new FileInfo(Path.Combine(tmp, $"{realFileName}_{fileSn++:00000}{firstInfo.Extension}"));
            }
            else
            {
                var fileName = FileNameHelper.GetFileName();
                var tmp = firstInfo;
                firstInfo = new FileInfo(Path.Combine(folder.FullName, fileName + ".jpg"));
                return tmp;
            }
        }
        /// <summary>
        /// Handles the main button. Manual mode captures once. A press during an auto run stops it.
        /// Any other press starts a new auto run that repeats countdown and capture until stopped.
        /// </summary>
        private async void DocScan()
        {
            // If the changer is showing, its command runs first, before any capture.
            if (ChangerArrow.AppChangerVisibility == Visibility.Visible) ChangerArrow.InvokeAppWidgetChanger.Execute(null);

            if (SelectedDocAutoMode.EnumValue == AutoMode.None)
            {
                if (IsOcrMode)
                    await DoOcrAsync();
                else
                    await DoDocScanAsync();
                return;
            }

            // Stopping an auto run: the flag is cleared before PDF mode is switched off because
            // the IsPdfMode setter ignores changes while auto capture is on. Switching PDF mode
            // off then writes the buffered pages.
            if (IsAutoCapturing)
            {
                IsAutoCapturing = false;

                CounterCommand?.Execute(DateTime.MinValue);
                if (IsPdfMode) IsPdfMode = false;
                return;
            }

            // Only plain JPEG runs need a base name. PDF and OCR modes write their file when the
            // mode ends, so they skip the prompt.
            if (!IsPdfMode && !IsOcrMode)
            {
                firstInfo = await HostMainControl.RequireFileNameViaConfigAsync(".jpg");
                folder = firstInfo?.Directory;
                // A null folder means the name prompt was cancelled, and no run starts.
                if (folder == null) return;
                fileSn = 1;
            }

            IsAutoCapturing = true;
            // A run that was stopped ends even when a new run has set the flag again meanwhile.
            var run = ++autoCaptureRun;
            while (IsAutoCapturing && run == autoCaptureRun)
            {
                CounterCommand?.Execute(DateTime.Now.AddSeconds((int)SelectedDocAutoMode.EnumValue));

                // The countdown is split into 50 ms steps so a stop takes effect quickly. For
                // CountDown5, waitMs is 5000, which gives 100 steps. The last step is shortened by
                // Math.Min if waitMs is not a multiple of 50.
                var waitMs = (int)SelectedDocAutoMode.EnumValue * 1000;
                var interval = 50;
                var elapsed = 0;
                while (elapsed < waitMs && IsAutoCapturing && run == autoCaptureRun)
                {
                    var waitTime = Math.Min(interval, waitMs - elapsed);
                    await Task.Delay(waitTime);
                    elapsed += waitTime;
                    if (!IsAutoCapturing || run != autoCaptureRun)
                    {
                        return;
                    }
                }

                if (IsOcrMode)
                    await DoOcrAsync();
                else
                    await DoDocScanAsync();

                // This pause after each capture is added to the next countdown, so the capture
                // period is the countdown plus the pause plus the capture time.
                await Task.Delay(500);
            }
        }

        /// <summary>
        /// Locking the bitmap as Format32bppArgb gives the usual GDI+ byte order B, G, R, A, which
        /// matches a CV_8UC4 BGRA Mat. The Mat first only wraps the locked memory, so it is cloned
        /// before UnlockBits runs; without the clone, the returned Mat would point at released
        /// pixels.
        /// </summary>
        private static Mat BitmapToBgraMat(Bitmap bitmap)
        {
            var rect = new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height);
            var bmpData = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                using var temp = Mat.FromPixelData(bitmap.Height, bitmap.Width, MatType.CV_8UC4, bmpData.Scan0, bmpData.Stride);
                return temp.Clone();
            }
            finally
            {
                bitmap.UnlockBits(bmpData);
            }
        }

        private static Bitmap MatToBitmap(Mat mat)
        {
            return CommonExtension.CreateBitmapFromRawBytes(mat.Data, mat.Width, mat.Height, mat.Channels());
        }

        // 將跨頁 Mat 左右對半切開，依閱讀方向排序
        private static List<Bitmap> MatToSplitBitmaps(Mat mat, bool isLeftFirst)
        {
            var leftRect = new Rect(0, 0, mat.Width / 2, mat.Height);
            var rightRect = new Rect(mat.Width / 2, 0, mat.Width / 2, mat.Height);

            using var leftTmp = new Mat(mat, leftRect);
            using var leftCloned = leftTmp.Clone();
            using var rightTmp = new Mat(mat, rightRect);
            using var rightCloned = rightTmp.Clone();

            return isLeftFirst
                ? [MatToBitmap(leftCloned), MatToBitmap(rightCloned)]
                : [MatToBitmap(rightCloned), MatToBitmap(leftCloned)];
        }

        /// <summary>
        /// Takes one capture: finds the anchors, snapshots, crops to the selected ratio and
        /// produces one page or two split pages. It then buffers them in PDF mode, saves them under
        /// a chosen name in manual mode, or saves them under generated names in auto mode. Errors
        /// are logged and shown as an error message instead of being thrown.
        /// </summary>
        private async Task DoDocScanAsync()
        {
            try
            {
                var anchors = GetDocScanAnchors.Invoke();
                // No document is detected. Manual mode returns silently. Auto mode warns, and the
                // loop keeps going on to the next countdown.
                if (anchors == null)
                {
                    if (SelectedDocAutoMode.EnumValue == AutoMode.None) return;
                    AutoHideMessage = new AppWidgetMessageModel(Locale.AppDocAutoModeWithNoDoc, AppWidgetMessageModel.MessageType.Warning);
                    return;
                }

                using var snap = Snapshoter?.TakeSnapshot();
                if (snap == null) return;

                using var src = BitmapToBgraMat(snap);
                var docRatio = GetDocSize(selectedDocRatio.DocRatioType);
                using var crop = DocumentHelper.GetCropArea(src, anchors, docRatio.Width, docRatio.Height);

                // The enum-order check sends PageLeftToRight and PageRightToLeft to the splitter.
                // A true argument means the left half becomes the first page.
                var pages = selectedDocRatio.DocRatioType < DocRatioType.PageLeftToRight
                    ? [MatToBitmap(crop)]
                    : MatToSplitBitmaps(crop, selectedDocRatio.DocRatioType == DocRatioType.PageLeftToRight);

                // Cached bitmaps are not disposed here because OutputPdfAsync encodes them later.
                // The message shows the running page count.
                if (IsPdfMode)
                {
                    // PDF 模式：只暫存頁面，不輸出檔案
                    pdfPageCache.AddRange(pages);

                    TriggerFlashAction?.Invoke();
                    TriggerCaptureFlyAction?.Invoke();
                    AutoHideMessage = new AppWidgetMessageModel($"{Locale.AppDocPages} {pdfPageCache.Count}");

                    return;
                }

                // The flash and fly-out animations play before the save prompt, so they confirm
                // the capture even if the prompt is then cancelled.
                if (SelectedDocAutoMode.EnumValue == AutoMode.None)
                {
                    if (pages.Count > 0)
                    {
                        TriggerFlashAction?.Invoke();
                        TriggerCaptureFlyAction?.Invoke();
                    }

                    var file = await HostMainControl.RequireFileNameViaConfigAsync(".jpg");
                    if (file == null) return;

                    foreach (var (page, i) in pages.Select((page, i) => (page, i)))
                    {
                        // The first page keeps the chosen name. Later pages get an index before
                        // the extension, so "doc.jpg" becomes "doc.jpg" and "doc_1.jpg".
                        var outFile = i > 0
                            ? new FileInfo($"{Path.ChangeExtension(file.FullName, null)}_{i}{file.Extension}")
                            : new FileInfo(file.FullName);
                        page.Save(outFile.FullName, ImageFormat.Jpeg);
                        page.Dispose();
                        AutoHideMessage = new AppWidgetMessageModel(outFile.FullName);
                    }

                    return;
                }

                if (pages.Count > 0)
                {
                    TriggerFlashAction?.Invoke();
                    TriggerCaptureFlyAction?.Invoke();
                }

                // 自動模式：每頁自動產生新檔名
                foreach (var (page, i) in pages.Select((page, i) => (page, i)))
                {
                    var file = GetSnapFileInfo();
                    page.Save(file.FullName, ImageFormat.Jpeg);
                    page.Dispose();
                    AutoHideMessage = new AppWidgetMessageModel(file.FullName);
                }
            }
            catch (Exception e)
            {
                logger.Error(e.Message);
                AutoHideMessage = new AppWidgetMessageModel(e.Message, AppWidgetMessageModel.MessageType.Error);
            }
        }

        /// <summary>
        /// Runs one OCR capture. It crops the same way as DoDocScanAsync, recognizes text on a
        /// thread-pool thread and adds the result to the composer. The visible text is refreshed
        /// only when something was added.
        /// </summary>
        private async Task DoOcrAsync()
        {
            // 辨識中或尚未建立引擎時略過
            if (IsOcrRunning || ocrEngine == null || ocrComposer == null) return;
            try
            {
                var anchors = GetDocScanAnchors.Invoke();
                if (anchors == null)
                {
                    if (SelectedDocAutoMode.EnumValue != AutoMode.None)
                    {
                        AutoHideMessage = new AppWidgetMessageModel(Locale.AppDocAutoModeWithNoDoc, AppWidgetMessageModel.MessageType.Warning);
                    }
                    return;
                }

                using var snap = Snapshoter?.TakeSnapshot();
                if (snap == null) return;

                using var src = BitmapToBgraMat(snap);
                var docRatio = GetDocSize(selectedDocRatio.DocRatioType);
                using var crop = DocumentHelper.GetCropArea(src, anchors, docRatio.Width, docRatio.Height);
                using var bgr = new Mat();
                // The crop is BGRA. It is reduced to three-channel BGR here, and only the BGR Mat
                // goes to the engine.
                Cv2.CvtColor(crop, bgr, ColorConversionCodes.BGRA2BGR);

                // Set only once the crop has succeeded. The finally block clears it on every path,
                // including early returns and exceptions.
                IsOcrRunning = true;

                TriggerFlashAction?.Invoke();

                // The ratio, engine and direction are copied into locals so the background work
                // uses the values from the start of this capture even if the fields change during
                // the await.
                var docRatioType = selectedDocRatio.DocRatioType;
                var engine = ocrEngine;
                var direction = ocrDirection;

                var pageResults = await Task.Run(() => RecognizePages(engine, bgr, docRatioType, direction));

                if (ocrComposer == null) return; // 非同步途中模式被關掉

                // Comparing lengths tells whether any text was added. An empty result leaves the
                // display unchanged and skips the fly-out animation.
                var before = ocrComposer.Length;
                foreach (var lines in pageResults)
                {
                    ocrComposer.Append(lines);
                }

                if (ocrComposer.Length > before)
                {
                    OcrDisplayText = ocrComposer.Text;
                    TriggerOcrFlyAction?.Invoke();
                }
            }
            catch (Exception e)
            {
                logger.Error(e.Message);
                AutoHideMessage = new AppWidgetMessageModel(e.Message, AppWidgetMessageModel.MessageType.Error);
            }
            finally
            {
                IsOcrRunning = false;
            }
        }

        /// <summary>
        /// Returns one line array per page that produced text, in reading order. Pages with no
        /// lines are left out, so the list can be empty. Single-page types make one call; split
        /// types cut the image into two Width / 2 halves, the same way MatToSplitBitmaps does.
        /// </summary>
        private static List<OcrLine[]> RecognizePages(OcrEngine engine, Mat bgr, DocRatioType docRatioType, OcrTextDirection direction)
        {
            if (docRatioType < DocRatioType.PageLeftToRight)
            {
                var lines = engine.Recognize(bgr, direction);
                return lines.Length == 0 ? [] : [lines];
            }

            var leftRect = new Rect(0, 0, bgr.Width / 2, bgr.Height);
            var rightRect = new Rect(bgr.Width / 2, 0, bgr.Width / 2, bgr.Height);

            // 由左到右朗讀順序:左半邊先讀
            var pages = docRatioType == DocRatioType.PageLeftToRight
                ? new[] { leftRect, rightRect }
                // 由右到左朗讀順序:右半邊先讀
                : new[] { rightRect, leftRect };

            var results = new List<OcrLine[]>();
            foreach (var pageRect in pages)
            {
                // The half is cloned into its own buffer before recognition instead of passing the
                // sub-Mat view.
                using var pageTmp = new Mat(bgr, pageRect);
                using var page = pageTmp.Clone();
                var lines = engine.Recognize(page, direction);
                if (lines.Length > 0)
                    results.Add(lines);
            }
            return results;
        }

        /// <summary>
        /// Returns the full path that was written, or null if the name prompt was cancelled. The
        /// text is written as UTF-8 without a byte-order mark.
        /// </summary>
        private async Task<string> OutputOcrTextAsync(string content)
        {
            var file = await HostMainControl.RequireFileNameViaConfigAsync(".txt");
            if (file == null) return null;

            await File.WriteAllTextAsync(file.FullName, content, new System.Text.UTF8Encoding(false));
            return file.FullName;
        }

        /// <summary>
        /// Returns null if the name prompt was cancelled. Otherwise it builds the PDF on a
        /// thread-pool thread and returns the path. Each page is sized to its bitmap with one point
        /// per pixel, so a 2480×3508 image gives a 2480×3508 pt page with the image filling it.
        /// </summary>
        private async Task<string> OutputPdfAsync(List<Bitmap> pages)
        {
            var file = await HostMainControl.RequireFileNameViaConfigAsync(".pdf");
            if (file == null) return null;

            await Task.Run(() =>
            {
                using var document = new PdfDocument();
                foreach (var image in pages)
                {
                    using var stream = new MemoryStream();
                    // Each bitmap is encoded to PNG in memory and rewound to position 0 so XImage
                    // can read it from the start.
                    image.Save(stream, ImageFormat.Png);
                    stream.Position = 0;
                    using var xImage = XImage.FromStream(stream);

                    var page = document.AddPage();
                    page.Width = XUnit.FromPoint(image.Width);
                    page.Height = XUnit.FromPoint(image.Height);
                    using var gfx = XGraphics.FromPdfPage(page);
                    gfx.DrawImage(xImage, 0, 0, page.Width.Point, page.Height.Point);
                }
                document.Save(file.FullName);
            });

            return file.FullName;
        }

        /// <summary>
        /// Gives the target width and height passed to DocumentHelper.GetCropArea. The paper sizes
        /// are the ISO and US dimensions in millimetres; for example, A4 is 210×297. Every pair
        /// puts the shorter side first, so ThreeToTwo is (2, 3). Auto and both page-split types
        /// fall through to (0, 0).
        /// </summary>
        private static (double Width, double Height) GetDocSize(DocRatioType docRatioType)
        {
            return docRatioType switch
            {
                DocRatioType.Auto => (0, 0),
                DocRatioType.B5 => (176, 250),
                DocRatioType.A5 => (148, 210),
                DocRatioType.A4 => (210, 297),
                DocRatioType.UsLetter => (215.9, 279.4),
                DocRatioType.UsBusinessCard => (51, 89),
                DocRatioType.OneToOne => (1, 1),
                DocRatioType.ThreeToTwo => (2, 3),
                DocRatioType.FourToThree => (3, 4),
                _ => (0, 0),
            };
        }

        /// <summary>
        /// Both page-split types share one format string and differ only in the direction text
        /// inserted into it. All other types show the ratio label followed by the model's display
        /// text.
        /// </summary>
        private static string GetDocRatioTypeHintText(Localization locale, DocRatioModel docRatioModel)
            => docRatioModel.DocRatioType switch
            {
                DocRatioType.Auto or DocRatioType.B5 or DocRatioType.A5 or DocRatioType.A4
                                  or DocRatioType.UsLetter or DocRatioType.UsBusinessCard
                                  or DocRatioType.OneToOne or DocRatioType.ThreeToTwo or DocRatioType.FourToThree
                    => $"{locale.AppDocRatio}:{docRatioModel.DisplayText}",
                DocRatioType.PageLeftToRight => string.Format(locale.AppDocRatioBook, locale.AppDocRatioBookL2R),
                DocRatioType.PageRightToLeft => string.Format(locale.AppDocRatioBook, locale.AppDocRatioBookR2L),
                _ => null
            };

        /// <summary>
        /// Timed modes show their seconds value. For CountDown10 this is the title, a colon, "10"
        /// and the seconds unit. An undeclared enum value throws.
        /// </summary>
        private static string GetDocAutoModeHintText(Localization locale, DocScanAutoModeModel autoModeModel)
            => autoModeModel.EnumValue switch
            {
                AutoMode.None => $"{locale.AppDocAutoModeTitle}:{locale.AppDocAutoModeManual}",
                AutoMode.CountDown3 or AutoMode.CountDown5 or AutoMode.CountDown10 or AutoMode.CountDown15
                    => $"{locale.AppDocAutoModeTitle}:{(int)autoModeModel.EnumValue}{locale.TimeUnitSeconds}",
                _ => throw new ArgumentOutOfRangeException()
            };

        public static SvgImageSource GetMainIcon(bool isAutoCapturing) => isAutoCapturing ? SvgScanDocStop : SvgScanDoc;
        public static SvgImageSource GetAutoModeIcon(DocScanAutoModeModel model) => model.EnumValue switch
        {
            AutoMode.None => SvgSubDocAutoScanOff,
            AutoMode.CountDown3 or AutoMode.CountDown5 or AutoMode.CountDown10 or AutoMode.CountDown15 => SvgSubDocAutoScanOn,
            _ => throw new ArgumentOutOfRangeException()
        };
        public static SvgImageSource GetAnchorMoveableIcon(bool isAnchorMoveable) => isAnchorMoveable ? SvgSubAnchorOn : SvgSubAnchorOff;
        /// <summary>
        /// The lock variants mark PDF mode as not switchable, matching the IsPdfMode setter, which
        /// ignores changes while auto capture or OCR mode is on.
        /// </summary>
        public static SvgImageSource GetPdfModeIcon(bool isPdfMode, bool isAutoCapturing, bool isOcrMode) => isPdfMode
            ? (isAutoCapturing || isOcrMode ? SvgSubPdfOnLock : SvgSubPdfOn)
            : (isAutoCapturing || isOcrMode ? SvgSubPdfOffLock : SvgSubPdfOff);
        public static SvgImageSource GetOcrModeIcon(bool isOcrMode) => isOcrMode ? SvgOcrOn : SvgOcrOff;
        // 連拍/PDF 模式開啟時，OCR 開關顯示為半透明（不可操作）
        public static double GetOcrToggleMask(bool isPdfMode, bool isAutoCapturing) => isPdfMode || isAutoCapturing ? 0.5 : 1;

        private static readonly SvgImageSource SvgScanDoc = new(new Uri(AssetsUri.ScanDoc));
        private static readonly SvgImageSource SvgScanDocStop = new(new Uri(AssetsUri.ScanDocStop));
        private static readonly SvgImageSource SvgSubAnchorOn = new(new Uri(AssetsUri.SubAnchorOn));
        private static readonly SvgImageSource SvgSubAnchorOff = new(new Uri(AssetsUri.SubAnchorOff));
        private static readonly SvgImageSource SvgSubPdfOn = new(new Uri(AssetsUri.SubPdfOn));
        private static readonly SvgImageSource SvgSubPdfOnLock = new(new Uri(AssetsUri.SubPdfOnLock));
        private static readonly SvgImageSource SvgSubPdfOff = new(new Uri(AssetsUri.SubPdfOff));
        private static readonly SvgImageSource SvgSubPdfOffLock = new(new Uri(AssetsUri.SubPdfOffLock));
        private static readonly SvgImageSource SvgOcrOn = new(new Uri(AssetsUri.OcrRun));
        private static readonly SvgImageSource SvgOcrOff = new(new Uri(AssetsUri.Ocr));
        private static readonly SvgImageSource SvgSubDocAutoScanOn = new(new Uri(AssetsUri.SubDocAutoScanOn));
        private static readonly SvgImageSource SvgSubDocAutoScanOff = new(new Uri(AssetsUri.SubDocAutoScanOff));

        public FrameworkElement MainFunctionButton => DocScanMainButton;

        /// <summary>
        /// Stops auto capture first, through the same command as the button, so that the later
        /// IsPdfMode change is not ignored. Switching PDF and OCR mode off here still writes any
        /// buffered pages or text.
        /// </summary>
        public override void ForceStop()
        {
            if (IsAutoCapturing) DocScanCommand?.Execute(null);
            if (IsAnchorMoveable) IsAnchorMoveable = false;
            if (IsPdfMode) IsPdfMode = false;
            if (IsOcrMode) IsOcrMode = false;
        }

        /// <summary>
        /// Clearing the composer and the page cache before ForceStop means the mode shutdowns find
        /// nothing and write no files. The loop then waits up to 5000 ms, in 50 ms steps, for a
        /// running OCR pass to finish.
        /// </summary>
        public override async Task ForceStopByExitAsync()
        {
            ocrComposer = null;
            pdfPageCache.Clear();
            ForceStop();

            for (var waitedMs = 0; IsOcrRunning && waitedMs < 5000; waitedMs += 50) await Task.Delay(50);
        }

        public override void InvokeMainFunction() => DocScanCommand?.Execute(null);
    }
}
