namespace BelreLix.ImageFlow.Helper;

/// <summary>Rolling FPS estimator: <see cref="Tick"/> once per event; reads ~1s after the first tick. <see cref="Reset"/> is the pause-recovery path (a stale FPS must read as 0 until the next fresh window).</summary>
public class FpsCounter {
    private int tickCount;
    private readonly Timer resetTimer; // periodic sweep: resets once ticking has stopped for over a second
    private DateTime prevFpsTime = DateTime.MinValue;
    private DateTime lastTickTime = DateTime.MinValue;

    public FpsCounter() {
        // The timer runs on a thread-pool thread, and its first callback fires right away.
        resetTimer = new Timer(_ => {
            // Measured from the last tick, so a window still being counted is not reset. While
            // lastTickTime is MinValue the gap is huge, so an idle counter keeps resetting every
            // second.
            if (DateTime.Now.Subtract(lastTickTime).TotalMilliseconds > 1000) {
                Reset();
            }
        }, null, 0, 1000);
    }

    public double Fps { get; private set; }

    /// <summary>Call once per event; returns the current FPS estimate (1 until the first ~1s window completes).</summary>
    public double Tick() {
        lastTickTime = DateTime.Now;
        if (prevFpsTime == DateTime.MinValue) {
            prevFpsTime = DateTime.Now;
            tickCount = 1;
            Fps = 1;
            return Fps;
        }
        // After a window closes the count restarts at 0, and this tick is the first of the new
        // window.
        tickCount++;
        double duration = DateTime.Now.Subtract(prevFpsTime).TotalSeconds;
        if (duration < 1) {
            return Fps;
        }
        prevFpsTime = DateTime.Now;
        // This is the rate over the window just ended. Example: 31 ticks in 1.03 s → about 30.1.
        Fps = tickCount / duration;
        tickCount = 0;
        return Fps;
    }

    public void Reset() {
        tickCount = 0;
        Fps = 0;
        prevFpsTime = DateTime.MinValue;
    }

}

/// <summary>Cumulative-duration tracking across suspend/resume cycles (an interval without an end time means suspended).</summary>
internal class SuspendTicker {
    private readonly object opLock = new object();
    private readonly List<TimePair> timeCache = new List<TimePair>();
    private TimeSpan durationCache = TimeSpan.Zero;

    public void AddStartTime(DateTime time) {
        lock (opLock) {
            // Each start needs the previous interval to be closed, so two starts in a row throw.
            if (timeCache.Any()) {
                TimePair last = timeCache.Last();
                if (!IsValid(last.eTime)) {
                    throw new InvalidOperationException("前一個時間段沒有結束");
                }
            }
            timeCache.Add(new TimePair {
                sTime = time
            });
        }
    }

    public void AddEndTime(DateTime time) {
        lock (opLock) {
            // An end with no interval recorded is ignored, but the total is still recomputed, to
            // zero.
            if (timeCache.Any()) {
                TimePair last = timeCache.Last();
                if (IsValid(last.eTime)) {
                    throw new InvalidOperationException("最後一個時間段已經結束");
                }
                if (time < last.sTime) {
                    throw new InvalidOperationException("不合理的結束時間");
                }

                // TimePair is a class, so setting eTime on the object from Last() updates the
                // stored entry.
                last.eTime = time;
            }
            // This runs only after the last interval has been closed, so no open interval's
            // MinValue end is summed.
            long ticks = timeCache.Sum(pair => (pair.eTime - pair.sTime).Ticks);
            durationCache = TimeSpan.FromTicks(ticks);
        }
    }

    public bool IsSuspend() {
        lock (opLock) {
            if (!timeCache.Any()) {
                return false;
            }
            TimePair last = timeCache.Last();
            return !IsValid(last.eTime);
        }
    }

    public TimeSpan GetDuration() {
        lock (opLock) {
            // The nested lock on opLock is allowed because Monitor is re-entrant on the same
            // thread.
            if (IsSuspend()) {
                throw new InvalidOperationException("暫停中的總時長無法計算");
            }
            return durationCache;
        }
    }

    public void Reset() {
        lock (opLock) {
            timeCache.Clear();
            durationCache = TimeSpan.Zero;
        }
    }

    private bool IsValid(DateTime time) {
        return time != DateTime.MinValue;
    }

    private class TimePair {
        public DateTime sTime { get; set; } = DateTime.MinValue;
        public DateTime eTime { get; set; } = DateTime.MinValue;
    }
}
