namespace BelreLix.ImageFlow.Flow;

using BelreLix.ImageFlow.Diagnostics;
using BelreLix.ImageFlow.Helper;
using System.ComponentModel;
using System.Runtime.CompilerServices;

/// <summary>
/// Base for one stage of a frame chain. A frame passed to AddFrame is owned by the stage from then
/// on, and each stage must forward it, keep it or dispose it exactly once.
/// </summary>
public abstract class BaseFlow : IFlow, INotifyPropertyChanged {
    protected readonly object OpLock = new();
    private readonly object lifecycleLock = new(); // guards isDisposed and the Dispose / AddFrame handshake

    // 標記是否已釋放資源
    protected bool isDisposed = false;

    private bool isEnabled;
    protected FpsCounter FpsCounter = new FpsCounter();

    protected BaseFlow(bool isAutoDropEnabled) {
        IsAutoDropEnabled = isAutoDropEnabled;
    }

    protected IFlow NextFlow { get; private set; }

    public double Fps {
        get {
            return FpsCounter.Fps;
        }
    }

    // 加入影像幀的抽象方法
    public void AddFrame(FrameData frame) {
        // Serialize against Dispose (and other AddFrame calls) so a frame is never pushed
        // into a filter once Dispose has run.
        lock (lifecycleLock) {
            // After Dispose the frame is owned here and is disposed, as it goes no further.
            if (isDisposed) {
                frame?.Dispose();
                return;
            }
            // OnFrame runs under lifecycleLock, so Dispose waits until any frame already being
            // handled has left this stage.
            OnFrame(frame);
        }
    }

    public virtual bool IsEnabled {
        get {
            lock (OpLock) {
                return isEnabled;
            }
        }
        set {
            lock (OpLock) {
                isEnabled = value;
                // 关闭 flow 时清零 FPS，避免禁用期间的统计值仍显示给用户
                if (!isEnabled) {
                    FpsCounter.Reset();
                }
            }
        }
    }

    public virtual bool IsAutoDropEnabled { get; private set; }

    protected abstract void OnFrame(FrameData frame);

    protected abstract void OnDispose();

    public abstract void Flush();

    public void Dispose() {
        lock (lifecycleLock) {
            if (isDisposed) {
                return;
            }

            // The flag is set under the lock, but OnDispose runs outside it, so a slow OnDispose
            // never blocks AddFrame callers, which return early from then on.
            isDisposed = true;
        }

        OnDispose();
    }

    public virtual void SetNextFlow(IFlow flow) {
        lock (OpLock) {
            NextFlow = flow;
        }
    }

    /// <summary>
    /// Subclasses override this to let auto-drop discard frames under load. The default never
    /// reports overload.
    /// </summary>
    protected virtual bool IsOverLoading() {
        return false;
    }

    /// <summary>Reports a non-fatal worker error (catch and survive).</summary>
    protected void ReportError(Exception exception, string context = null) {
        FlowDiagnostics.Report(GetType().Name, exception, context);
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    // 設置屬性值的方法
    protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null) {
        // Returns false and raises no PropertyChanged when the value is unchanged.
        if (EqualityComparer<T>.Default.Equals(field, value)) {
            return false;
        }

        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }
}
