/*
 * Stand-in for the rest of Win2D that the main screen draws with: the XAML CanvasControl
 * (Microsoft.Graphics.Canvas.UI.Xaml) and its Draw event, CanvasCommandList, the geometry types
 * (Microsoft.Graphics.Canvas.Geometry) and the Vector2/Rect/geometry forms of the drawing-session
 * calls. A plain stand-in like the rest of stubs/Win2D: objects hold what they are given; nothing
 * is rasterised (no GPU on this machine).
 */
using System;
using System.Numerics;
using Microsoft.Graphics.Canvas.Geometry;
using Microsoft.UI.Xaml.Controls;
using Windows.Foundation;
using Windows.UI;

namespace Microsoft.Graphics.Canvas
{
    /// <summary>Records drawing commands to be drawn later as one image (e.g. through an effect).</summary>
    public sealed class CanvasCommandList : ICanvasImage
    {
        public CanvasCommandList(UI.Xaml.CanvasControl resourceCreator)
        {
            Device = resourceCreator?.CustomDevice;
        }

        public CanvasDevice? Device { get; }

        public CanvasDrawingSession CreateDrawingSession() => new();

        public void Dispose()
        {
        }
    }

    /// <summary>The Vector2, Rect and geometry overloads of the drawing-session calls.</summary>
    public static class CanvasDrawingSessionOverloads
    {
        public static void DrawLine(this CanvasDrawingSession ds, Vector2 point0, Vector2 point1, Color color, float strokeWidth)
            => ds.DrawLine(point0.X, point0.Y, point1.X, point1.Y, color, strokeWidth);

        public static void FillCircle(this CanvasDrawingSession ds, Vector2 centerPoint, float radius, Color color)
            => ds.FillCircle(centerPoint.X, centerPoint.Y, radius, color);

        public static void DrawCircle(this CanvasDrawingSession ds, Vector2 centerPoint, float radius, Color color, float strokeWidth, CanvasStrokeStyle strokeStyle)
        {
        }

        public static void FillRectangle(this CanvasDrawingSession ds, Rect rect, Color color)
            => ds.FillRectangle((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height, color);

        public static void FillGeometry(this CanvasDrawingSession ds, CanvasGeometry geometry, Color color)
        {
        }
    }
}

namespace Microsoft.Graphics.Canvas.Geometry
{
    public enum CanvasDashStyle
    {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4,
    }

    public enum CanvasFilledRegionDetermination
    {
        Alternate = 0,
        Winding = 1,
    }

    public sealed class CanvasStrokeStyle : IDisposable
    {
        public CanvasDashStyle DashStyle { get; set; }

        public void Dispose()
        {
        }
    }

    /// <summary>A shape: a rectangle, or a group of shapes filled by the given rule.</summary>
    public sealed class CanvasGeometry : IDisposable
    {
        private CanvasGeometry(Rect bounds)
        {
            Bounds = bounds;
        }

        public Rect Bounds { get; }

        public static CanvasGeometry CreateRectangle(CanvasDevice device, Rect rect) => new(rect);

        public static CanvasGeometry CreateGroup(CanvasDevice device, CanvasGeometry[] geometries, CanvasFilledRegionDetermination filledRegionDetermination)
        {
            var bounds = Rect.Empty;
            foreach (var geometry in geometries)
            {
                bounds.Union(geometry.Bounds);
            }
            return new CanvasGeometry(bounds);
        }

        public void Dispose()
        {
        }
    }
}

namespace Microsoft.Graphics.Canvas.UI.Xaml
{
    public sealed class CanvasDrawEventArgs : EventArgs
    {
        public CanvasDrawEventArgs(CanvasDrawingSession drawingSession)
        {
            DrawingSession = drawingSession;
        }

        public CanvasDrawingSession DrawingSession { get; }
    }

    /// <summary>A XAML control that raises Draw whenever it is invalidated.</summary>
    public class CanvasControl : UserControl
    {
        public CanvasDevice? CustomDevice { get; set; }

        public event TypedEventHandler<CanvasControl, CanvasDrawEventArgs>? Draw;

        public void Invalidate()
        {
            using var session = new CanvasDrawingSession();
            Draw?.Invoke(this, new CanvasDrawEventArgs(session));
        }
    }
}
