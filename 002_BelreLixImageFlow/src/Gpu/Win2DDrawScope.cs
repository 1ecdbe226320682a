using System;
using Microsoft.Graphics.Canvas;

namespace BelreLix.ImageFlow.Gpu
{
    /// <summary>
    /// Scoped Win2D drawing — owns a session, disposes (→ commit) on Dispose.
    /// </summary>
    public sealed class Win2DDrawScope : IDisposable
    {
        private readonly CanvasDrawingSession session;
        private readonly Func<Exception, bool> commitExceptionFilter;

        /// <summary>Escape hatch to the underlying session.</summary>
        public CanvasDrawingSession Session => this.session;

        /// <summary>
        /// The scope takes ownership of the session; the caller must not dispose it separately.
        /// </summary>
        internal Win2DDrawScope(CanvasDrawingSession session, Func<Exception, bool> commitExceptionFilter)
        {
            this.session = session;
            this.commitExceptionFilter = commitExceptionFilter;
        }

        public void DrawLine(float x1, float y1, float x2, float y2, Windows.UI.Color color, float thickness)
        {
            this.session.DrawLine(x1, y1, x2, y2, color, thickness);
        }

        public void FillCircle(float centerX, float centerY, float radius, Windows.UI.Color color)
        {
            this.session.FillCircle(centerX, centerY, radius, color);
        }

        public void DrawRectangle(float x, float y, float w, float h, Windows.UI.Color color, float thickness)
        {
            this.session.DrawRectangle(x, y, w, h, color, thickness);
        }

        public void FillRectangle(float x, float y, float w, float h, Windows.UI.Color color)
        {
            this.session.FillRectangle(x, y, w, h, color);
        }

        /// <summary>Erase a circle — Copy blend with transparent (clears to 0,0,0,0 for PNG alpha).</summary>
        public void EraseCircle(float centerX, float centerY, float radius)
        {
            // Copy blend writes the fill color as-is instead of blending, so transparent pixels
            // replace what was there rather than leaving it unchanged.
            var prevBlend = this.session.Blend;
            this.session.Blend = Microsoft.Graphics.Canvas.CanvasBlend.Copy;
            this.session.FillCircle(centerX, centerY, radius, Windows.UI.Color.FromArgb(0, 0, 0, 0));
            // Restore the caller's blend so later draws in this session are not silently drawn in
            // Copy mode.
            this.session.Blend = prevBlend;
        }

        /// <summary>Erase a rectangle — Copy blend with transparent.</summary>
        public void EraseRectangle(float x, float y, float w, float h)
        {
            var prevBlend = this.session.Blend;
            this.session.Blend = Microsoft.Graphics.Canvas.CanvasBlend.Copy;
            this.session.FillRectangle(x, y, w, h, Windows.UI.Color.FromArgb(0, 0, 0, 0));
            this.session.Blend = prevBlend;
        }

        /// <summary>Dispose the session (commits GPU operations). Exceptions accepted by the
        /// caller's filter are swallowed.</summary>
        public void Dispose()
        {
            // Disposing the session is what submits the queued drawing, so failures surface here
            // rather than at the draw calls.
            try
            {
                this.session.Dispose();
            }
            catch (Exception ex) when (this.commitExceptionFilter(ex))
            {
            }
        }
    }
}
