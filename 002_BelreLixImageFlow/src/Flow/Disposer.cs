/*
 * Terminal sink that disposes every frame it receives and counts it for the FPS reading. It
 * refuses any next flow by throwing.
 */
namespace BelreLix.ImageFlow.Flow;

using System;

public class Disposer : BaseFlow {

    public Disposer(bool isAutoDropEnabled) : base(isAutoDropEnabled) {

    }

    protected override void OnDispose() {

    }

    protected override void OnFrame(FrameData frame) {
        frame?.Dispose();
        FpsCounter.Tick();
    }

    public override void SetNextFlow(IFlow flow) {
        throw new NotSupportedException("它不支持再往另一個 flow 傳");
    }

    public override void Flush() {

    }
}
