/*
 * Registers an NLog target named NativeFaultLog that renders each event with its layout and passes
 * the text to NativeFaultProbe.AppendLog.
 */
using NLog;
using System;

namespace Visualizer.Helpers
{
    using NLog.Targets;

    [NLog.Targets.Target("NativeFaultLog")]
    public sealed class NativeFaultLogTarget : TargetWithLayout
    {
        protected override void Write(LogEventInfo logEvent)
        {
            var message = this.RenderLogEvent(this.Layout, logEvent);
            NativeFaultProbe.AppendLog(message.AsSpan());
        }
    }

}
