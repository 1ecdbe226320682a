/*
 * Bootstraps the WinUI application and owns its process-wide diagnostics. The constructor exits
 * early when another copy was launched moments before. Otherwise it routes library diagnostic
 * events into two NLog loggers and the telemetry tracer, starts Media Foundation, installs
 * unhandled-exception handlers and a guarded synchronization context, and creates a disabled
 * memory timer. OnLaunched builds the service container, which also reports crash records left by
 * the previous run, then shows either an error window or the main window. The main window's Closed
 * handler tears down streams and Media Foundation while writing exit markers, and ProcessExit
 * deletes those markers and flushes the logs. Static helpers resolve output file paths through
 * pickers and config.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

using BelreLix.Core;
using BelreLix.Core.Diagnostics;
using BelreLix.Core.Wmf;
using BelreLix.CaptureSession;
using BelreLix.CaptureSession.Diagnostics;
using BelreLix.ImageFlow;
using BelreLix.ImageFlow.Diagnostics;
using MediaFoundation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Xaml;
using Microsoft.Windows.Storage.Pickers;
using NLog;
using NLog.Extensions.Logging;
using Visualizer.Controls.Dialog;
using Visualizer.Helpers;
using Visualizer.Languages;
using Visualizer.Resources;
using Visualizer.Settings;
using WinAppTools.Helper;
using WinAppTools.MultiLanguage;
using WinUIEx;
using LogLevel = NLog.LogLevel;

namespace Visualizer;

public partial class App : Application
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Dedicated named logger that receives everything reported by the capture, image-flow and
    /// notification-center libraries, keeping it apart from the app's own log.
    /// </summary>
    private static readonly Logger BelreLixLogger = LogManager.GetLogger("belreLix");

    /// <summary>
    /// Set once in the constructor by CheckWmfValid; OnLaunched uses it to choose between the error
    /// window and the main window.
    /// </summary>
    private readonly bool isMfValid;
    /// <summary>
    /// Set when another instance was detected; OnLaunched checks it and returns at once, because
    /// the constructor stopped before wiring anything up.
    /// </summary>
    private readonly bool isForcedExit;
    /// <summary>
    /// Assigned only when the constructor runs to its end; it stays disabled until the main window
    /// has been shown.
    /// </summary>
    private readonly System.Timers.Timer memChecker;

    /// <summary>
    /// Starts at MinValue so the first forced LOH compaction is never throttled by the 120-second
    /// gap check.
    /// </summary>
    private DateTime lastLohGcTime = DateTime.MinValue;
    /// <summary>
    /// Null until ConfigureServicesAsync creates it, and reset to null if that setup fails; outside
    /// that method every use goes through ?. so telemetry can be absent.
    /// </summary>
    private static InsightTracer? Tracer { get; set; }
    public static DateTime AppStartTime { get; private set; }
    /// <summary>
    /// Captured in the constructor; the device-call handlers compare against it to record only
    /// calls made on the UI thread.
    /// </summary>
    public static int UiThreadId { get; private set; }
    /// <summary>
    /// Hidden and released on the first activation of the main window; it is never hidden on the
    /// Media Foundation error path.
    /// </summary>
    private SimpleSplashScreen? splashScreen;

    public App()
    {
        AppStartTime = DateTime.Now;
        // Rejects a launch that started within 1.5 seconds of an already running instance of the
        // same process name.
        if (CheckMultiInstance(TimeSpan.FromMilliseconds(1500)))
        {
            isForcedExit = true;
            // Returning here skips all handler wiring and the memChecker assignment, so nothing
            // else in this class should assume them after a forced exit.
            Exit();
            return;
        }

        // The -srmode argument, matched case-insensitively, sets the software-rendering
        // environment variable before InitializeComponent runs.
        if (Environment.GetCommandLineArgs().Any(a => a.Equals("-srmode", StringComparison.OrdinalIgnoreCase)))
        {
            Environment.SetEnvironmentVariable("Microsoft_WinUI_Xaml_ForceSoftwareRendering", "1");
        }

        // Set before the first log write so any NLog layout that reads logDir from the global
        // context resolves to the logger folder.
        NLog.GlobalDiagnosticsContext.Set("logDir", PathHelper.LoggerFolder);
        this.splashScreen = SimpleSplashScreen.ShowSplashScreenImage(AssetsUri.SplashScreen);

        // The same timestamped banner goes to both loggers so each run can be located in either
        // log file.
        var appStart = $"==================== {AppStartTime:yyyy-MM-dd HH:mm:ss zzz} ====================";
        Logger.Log(LogLevel.Info, appStart);
        BelreLixLogger.Log(LogLevel.Info, appStart);
        Logger.Log(LogLevel.Info, "Application Start");
        Logger.Log(LogLevel.Info, $"Architecture: Process={System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture}, OS={System.Runtime.InteropServices.RuntimeInformation.OSArchitecture}");

        // Notifications posted under the name "Logger" are flattened and written to the library
        // logger by LogToBelreLixLogger.
        BelreLix.Core.ToolKit.NotificationCenter.SharedCenter.RegisterObserver("Logger", LogToBelreLixLogger);
        CaptureSessionDiagnostics.ErrorOccurred += LogCaptureSessionError;
        CaptureSessionDiagnostics.MessageReported += LogCaptureSessionMessage;
        FlowDiagnostics.ErrorOccurred += LogImageFlowError;
        FlowDiagnostics.MessageReported += LogImageFlowMessage;
        FlowDiagnostics.DeviceLostReported += OnFlowDeviceLost;

        // Must be captured before the device-call handlers are subscribed, since they filter on
        // this id.
        UiThreadId = Environment.CurrentManagedThreadId;
        BelreLix.Core.Diagnostics.DeviceCallDiagnostics.CallStarted += OnDeviceCallStarted;
        BelreLix.Core.Diagnostics.DeviceCallDiagnostics.CallEnded += OnDeviceCallEnded;
        AppDiagnostics.ErrorOccurred += LogAppError;

        // Tracer is still null here, so a Media Foundation start failure only reaches the local
        // log.
        isMfValid = CheckWmfValid();
        this.InitializeComponent();
        Logger.Log(LogLevel.Info, "Application InitializeComponent Done");
        Application.Current.RequestedTheme = ApplicationTheme.Dark;

        AppDomain.CurrentDomain.ProcessExit += CurrentDomain_ProcessExit;
        AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
        UnhandledException += AppOnUnhandledException;
        System.Threading.Tasks.TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedTaskException;

        // Replaces the current thread's synchronization context with a GuardedUiContext built on
        // this thread's dispatcher queue, so awaits resuming on the UI thread post through it.
        System.Threading.SynchronizationContext.SetSynchronizationContext(
            new GuardedUiContext(Microsoft.UI.Dispatching.DispatcherQueue.GetForCurrentThread()));

        // Preparing the probe lets the exception handlers below attach a resource snapshot via
        // Capture.
        ResourceUsageProbe.Prepare();
        Logger.Log(LogLevel.Info, $"ResourceUsageProbe Prepared => {ResourceUsageProbe.IsPrepared}");

        // Installs native fault capture into the runtime folder; ConfigureServicesAsync consumes
        // its records on the next launch and ProcessExit discards pending ones after a normal
        // exit.
        Logger.Log(LogLevel.Info,
            $"NativeFaultProbe Installed => {NativeFaultProbe.Install(PathHelper.UserRuntimeFolder)}");

        Logger.Log(LogLevel.Info, "Application Ctor End");
        // Checks large-object-heap health every 30 seconds once enabled; System.Timers.Timer
        // raises Elapsed on a thread-pool thread.
        memChecker = new System.Timers.Timer()
        {
            Interval = 30 * 1000, // 30 sec
            Enabled = false,
        };
        memChecker.Elapsed += MemChecker_Elapsed;
    }

    private void CurrentDomain_ProcessExit(object? sender, EventArgs e)
    {
        // Every failure during exit cleanup is swallowed so the process can finish exiting.
        try
        {
            // When Cancel reports false, the handler waits 15 seconds and returns without the
            // cleanup below, so the exit and startup markers and any pending native fault record
            // stay on disk for the next launch to read.
            if (!CloseTimeoutGuard.Cancel())
            {
                Thread.Sleep(15000);
                return;
            }
            // On the normal path the markers are deleted so the next launch finds no trace of an
            // abnormal shutdown; logs are flushed and shut down before the tracer's final flush,
            // which blocks until it completes.
            UiStallWatchdog.Stop();
            ExitMarker.Delete();
            NativeFaultProbe.DiscardPending(PathHelper.UserRuntimeFolder);
            StartupMarker.Delete();
            memChecker.Enabled = false;
            memChecker.Dispose();
            LogManager.Flush();
            LogManager.Shutdown();
            Tracer?.TrackExitApp();
            Tracer?.FlushAsync().Wait();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// async void override: any exception escaping the try block would go to the app-level handler,
    /// so everything is caught here and ends the app.
    /// </summary>
    protected override async void OnLaunched(LaunchActivatedEventArgs args)
    {
        if (isForcedExit) return;

        Logger.Log(LogLevel.Info, "Application Event => OnLaunched");
        Logger.Log(LogLevel.Info, $"Server GC Enabled => {System.Runtime.GCSettings.IsServerGC}");
        Logger.Log(LogLevel.Info, $"GC Mode => {System.Runtime.GCSettings.LatencyMode}");
        Logger.Log(LogLevel.Info, $"GC LOH Mode => {System.Runtime.GCSettings.LargeObjectHeapCompactionMode}");

        try
        {
            // ??= builds the container only once even if OnLaunched runs again.
            this.ServiceProvider ??= await ConfigureServicesAsync();
            Logger.Log(LogLevel.Info, $"Method done => {nameof(ConfigureServicesAsync)}");
            // Receives the tracer as it stands after setup, which may be null.
            UiStallWatchdog.Start(Tracer);
            // Requires the container built just above; it throws if localization or config is
            // missing, which the catch turns into an exit.
            InitLanguage();
            Logger.Log(LogLevel.Info, $"Method done => {nameof(InitLanguage)}");
            WorkAroundForAcrylicBrush();
            // The error report runs on the thread pool; its Wait blocks only that pool thread, not
            // the UI thread.
            _ = Task.Run(() => ProjectHelper.InvokeProjectErrorReport(ServiceProvider).Wait());
            // Media Foundation failed to start: the culture comes from the thread's current
            // culture rather than config, and closing the error window exits the app.
            if (!isMfValid)
            {
                var locale = (Localization?)ServiceProvider.GetService(typeof(Localization));
                locale?.SetCulture(locale.GetValidCulture(Thread.CurrentThread.CurrentCulture));
                var errorWindow = new WmfErrorWindow(ServiceProvider);
                WinAppTools.Window.WindowHelper.CenterWindowToScreen(errorWindow);
                errorWindow.Closed += (_, _) => Exit();
                errorWindow.Show();
            }
            else
            {
                var mainWindow = new MainWindow();
                mainWindow.Activated += (_, _) =>
                {
                    splashScreen?.Hide();
                    splashScreen = null;
                };
                mainWindow.Activate();
                Logger.Log(LogLevel.Info, "MainWindow Activated");
                // Shutdown runs in this order: stream observers, camera monitor, then Media
                // Foundation. Each ExitMarker.Write records the last step reached, which the next
                // launch reads back as the previous exit phase.
                mainWindow.Closed += (_, _) =>
                {
                    try
                    {
                        // closing breadcrumbs for next-launch diagnosis
                        ExitMarker.Write("MainClosedBegin");
                        StreamProxy.SharedProxy.UnRegisterAllCameraStreamObserver();
                        Logger.Info("UnRegisterAllStreamObserver for every camera");
                        ExitMarker.Write("StreamUnregistered");
                        CamerasManager.SharedManager.StopMonitor();
                        Logger.Info("Stop CameraManager Monitor");
                        ExitMarker.Write("MonitorStopped");
                        HResult hr = WmfLibHelper.StopMF();
                        Logger.Info($"Stop WMF hr = {hr}");
                        ExitMarker.Write("MfShutdown");
                        // Blocks the UI thread for 500 ms after Media Foundation stops.
                        Task.Delay(500).Wait(); // give a grace period for those CPU intensive operations
                        Logger.Info("Main Window Closed");
                        ExitMarker.Write("MainClosedEnd");
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                        Tracer?.TrackException(ex);
                    }
                };
                // The memory timer is enabled only on the main-window path.
                this.memChecker.Enabled = true;
            }
        }
        catch (Exception ex)
        {
            Tracer?.TrackException(ex);
            Logger.Log(LogLevel.Fatal, ex);
            this.Exit();
        }
    }

    /// <summary>
    /// Starts Media Foundation and reports success. A non-S_OK result is turned into an exception
    /// so both failure kinds share the catch block and return false.
    /// </summary>
    private static bool CheckWmfValid()
    {
        try
        {
            HResult hResult = WmfLibHelper.StartMF();
            if (hResult != HResult.S_OK)
                throw new Exception($"WMF Exception ErrorCode={hResult}");
            Logger.Log(LogLevel.Info, "WMF Check Succeed");
            return true;
        }
        catch (Exception ex)
        {
            Logger.Log(LogLevel.Fatal, ex);

            Tracer?.TrackException(ex);
            return false;
        }
    }

    private void WorkAroundForAcrylicBrush()
    {
        // Keeps an existing AppControlBrush resource and only fills the gap when it is missing.
        if (this.Resources.Keys.Contains("AppControlBrush"))
        {
            return;
        }
        // Substitutes a black brush with alpha 192 of 255, about 75% opaque, and reports the
        // substitution as a tracked exception.
        this.Resources["AppControlBrush"] = new Microsoft.UI.Xaml.Media.SolidColorBrush(Windows.UI.Color.FromArgb(192, 0, 0, 0));
        Tracer?.TrackException(new Exception("Missing AppControlBrush and apply a fake brush"));
    }

    private void MemChecker_Elapsed(object? sender, ElapsedEventArgs e)
    {
        // An all-zero tuple is treated as a failed measurement and skipped.
        var (loh, frag, rate) = SystemHelper.GetMemoryLohHealth();
        if (loh == 0 && frag == 0 && rate == 0) return; // error
        Logger.Info($"LOH={loh:0.0}MB, Frag={frag:0.0}MB, Rate={rate:0.0}%");
        // Compaction needs both conditions: LOH 620 MB at 25% passes, 620 MB at 15% or 400 MB at
        // 30% does not. A pass within 120 seconds of the last compaction is skipped.
        if (loh > 500 && rate >= 20)
        {
            var timespan = DateTime.Now.Subtract(lastLohGcTime);
            if (timespan.TotalSeconds < 120) return; // prevent collecting too offen
            Logger.Warn("Force LOH GC !!");
            Tracer?.TrackLoh(loh, frag, rate, true);
            // CompactOnce applies only to the next blocking full collection, after which the
            // runtime resets the mode; the forced, blocking, compacting gen-2 collect triggers it
            // immediately.
            System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
            GC.Collect(2, GCCollectionMode.Forced, blocking: true, compacting: true);
            lastLohGcTime = DateTime.Now;
        }
    }

    /// <summary>
    /// Null until OnLaunched builds the container; GetAppLocale and InitLanguage throw before then.
    /// </summary>
    public IServiceProvider? ServiceProvider { get; private set; }

    /// <summary>
    /// Registers pre-built singletons for config, localization, sound, file naming and auto-update,
    /// then tries to create the telemetry tracer. The awaited completed task does not yield, so the
    /// work runs synchronously up to the tracer creation.
    /// </summary>
    private static async Task<IServiceProvider> ConfigureServicesAsync()
    {
        await Task.CompletedTask;

        var allServices = new Microsoft.Extensions.DependencyInjection.ServiceCollection();
        allServices.AddLogging(builder => builder.ClearProviders().AddNLog());

        // Setting 
        var config = CommonConfig.LoadFromFile(PathHelper.UserConfigFile);
        allServices.AddSingleton<ICommonConfig>(config);
        Logger.Log(LogLevel.Info, $"Config Device ID : {config.DeviceId}");

        // Localization 
        var locale = LocalizationHelperBase.CreateInstance<Localization>(string.Empty);
        allServices.AddSingleton(locale);
        Logger.Log(LogLevel.Info, "Localization Loaded");

        // SoundPlayer
        SoundEffectPlayer soundPlayer = new(config);
        allServices.AddSingleton(soundPlayer);
        Logger.Log(LogLevel.Info, "SoundEffectPlayer Loaded");

        // FileName
        allServices.AddSingleton(new FileNameHelper());
        Logger.Log(LogLevel.Info, "FileNameHelper Loaded");

        // AutoUpdate
        var autoUpdateHelper = new AutoUpdateHelper(PathHelper.UserLocalDataFolder, config);
        allServices.AddSingleton(autoUpdateHelper);
        Logger.Log(LogLevel.Info, "AutoUpdateHelper Loaded");

        // Application Insights 
        try
        {
            // WaitAsync gives up after 5 seconds by throwing into the catch below; the background
            // construction is abandoned, not stopped.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(5)); // timeout
            var ver = ProjectHelper.GetVersion();
            string verStr = $"{ver.Major}.{ver.Minor}.{ver.Build}.{ver.Revision}";
            Tracer = await Task.Run(() => new InsightTracer(config.DeviceId.ToString(), verStr), cts.Token)
                            .WaitAsync(cts.Token); // azure is crazy slow sometime
            // The comparison is made before LastLaunchedVersion is overwritten with the current
            // version string.
            var isVerChanged = config.LastLaunchedVersion != verStr;
            config.LastLaunchedVersion = verStr; // update
            // Each marker left by the previous run is consumed here, and their values travel with
            // the start event to the tracer.
            ExitMarker.TryConsume(out string prevExitName, out string prevElapsedMs);
            StartupMarker.TryConsume(out string startupStage, out DateTime startupTime);
            var hasNativeFault = NativeFaultProbe.TryConsume(PathHelper.UserRuntimeFolder);
            Tracer.TrackStartApp(PackageHelper.IsPackaged, HardwareHelper.GetCpuModel(),
                HardwareHelper.GetTotalPhysicalMemory(), HardwareHelper.GetDiskDrives().Select(
                    d => d.ToString()).ToList(), isVerChanged,
                prevExitName, prevElapsedMs,
                NativeFaultProbe.LastFaultText, NativeFaultProbe.LastFaultState, NativeFaultProbe.LastFaultLog,
                startupStage, startupTime);

            // A native fault from the previous run sends its dump together with fault pointers and
            // context; FaultSource tells a pending record apart from a legacy one.
            if (hasNativeFault)
            {
                var props = new Dictionary<string, string>
                {
                    ["FaultSource"] = NativeFaultProbe.LastFaultWasPending ? "Pending" : "Legacy",
                    ["PrevExitPhase"] = prevExitName ?? "None",
                    ["PrevStartupStage"] = startupStage ?? "None",
                };
                CrashDumpReporter.Start(
                    Path.Combine(PathHelper.UserRuntimeFolder, "nativefault.dmp"),
                    NativeFaultProbe.LastDumpWrite, null, NativeFaultProbe.LastFaultPointers,
                    Tracer.TrackCrashDumpAnalysis, props);
            }

            // A close-timeout record from the previous run sends its dump with the UI thread id
            // recorded at that time, so analysis can focus on that thread.
            if (CloseTimeoutGuard.TryConsume(PathHelper.UserRuntimeFolder))
            {
                var props = new Dictionary<string, string>
                {
                    ["FaultSource"] = "CloseTimeout",
                    ["ClosePhase"] = CloseTimeoutGuard.LastPhase,
                    ["PrevExitPhase"] = prevExitName ?? "None",
                    ["PrevStartupStage"] = startupStage ?? "None",
                };
                CrashDumpReporter.Start(
                    Path.Combine(PathHelper.UserRuntimeFolder, "closetimeout.dmp"),
                    CloseTimeoutGuard.LastDumpWrite, CloseTimeoutGuard.LastUiThreadId, null,
                    Tracer.TrackCrashDumpAnalysis, props);
            }

            Logger.Log(LogLevel.Info, "Azure Tracer Ready, Session ID : " + Tracer.SessionId);
        }
        catch (Exception ex)
        {
            // Any failure, including one after the tracer was created, disables telemetry for the
            // whole session; the other services are already registered and unaffected.
            Tracer = null;
            Logger.Log(LogLevel.Error, ex);
        }
        // save it 
        if (Tracer != null) allServices.AddSingleton(Tracer);

        return allServices.BuildServiceProvider();
    }

    private void InitLanguage()
    {
        // Throws when the container is missing or lacks either service; OnLaunched's catch then
        // ends the app.
        if (this.ServiceProvider?.GetService(typeof(Localization)) is not Localization locale)
            throw new InvalidOperationException("Empty Localization");
        if (this.ServiceProvider.GetService(typeof(ICommonConfig)) is not ICommonConfig config)
            throw new InvalidOperationException("Empty Config");

        // On a first configuration the culture is taken from the thread culture, mapped to a
        // supported one by GetValidCulture; SetCulture runs only when the culture actually
        // differs.
        if (config.IsFirstConfig) config.Culture = locale.GetValidCulture(Thread.CurrentThread.CurrentCulture);
        if (locale.CurrentCulture != config.Culture) locale.SetCulture(config.Culture);
    }

    public Localization GetAppLocale()
    {
        if (this.ServiceProvider?.GetService(typeof(Localization)) is not Localization locale)
            throw new InvalidOperationException("Empty Localization");
        return locale;
    }

    /// <summary>
    /// Writes under the "Application Error" source, naming the app by its package display name when
    /// packaged, otherwise by the AppDomain friendly name.
    /// </summary>
    private static void WriteErrorToSysEventLog(Exception e, string version)
    {
        using var eventLog = new System.Diagnostics.EventLog();
        eventLog.Source = "Application Error";
        var appName = PackageHelper.IsPackaged ? Windows.ApplicationModel.Package.Current.DisplayName : AppDomain.CurrentDomain.FriendlyName;
        eventLog.WriteEntry($"{appName}: Unhandled exception.[v{version}]\n{e}", System.Diagnostics.EventLogEntryType.Error);
    }

    /// <summary>
    /// Logs a Fatal event with the exception attached to the event itself rather than formatted
    /// into the message.
    /// </summary>
    private static void WriteErrorToLocaleLog(Exception e)
    {
        var logEvent = LogEventInfo.Create(LogLevel.Fatal, Logger.Name, message: "UnHandled Exception");
        logEvent.Exception = e;
        Logger.Log(logEvent);
    }

    /// <summary>
    /// Writes to the Windows event log only when the runtime reports the exception as terminating.
    /// </summary>
    private void CurrentDomainOnUnhandledException(object sender, System.UnhandledExceptionEventArgs e)
    {
        var snap = ResourceUsageProbe.Capture();
        var ex = (Exception)e.ExceptionObject;
        WriteErrorToLocaleLog(ex);
        Tracer?.TrackException(ex, e.IsTerminating, snap);

        if (e.IsTerminating)
            WriteErrorToSysEventLog(ex, ProjectHelper.GetVersion().ToString());
    }

    private static void AppOnUnhandledException(object sender, Microsoft.UI.Xaml.UnhandledExceptionEventArgs e)
    {
        var snap = ResourceUsageProbe.Capture();
        WriteErrorToLocaleLog(e.Exception);
        Tracer?.TrackException(e.Exception, false, snap);

        // Marking the XAML exception handled keeps the application running after it is logged and
        // tracked.
        e.Handled = true;
    }

    private void TaskSchedulerUnobservedTaskException(object? sender, UnobservedTaskExceptionEventArgs e)
    {
        var snap = ResourceUsageProbe.Capture();
        WriteErrorToLocaleLog(e.Exception);
        Tracer?.TrackException(e.Exception, false, snap);

        // Marking it observed stops the unobserved task exception from escalating.
        e.SetObserved(); // make sure no crash
    }

    /// <summary>
    /// Same logging and tracking as the handlers above, for code that catches an exception itself.
    /// </summary>
    internal static void ReportUiCallbackException(Exception ex)
    {
        var snap = ResourceUsageProbe.Capture();
        WriteErrorToLocaleLog(ex);
        Tracer?.TrackException(ex, false, snap);
    }

    /// <summary>
    /// Writes the hashtable's values ordered by key and joined with newlines, so keys b=2 and a=1
    /// produce "1" then "2". Any other payload type is ignored, and a null key or value throws into
    /// the catch.
    /// </summary>
    private static void LogToBelreLixLogger(string notificationName, object? sender, object? userInfo)
    {
        try
        {
            if (userInfo is not Hashtable hashtable) return;
            var sortedList = new SortedList<string, string>();
            foreach (var key in hashtable.Keys)
                sortedList[key.ToString()!] = hashtable[key]!.ToString()!;
            var msg = string.Join(Environment.NewLine, sortedList.Values.ToArray());
            BelreLixLogger.Log(LogLevel.Info, msg);
        }
        catch (Exception ex)
        {
            BelreLixLogger.Log(LogLevel.Fatal, ex);
        }
    }

    private static void LogCaptureSessionError(CaptureSessionError error)
    {
        BelreLixLogger.Log(LogLevel.Error, error.ToString());
        TrackTypedBelreLixError(error.Source, error.Context, error.Exception);
    }

    /// <summary>
    /// Only four exception types are tracked, each with its own properties; any other exception, or
    /// none, returns after the plain log line. HResults are formatted as eight hex digits, so 5
    /// becomes 0x00000005.
    /// </summary>
    private static void TrackTypedBelreLixError(string? source, string context, Exception? exception)
    {
        Dictionary<string, string>? props = exception switch
        {
            SwapChainCreationException sw => new()
            {
                ["Instance"] = sw.Instance, ["Attempt"] = sw.Attempt.ToString(),
                ["MaxAttempts"] = sw.MaxAttempts.ToString(), ["IsFinal"] = sw.IsFinal.ToString(),
                ["HResult"] = $"0x{sw.HResult:X8}", ["Context"] = context ?? string.Empty,
            },
            SuppressedFailuresException sf => new()
            {
                ["ThreadName"] = sf.ThreadName ?? string.Empty, ["Count"] = sf.Count.ToString(),
                ["LastExceptionType"] = sf.LastExceptionType?.FullName ?? string.Empty,
                ["LastHResult"] = $"0x{sf.LastHResult:X8}",
                ["Source"] = source ?? string.Empty, ["Context"] = context ?? string.Empty,
            },
            HardwareDecoderDeviceRemovedException dr => new()
            {
                ["DeviceName"] = dr.DeviceName, ["Stage"] = dr.Stage,
                ["HResult"] = $"0x{dr.HResult:X8}", ["Context"] = context ?? string.Empty,
            },
            PresentLockWaitException pl => new()
            {
                ["Instance"] = pl.Instance, ["Operation"] = pl.Operation,
                ["WaitedMs"] = pl.WaitedMs.ToString(), ["PresentStep"] = pl.PresentStep,
                ["Context"] = context ?? string.Empty,
            },
            _ => null,
        };
        if (props == null) return;
        Tracer?.TrackException(exception!, false, null, props);
    }

    private static void LogCaptureSessionMessage(CaptureSessionMessage message)
    {
        BelreLixLogger.Log(LogLevel.Info, message.ToString());
    }

    private static void LogImageFlowMessage(FlowMessage message)
    {
        BelreLixLogger.Log(LogLevel.Info, message.ToString());
    }

    private static void LogImageFlowError(FlowError error)
    {
        BelreLixLogger.Log(LogLevel.Error, error.ToString());
        TrackTypedBelreLixError(error.Source, error.Context, error.Exception);
    }

    private static void OnFlowDeviceLost(DeviceLossReport report)
    {
        BelreLixLogger.Log(LogLevel.Info, report.ToString());
        Tracer?.TrackGpuDeviceLost(report);
    }

    private static void LogAppError(AppError error)
    {
        Logger.Log(LogLevel.Error, error.ToString());
    }

    private static void OnDeviceCallStarted(string name)
    {
        // Calls from other threads are ignored, so StartupMarker records only device calls that
        // run on the UI thread.
        if (Environment.CurrentManagedThreadId != UiThreadId) return;
        StartupMarker.EnterCall(name);
    }

    private static void OnDeviceCallEnded(string name)
    {
        if (Environment.CurrentManagedThreadId != UiThreadId) return;
        StartupMarker.ExitCall();
    }

    /// <summary>
    /// Opens a single-folder picker for the given window, starting at the desktop; returns null
    /// when the user cancels.
    /// </summary>
    public static async Task<PickFolderResult?> InvokeFolderPickerAsync(nint windowHandle)
    {
        var id = Microsoft.UI.Win32Interop.GetWindowIdFromWindow(windowHandle);
        var picker = new FolderPicker(id)
        {
            SuggestedStartLocation = PickerLocationId.Desktop,
        };

        return await picker.PickSingleFolderAsync();
    }

    /// <summary>
    /// Each dictionary entry becomes one file-type choice: the key is its label and the list holds
    /// its extensions. The picker must be bound to the window handle before it is shown from a
    /// desktop app.
    /// </summary>
    public static async Task<Windows.Storage.StorageFile?> InvokeFileSaverAsync(nint windowHandle, 
        IDictionary<string, List<string>> fileTypes, string? suggestedFileName = null)
    {
        var picker = new Windows.Storage.Pickers.FileSavePicker();

        fileTypes.ToList().ForEach(kv => {
            picker.FileTypeChoices.Add(kv.Key, kv.Value);
        });
        picker.SuggestedStartLocation = Windows.Storage.Pickers.PickerLocationId.Desktop;
        if (!string.IsNullOrEmpty(suggestedFileName))
        {
            picker.SuggestedFileName = suggestedFileName;
        }
        WinRT.Interop.InitializeWithWindow.Initialize(picker, windowHandle);
        return await picker.PickSaveFileAsync();
    }

    /// <summary>
    /// Resolves an output path in one of three ways: a save dialog, a folder picked each time, or
    /// the configured folder. A null result means the user cancelled. The generated name is
    /// concatenated directly with extension, so ".mp4" yields the generated name plus ".mp4".
    /// </summary>
    public static async Task<FileInfo?> RequireFileNameViaConfigAsync(nint windowHandle, ICommonConfig config, string extension)
    {
        if (string.IsNullOrWhiteSpace(extension)) throw new ArgumentNullException(nameof(extension));
        if (config.FileNameStyle == FileNameStyle.AskAlways)
        {
            var file = await InvokeFileSaverAsync(windowHandle, new Dictionary<string, List<string>>() {
                { "", [extension] }
            });
            if (file is null) return null;
            var fi = new FileInfo(file.Path);
            // The file the save picker returned is deleted, so only its path is handed back and
            // the caller creates the real file.
            await file.DeleteAsync(); // it was just a placeholder and has nothing
            return fi;
        }
        if (config.IsAlwaysAskOutputFolder)
        {
            var fold = await InvokeFolderPickerAsync(windowHandle);
            if (fold is null) return null;
            return new FileInfo(Path.Combine(fold.Path, Visualizer.Helpers.FileNameHelper.GetFileName() + extension));
        }
        else
        {
            // A missing configured folder is replaced by a picked one and stored back into config.
            if (!Directory.Exists(config.UserCustomOutputFolder))
            {
                var fold = await InvokeFolderPickerAsync(windowHandle);
                if (fold is null) return null;
                config.UserCustomOutputFolder = fold.Path;
            }
            return new FileInfo(Path.Combine(config.UserCustomOutputFolder, Visualizer.Helpers.FileNameHelper.GetFileName() + extension));
        }
    }

    private static bool CheckMultiInstance(TimeSpan minStartupPeriod)
    {
        // The random 50 to 300 ms sleep staggers launches that start together before the process
        // list is read.
        Thread.Sleep(new Random().Next(50, 300));
        var myProc = System.Diagnostics.Process.GetCurrentProcess();
        var procs = System.Diagnostics.Process.GetProcessesByName(myProc.ProcessName).Where(p => p.Id != myProc.Id).ToArray();
        foreach (var someProc in procs)
        {
            try
            {
                var myStartTime = myProc.StartTime;
                var someStartTime = someProc.StartTime;

                // With identical start times the higher process id exits, so exactly one of the
                // pair survives.
                if (someStartTime == myStartTime && myStartTime > DateTime.MinValue && myStartTime < DateTime.MaxValue)
                {
                    return myProc.Id > someProc.Id;
                }

                // Only an older instance within the window causes an exit: 10:00:00.000 versus
                // 10:00:01.200 gives 1200 ms < 1500 ms, so this process exits; a 2000 ms gap lets
                // it run.
                if (someStartTime < myStartTime)
                {
                    var startGap = myStartTime.Subtract(someStartTime);
                    if (startGap.TotalMilliseconds < minStartupPeriod.TotalMilliseconds)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure reading a process start time ends the check and lets this instance
                // start.
                return false;
            }
        }

        return false;
    }
}
