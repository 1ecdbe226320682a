/*
 * Keeps a one-file record of the latest startup or shutdown stage, so the next launch can tell
 * where a run that never exited cleanly stopped. It also counts UI-thread stall windows, meaning
 * time spent waiting on the marker lock or inside registered native calls, for an overlay to read.
 * Write and WriteClosing update the stage under a lock and rewrite the file. EnterCall and
 * ExitCall must be paired, and nest. Delete ends marking for good, and TryConsume on the next
 * start reads the file and removes it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.UI.Xaml;

namespace Visualizer.Helpers;

/// <summary>
/// 启动进度标记文件：逐步写入当前阶段，干净退出时删除；下次启动若仍存在，末个标记即上次运行停留的阶段。
/// 全程异常隔离，只服务于日志定位：失败时只记录诊断。
/// </summary>
public static class StartupMarker
{
    /// <summary>
    /// Recomputed on every access from the runtime folder; the file holds one timestamp line and
    /// one stage line.
    /// </summary>
    private static string MarkerFile => Path.Combine(PathHelper.UserRuntimeFolder, "startup.marker");
    private static readonly object writeLock = new();
    private const string ClosingStage = "Closing";
    private static bool isClosing;
    // Delete 之后不再写入标记。
    private static bool isEnded;

    /// <summary>
    /// Volatile so overlay or watchdog threads see the newest stage without taking the lock.
    /// </summary>
    private static volatile string? currentStage;

    /// <summary>当前登记的执行阶段，可由其他线程读取。</summary>
    public static string? CurrentStage => currentStage;

    // 当前阶段的登记时刻。
    private static DateTime stageAt;
    // 当前进行中的最外层原生调用名。
    private static volatile string? currentHook;
    /// <summary>
    /// Start time of the outermost native call; the marker file uses it in place of stageAt while a
    /// call is running.
    /// </summary>
    private static DateTime hookSince;
    private static int hookDepth;
    // UI 线程在写标记时的等待深度。
    private static int lockWaitDepth;
    /// <summary>
    /// Goes up once each time the UI thread moves from idle into a stall, so a reader can tell a
    /// long single stall from several short ones.
    /// </summary>
    private static long waitGeneration;

    /// <summary>当前阶段与进行中的原生调用的组合。</summary>
    public static string? CurrentMarker => Compose(currentStage, currentHook);

    /// <summary>UI 线程当前是否处于停顿窗口。</summary>
    public static bool IsUiThreadWaiting => hookDepth > 0 || lockWaitDepth > 0;

    /// <summary>UI 线程连续停顿窗口的代次。</summary>
    public static long UiWaitGeneration => waitGeneration;

    /// <summary>UI 线程的停顿窗口结束。</summary>
    public static event Action? UiWaitEnded;

    /// <summary>
    /// 推进启动阶段。
    /// </summary>
    public static void Write(string stage)
    {
        Write(stage, enterClosing: false);
    }

    /// <summary>
    /// 记录关闭流程。
    /// </summary>
    public static void WriteClosing()
    {
        Write(ClosingStage, enterClosing: true);
    }

    private static void Write(string stage, bool enterClosing)
    {
        // Only UI-thread writes count as stalls. Background writes still take the lock but leave
        // the counters alone.
        bool onUiThread = Environment.CurrentManagedThreadId == App.UiThreadId;
        if (onUiThread)
        {
            // Called before lockWaitDepth is raised, so the generation moves only when both depths
            // were zero. For example, going from idle to a Write moves it from 5 to 6, and an
            // EnterCall nested inside does not move it.
            EnterWait();
            lockWaitDepth++;
        }
        try
        {
            lock (writeLock)
            {
                // After Delete nothing is written again, so a late writer cannot bring back a file
                // for a run that ended cleanly.
                if (isEnded) return;
                // The first WriteClosing sets the flag. After that, only "Closing" writes pass,
                // and each one just refreshes its timestamp.
                if (enterClosing && !isClosing)
                {
                    isClosing = true;
                }
                else if (isClosing && stage != ClosingStage)
                {
                    // 进入关闭后不再推进普通阶段，保留关闭阶段。
                    return;
                }
                currentStage = stage;
                stageAt = DateTime.UtcNow;
                WriteMarker();
            }
        }
        catch (Exception e)
        {
            AppDiagnostics.Report(nameof(StartupMarker), e, "Write " + stage);
        }
        finally
        {
            if (onUiThread)
            {
                // In finally so the depth comes back down even after the early returns inside the
                // lock. The event fires only when no native call is open either.
                if (--lockWaitDepth == 0) NotifyWaitEndedIfIdle();
            }
        }
    }

    /// <summary>登记一段原生调用；重入时只有最外层记录名称与开始时间。</summary>
    public static void EnterCall(string name)
    {
        EnterWait();
        // Nested calls only raise the depth, so the marker names the outermost call and its start
        // time. The file shows the hook only at the next WriteMarker.
        if (++hookDepth != 1) return;
        hookSince = DateTime.UtcNow;
        currentHook = name;
    }

    private static void EnterWait()
    {
        if (hookDepth == 0 && lockWaitDepth == 0)
        {
            waitGeneration++;
        }
    }

    /// <summary>该调用出栈，末层退出时清空。</summary>
    public static void ExitCall()
    {
        // Calling this more often than EnterCall drives the depth below zero, and
        // IsUiThreadWaiting then reads as not waiting.
        if (--hookDepth != 0) return;
        currentHook = null;
        NotifyWaitEndedIfIdle();
    }

    private static void NotifyWaitEndedIfIdle()
    {
        if (hookDepth != 0 || lockWaitDepth != 0)
        {
            return;
        }
        // Raised on whichever thread closed the last open window.
        UiWaitEnded?.Invoke();
    }

    /// <summary>
    /// 读取上次运行写下的阶段并删除之；不存在即上次干净收尾。
    /// </summary>
    public static bool TryConsume(out string? stage, out DateTime at)
    {
        stage = null;
        at = default;
        try
        {
            string path = MarkerFile;
            if (!File.Exists(path)) return false;
            // 先读后删：首行为时间戳，次行为阶段。
            string[] lines = File.ReadAllLines(path);
            // Deleted before parsing, so a malformed file is reported only once rather than again
            // on every launch.
            File.Delete(path);
            // If the first line is missing or won't parse, TryParse leaves at as default.
            DateTime.TryParse(lines.ElementAtOrDefault(0),
                CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out at);
            // A missing or blank second line gives "Unknown". Otherwise the stage comes back as
            // written, which may be "stage|call".
            stage = string.IsNullOrWhiteSpace(lines.ElementAtOrDefault(1)) ? "Unknown" : lines[1];
            return true;
        }
        catch (Exception e)
        {
            AppDiagnostics.Report(nameof(StartupMarker), e, "TryConsume");
            return false;
        }
    }

    /// <summary>干净退出前显式删除阶段，防御应用生命周期里迟到的定时器或原生回调把已结束的运行改记为带阶段的异常结束。</summary>
    public static void Delete()
    {
        try
        {
            lock (writeLock)
            {
                isEnded = true;
                // File.Delete does not throw when the file is missing, so calling this again is
                // harmless.
                File.Delete(MarkerFile);
            }
        }
        catch (Exception e)
        {
            AppDiagnostics.Report(nameof(StartupMarker), e, "Delete");
        }
    }

    private static void WriteMarker()
    {
        string? detail = currentHook;
        // While a native call is open, the time shown is when that call began rather than when the
        // stage was set.
        DateTime t = detail is null ? stageAt : hookSince;
        // Round-trip "o" format, so TryConsume can parse it back with RoundtripKind. The second
        // line looks like "Load" or "Load|Open".
        File.WriteAllText(MarkerFile, $"{t:o}{Environment.NewLine}{Compose(currentStage, detail)}");
    }

    /// <summary>
    /// With no hook, this returns the stage as it is, null included, despite the null-forgiving
    /// operator.
    /// </summary>
    private static string Compose(string? stage, string? hook) =>
        hook is null ? stage! : $"{stage}|{hook}";
}
