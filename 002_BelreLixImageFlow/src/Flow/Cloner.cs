/*
 * Sends each incoming frame to a set of duplicate branches and to the next flow. Every registered
 * branch gets its own clone, and the original goes on to NextFlow or is disposed when none is set.
 * The branch list is copied under OpLock, so appending or resetting branches can run while frames
 * are being delivered.
 */
namespace BelreLix.ImageFlow.Flow;

public class Cloner : BaseFlow {
    private readonly List<IFlow> nextDuplicateFlowList = new List<IFlow>();

    public Cloner(bool isAutoDropEnabled) : base(isAutoDropEnabled) {

    }

    /// <summary>
    /// Only the getter is overridden, so reads always return true, while the inherited setter still
    /// runs and resets the FPS counter.
    /// </summary>
    public override bool IsEnabled => true;

    public void AppendDuplicateFlow(IFlow flow) {
        lock (OpLock) {
            if (flow != null) {
                // The same flow added twice receives two clones of each frame.
                nextDuplicateFlowList.Add(flow);
            }
        }
    }

    public void Reset() {
        lock (OpLock) {
            nextDuplicateFlowList.Clear();
        }
    }

    protected override void OnFrame(FrameData frame) {
        if (frame == null) {
            return;
        }

        // Clone every branch up front while the frame is still alive.
        List<IFlow> duplicateSnapshot;
        lock (OpLock) {
            duplicateSnapshot = nextDuplicateFlowList.ToList();
        }

        FpsCounter.Tick();

        foreach (IFlow flow in duplicateSnapshot) {
            FrameData copy = frame.Clone();
            flow.AddFrame(copy);
        }

        // The original frame goes on to the next flow.
        var next = NextFlow;
        if (next != null) {
            next.AddFrame(frame);
        } else {
            frame.Dispose();
        }
    }

    public override void Flush() {
    }

    protected override void OnDispose() {
    }
}
