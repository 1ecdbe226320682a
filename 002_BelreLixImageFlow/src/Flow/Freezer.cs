/*
 * While enabled, replaces the video stream with a still frame. The first video frame after
 * enabling is kept as a clone, and each later video frame is swapped for a fresh copy of it,
 * stamped with the incoming frame's time and duration. When disabled, and for non-video frames,
 * frames pass through unchanged.
 */
namespace BelreLix.ImageFlow.Flow;

public class Freezer : BaseFlow {
    public Freezer(bool isAutoDropEnabled) : base(isAutoDropEnabled) {

    }

    private bool isEnabled = false;
    public override bool IsEnabled {
        get {
            lock (OpLock) {
                return isEnabled;
            }
        }
        set {
            lock (OpLock) {
                // Only a real change clears the frozen frame and the FPS reading, so each switch
                // to enabled captures a new still.
                if (!SetField(ref isEnabled, value)) {
                    return;
                }

                lastFrame?.Dispose();
                lastFrame = null;
                FpsCounter.Reset();
            }
        }
    }

    private FrameData lastFrame = null;

    protected override void OnFrame(FrameData frame) {
        lock (OpLock) {
            if (!IsEnabled || !frame.IsVideoFrame) {
                NextFlow?.AddFrame(frame);
                return;
            }

            FpsCounter.Tick();

            if (lastFrame == null) {
                // The first frame is cloned rather than kept, because the incoming frame is
                // disposed below.
                lastFrame = frame.Clone();
            }

            FrameData image = lastFrame.Clone();
            image.RewriteTime(frame.TimeStamp, frame.Duration);
            NextFlow?.AddFrame(image);

            // Release the entering frame now
            frame.Dispose();
        }
    }

    public override void Flush() {
        lock (OpLock) {
            lastFrame?.Dispose();
            lastFrame = null;
        }
    }

    protected override void OnDispose() {
        Flush();
    }
}
