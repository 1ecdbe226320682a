/*
 * Lets the user see and adjust a detected document outline over the live frame, and manages a
 * movable, resizable OCR box. TryInvokeDocScan runs on the flow thread for each rendered frame,
 * throttles detection and stores its result in pendingAnchors. TryUpdateDocScanUi then, on the UI
 * thread, moves that array into lastDetectedAnchors and copies its corners into bindable
 * properties for the polygon, the edge line and the handles. While anchors are moveable, detection
 * pauses and mouse-tracker drags rewrite lastDetectedAnchors directly, in frame pixels clamped to
 * the frame. The OCR box's position and size are read from Config on init and written back when a
 * manipulation completes.
 */
using System;
using System.Linq;
using BelreLix.ImageFlow;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Visualizer.Controls.AppWidget;
using Visualizer.Helpers;
using Point = System.Drawing.Point;

namespace Visualizer
{
    /// <summary>
    /// 文档扫描：实时角点识别、角点/整体拖拽微调，以及 OCR 悬浮框。
    /// Anchors live in frame pixels, the space of DocScannerCanvas (sized to the frame).
    /// </summary>
    public sealed partial class MainControl
    {
        #region DocScan Anchors

        /// <summary>
        /// Handle size in frame pixels, recomputed by UpdateAnchorVisualSize;
        /// GetMouseOverAnkerIndex also uses it as the grab radius.
        /// </summary>
        public double AnchorVisualSize
        {
            get => anchorVisualSize;
            set => SetField(ref anchorVisualSize, value);
        }

        /// <summary>0 none, 1-4 the corner being dragged, 5 the whole quad.</summary>
        public int AnchorIndex
        {
            get => anchorIndex;
            set => SetField(ref anchorIndex, value);
        }

        public bool IsAnchorMoveable
        {
            get => isAnchorMoveable;
            set
            {
                // The tracker and the index are touched only when SetField reports a change, so
                // the canvas tracker's IsEnabled follows this flag.
                if (!SetField(ref isAnchorMoveable, value)) return;
                docScanMouseTracker.IsEnabled = value;
                if (!value) AnchorIndex = 0;
            }
        }

        /// <summary>
        /// True only when the shown anchors have exactly four corners; TryUpdateDocScanUi mirrors
        /// it to the widget's IsDocScanned.
        /// </summary>
        public bool IsAnchorValid
        {
            get => isAnchorValid;
            set => SetField(ref isAnchorValid, value);
        }

        /// <summary>
        /// Corner coordinates in frame pixels; ApplyAnchors writes all eight together.
        /// </summary>
        public double Anchor0X { get => anchor0X; set => SetField(ref anchor0X, value); }
        public double Anchor0Y { get => anchor0Y; set => SetField(ref anchor0Y, value); }
        public double Anchor1X { get => anchor1X; set => SetField(ref anchor1X, value); }
        public double Anchor1Y { get => anchor1Y; set => SetField(ref anchor1Y, value); }
        public double Anchor2X { get => anchor2X; set => SetField(ref anchor2X, value); }
        public double Anchor2Y { get => anchor2Y; set => SetField(ref anchor2Y, value); }
        public double Anchor3X { get => anchor3X; set => SetField(ref anchor3X, value); }
        public double Anchor3Y { get => anchor3Y; set => SetField(ref anchor3Y, value); }

        /// <summary>
        /// ApplyAnchors assigns a new collection on each update instead of editing this one in
        /// place.
        /// </summary>
        public PointCollection PolygonPointCollection
        {
            get => polygonPointCollection;
            set => SetField(ref polygonPointCollection, value);
        }

        // The line marks the quad's first edge (anchor 0 to anchor 1).
        public double LineX1 { get => lineX1; set => SetField(ref lineX1, value); }
        public double LineY1 { get => lineY1; set => SetField(ref lineY1, value); }
        public double LineX2 { get => lineX2; set => SetField(ref lineX2, value); }
        public double LineY2 { get => lineY2; set => SetField(ref lineY2, value); }

        private void InitDocScanCanvas()
        {
            // A press picks the corner or quad, a drag passes the absolute pointer position (start
            // plus delta) to MoveAnchorTo, and a release drops the held index.
            docScanMouseTracker = new MouseTracker(DocScannerCanvas)
            {
                PressCallback = UpdateAnchorIndexAt,
                DragCallback = (startX, startY, deltaX, deltaY) => MoveAnchorTo(startX + deltaX, startY + deltaY),
                ReleaseCallback = (_, _) => AnchorIndex = 0,
            };

            // The widget gets a copy, so it cannot change lastDetectedAnchors; it gets null while
            // nothing is detected.
            AppMainScanDoc.GetDocScanAnchors = () => lastDetectedAnchors?.ToArray();
            AppMainScanDoc.TriggerFlashAction = TriggerFlashEffect;
            AppMainScanDoc.TriggerOcrFlyAction = () => TriggerFlyToTarget(OcrFloatBox);
            AppMainScanDoc.TriggerCaptureFlyAction = () => TriggerFlyToTarget(AppMainScanDoc);

            // The box comes back where and as large as it was last left (Config.LastOcrBox*).
            OcrFloatBox.Width = Config?.LastOcrBoxWidth ?? OcrBoxDefaultWidth;
            OcrFloatBox.Height = Config?.LastOcrBoxHeight ?? OcrBoxDefaultHeight;
            OcrFloatBoxTranslate.X = Config?.LastOcrBoxPositionX ?? 0;
            OcrFloatBoxTranslate.Y = Config?.LastOcrBoxPositionY ?? 0;
            // The translate restored above is an offset from the position this margin gives.
            OcrFloatBox.Margin = new Thickness(0, OcrBoxDefaultTopGap, OcrBoxDefaultRightGap, 0);
        }

        /// <summary>
        /// Flow thread: in ScanDoc mode, while the anchors are not being edited, detects the document
        /// at most every docScanIntervalMs; the last result survives docScanRetainTimes misses.
        /// </summary>
        private void TryInvokeDocScan(FrameData frame)
        {
            if (appWidgetMode != AppWidgetMode.ScanDoc)
            {
                // Leaving the mode clears the quad; the UI picks that up on its next update.
                if (pendingAnchors != null || lastDetectedAnchors != null)
                {
                    // Only pendingAnchors is cleared here; TryUpdateDocScanUi then sees it differ
                    // from lastDetectedAnchors, clears that too and sets IsAnchorValid to false.
                    pendingAnchors = null;
                    UiDispatcherQueue.SafeEnqueue(TryUpdateDocScanUi);
                }
                return;
            }

            // While the user edits, detection stops so it cannot overwrite hand-placed corners.
            if (isAnchorMoveable) return;
            if ((DateTime.Now - lastDocScan).TotalMilliseconds < docScanIntervalMs) return;
            // The timestamp is taken before detection, so the time detection itself takes counts
            // toward the interval.
            lastDocScan = DateTime.Now;

            // A null result means no document was found in this frame.
            var anchors = DocumentHelper.PerformRectangleDetection(frame);
            if (anchors != null)
            {
                nullAnchorSkip = 0;
                pendingAnchors = anchors;
            }
            else if (nullAnchorSkip < docScanRetainTimes)
            {
                // Example with docScanRetainTimes of 3: misses one to three raise the count to 3
                // and keep the old quad, and the fourth miss clears it. Any hit resets the count.
                nullAnchorSkip++;
            }
            else
            {
                pendingAnchors = null;
            }
        }

        /// <summary>
        /// UI thread: shows the anchors found by TryInvokeDocScan. Manual edits are kept while the
        /// anchors are moveable.
        /// </summary>
        private void TryUpdateDocScanUi()
        {
            // Outside ScanDoc this check passes even while moveable, so leaving the mode still
            // clears the quad.
            if (isAnchorMoveable && appWidgetMode == AppWidgetMode.ScanDoc) return;

            var anchors = pendingAnchors;
            // Only a new array from the detector, or null, causes a redraw. MoveAnchorTo sets
            // pendingAnchors to the same array it shows, so after an edit this returns early
            // instead of reverting to an older detection.
            if (ReferenceEquals(anchors, lastDetectedAnchors)) return;
            lastDetectedAnchors = anchors;

            // The pattern is false for null as well as for a wrong length.
            IsAnchorValid = anchors is { Length: 4 };
            AppMainScanDoc.IsDocScanned = IsAnchorValid;
            // When invalid, the corner properties keep their last values.
            if (!IsAnchorValid) return;

            UpdateAnchorVisualSize();
            ApplyAnchors();
        }

        /// <summary>Anchor handles keep AnchorScreenSize on screen whatever the frame scale.</summary>
        private void UpdateAnchorVisualSize()
        {
            // Nothing is done until a frame size and a laid-out viewbox exist, which also avoids
            // dividing by zero.
            if (currentFrameWidth <= 0 || currentFrameHeight <= 0 || DocScannerViewbox.ActualWidth <= 0) return;
            var scaleX = DocScannerViewbox.ActualWidth / currentFrameWidth;
            var scaleY = DocScannerViewbox.ActualHeight / currentFrameHeight;
            // UniformToFill crops, so the larger ratio is the real screen scale; other stretches
            // use the smaller. Example: a 1920x1080 frame in a 960x720 viewbox gives 0.5 and
            // 0.667; Uniform takes 0.5, so an AnchorScreenSize of 20 becomes 40 frame pixels.
            var scale = ContentStretch == Stretch.UniformToFill ? Math.Max(scaleX, scaleY) : Math.Min(scaleX, scaleY);
            if (scale > 0) AnchorVisualSize = AnchorScreenSize / scale;
        }

        private void ApplyAnchors()
        {
            // Callers must ensure four anchors; indices 0 to 3 are read without a check.
            var a = lastDetectedAnchors;
            Anchor0X = a[0].X;
            Anchor0Y = a[0].Y;
            Anchor1X = a[1].X;
            Anchor1Y = a[1].Y;
            Anchor2X = a[2].X;
            Anchor2Y = a[2].Y;
            Anchor3X = a[3].X;
            Anchor3Y = a[3].Y;
            PolygonPointCollection = new PointCollection
            {
                new(a[0].X, a[0].Y), new(a[1].X, a[1].Y), new(a[2].X, a[2].Y), new(a[3].X, a[3].Y)
            };
            LineX1 = a[0].X;
            LineY1 = a[0].Y;
            LineX2 = a[1].X;
            LineY2 = a[1].Y;
        }

        /// <summary>Corner under (x, y): 1-4, or 0. A touch gets twice the reach of a mouse.</summary>
        private int GetMouseOverAnkerIndex(int x, int y, bool isTouch)
        {
            if (lastDetectedAnchors is not { Length: 4 }) return 0;
            var reach = AnchorVisualSize * (isTouch ? 2 : 1);
            var best = 0;
            // The squared reach is the starting bound, so only corners within reach can win.
            // Example: reach 40 gives 1600; a corner 30 away (900) is taken and the bound drops to
            // 900.
            var bestDistance = reach * reach;
            for (var i = 0; i < 4; i++)
            {
                var dx = lastDetectedAnchors[i].X - x;
                var dy = lastDetectedAnchors[i].Y - y;
                // The cast comes before squaring, so large offsets are squared in double rather
                // than int.
                var distance = (double)dx * dx + (double)dy * dy;
                // With <=, a tie goes to the later corner.
                if (distance <= bestDistance)
                {
                    best = i + 1;
                    bestDistance = distance;
                }
            }
            return best;
        }

        /// <summary>Whether (x, y) lies inside the anchor quad (even-odd rule).</summary>
        private bool IsInsideAnchorQuad(int x, int y)
        {
            if (lastDetectedAnchors is not { Length: 4 } a) return false;
            var inside = false;
            // Casts a horizontal ray right from (x, y) and flips the result on each edge it
            // crosses; j trails i, so the pair (3, 0) closes the quad.
            for (int i = 0, j = a.Length - 1; i < a.Length; j = i++)
            {
                // The first test keeps only edges that straddle y, which also keeps the divisor
                // below nonzero.
                if ((a[i].Y > y) != (a[j].Y > y) &&
                    x < (double)(a[j].X - a[i].X) * (y - a[i].Y) / (a[j].Y - a[i].Y) + a[i].X)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>Drag: moves the held corner to (x, y), or the whole quad by the step since the last move.</summary>
        private void MoveAnchorTo(int x, int y)
        {
            if (!isAnchorMoveable || anchorIndex == 0 || lastDetectedAnchors is not { Length: 4 } a) return;
            // Math.Max keeps the upper bound at zero or more, because Math.Clamp throws when max
            // is below min, for example before any frame size is known.
            x = Math.Clamp(x, 0, Math.Max(0, currentFrameWidth - 1));
            y = Math.Clamp(y, 0, Math.Max(0, currentFrameHeight - 1));

            if (anchorIndex == WholeQuadIndex)
            {
                // The step is measured from wholeDragLastX/Y, the previous pointer position of
                // this drag.
                var dx = x - (int)wholeDragLastX;
                var dy = y - (int)wholeDragLastY;
                // The quad stops at the frame border instead of leaving it.
                dx = Math.Clamp(dx, -a.Min(p => p.X), currentFrameWidth - 1 - a.Max(p => p.X));
                dy = Math.Clamp(dy, -a.Min(p => p.Y), currentFrameHeight - 1 - a.Max(p => p.Y));
                lastDetectedAnchors = a.Select(p => new Point(p.X + dx, p.Y + dy)).ToArray();
                wholeDragLastX = x;
                wholeDragLastY = y;
            }
            else
            {
                // Both branches build a new array, so nothing holding the old one sees it change.
                lastDetectedAnchors = a.ToArray();
                lastDetectedAnchors[anchorIndex - 1] = new Point(x, y);
            }
            // Keeping pendingAnchors equal to the shown array stops TryUpdateDocScanUi from
            // replacing the edit with an older detection.
            pendingAnchors = lastDetectedAnchors;
            ApplyAnchors();
        }

        /// <summary>A snapshot of the document area flies to the target (the OCR box or the widget).</summary>
        private void TriggerFlyToTarget(FrameworkElement target)
        {
            // No flight without a quad or a laid-out target.
            if (lastDetectedAnchors is not { Length: 4 } a || target.ActualWidth <= 0) return;

            var bounds = new Windows.Foundation.Rect(
                new Windows.Foundation.Point(a.Min(p => p.X), a.Min(p => p.Y)),
                new Windows.Foundation.Point(a.Max(p => p.X), a.Max(p => p.Y)));
            // The quad's bounding box is mapped from frame pixels into the fly layer's
            // coordinates.
            var from = DocScannerCanvas.TransformToVisual(OcrFlyLayer).TransformBounds(bounds);
            var to = target.TransformToVisual(OcrFlyLayer)
                .TransformPoint(new Windows.Foundation.Point(target.ActualWidth / 2, target.ActualHeight / 2));

            var transform = new CompositeTransform();
            var thumbnail = new Border
            {
                Width = from.Width,
                Height = from.Height,
                Background = new SolidColorBrush(Windows.UI.Color.FromArgb(160, 255, 255, 255)),
                BorderBrush = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 0, 128, 188)),
                BorderThickness = new Thickness(2),
                RenderTransformOrigin = new Windows.Foundation.Point(0.5, 0.5),
                RenderTransform = transform,
                IsHitTestVisible = false,
            };
            Canvas.SetLeft(thumbnail, from.X);
            Canvas.SetTop(thumbnail, from.Y);
            OcrFlyLayer.Children.Add(thumbnail);

            var storyboard = new Storyboard();
            void Animate(string property, double value)
            {
                var animation = new DoubleAnimation
                {
                    To = value,
                    Duration = TimeSpan.FromMilliseconds(400),
                    EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseIn },
                };
                Storyboard.SetTarget(animation, transform);
                Storyboard.SetTargetProperty(animation, property);
                storyboard.Children.Add(animation);
            }
            // The translation moves the thumbnail's centre onto the target's centre. The 0.5
            // origin makes the 0.1 scale shrink it around that same centre.
            Animate("TranslateX", to.X - (from.X + from.Width / 2));
            Animate("TranslateY", to.Y - (from.Y + from.Height / 2));
            Animate("ScaleX", 0.1);
            Animate("ScaleY", 0.1);
            // The thumbnail is removed when the 400 ms animation ends, so thumbnails do not pile
            // up in the layer.
            storyboard.Completed += (_, _) => OcrFlyLayer.Children.Remove(thumbnail);
            storyboard.Begin();
        }

        #endregion

        #region OCR Float Box

        private void OnOcrFloatBoxTitleBarPointerEntered(object sender, PointerRoutedEventArgs e)
        {
            ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.SizeAll);
        }

        private void OnOcrFloatBoxResizeGripPointerEntered(object sender, PointerRoutedEventArgs e)
        {
            ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.SizeNorthwestSoutheast);
        }

        private void OnOcrFloatBoxResizeGripPointerExited(object sender, PointerRoutedEventArgs e)
        {
            ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.Arrow);
        }

        /// <summary>Title bar drag: moves the box, kept inside the control.</summary>
        private void OnOcrFloatBoxManipulationDelta(object sender, ManipulationDeltaRoutedEventArgs e)
        {
            var x = OcrFloatBoxTranslate.X + e.Delta.Translation.X;
            var y = OcrFloatBoxTranslate.Y + e.Delta.Translation.Y;
            // The box starts at the right edge (right gap) and the top gap: it can move left and down.
            var maxLeft = ActualWidth - OcrFloatBox.Width - OcrBoxDefaultRightGap;
            var maxDown = ActualHeight - OcrFloatBox.Height - OcrBoxDefaultTopGap;
            // Example: with a control 1000 wide, a box 300 wide and a right gap of 20, maxLeft is
            // 680 and X stays between -680 and 20. Math.Max keeps the bound valid when the box is
            // wider than the room.
            OcrFloatBoxTranslate.X = Math.Clamp(x, -Math.Max(0, maxLeft), OcrBoxDefaultRightGap);
            OcrFloatBoxTranslate.Y = Math.Clamp(y, -OcrBoxDefaultTopGap, Math.Max(0, maxDown));
            e.Handled = true;
        }

        /// <summary>Corner grip drag: resizes the box, at most OcrBoxMaxHeightRatio of the view high.</summary>
        private void OnOcrFloatBoxResizeDelta(object sender, ManipulationDeltaRoutedEventArgs e)
        {
            // Neither limit drops below half the default size, so the Clamp ranges below stay
            // valid in a small control.
            var maxHeight = Math.Max(OcrBoxDefaultHeight / 2, ActualHeight * OcrBoxMaxHeightRatio);
            var maxWidth = Math.Max(OcrBoxDefaultWidth / 2, ActualWidth - OcrBoxDefaultRightGap);
            var width = Math.Clamp(OcrFloatBox.Width + e.Delta.Translation.X, OcrBoxDefaultWidth / 2, maxWidth);
            // The box is anchored at its right edge, so a wider box keeps the grip under the pointer
            // by moving right with it.
            OcrFloatBoxTranslate.X += width - OcrFloatBox.Width;
            OcrFloatBox.Width = width;
            // Height has no matching translate change, so the box grows downward from its top.
            OcrFloatBox.Height = Math.Clamp(OcrFloatBox.Height + e.Delta.Translation.Y, OcrBoxDefaultHeight / 2, maxHeight);
            e.Handled = true;
        }

        private void OnOcrFloatBoxManipulationCompleted(object sender, ManipulationCompletedRoutedEventArgs e)
        {
            ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.Arrow);
            // These are the values InitDocScanCanvas restores on the next start.
            Config.LastOcrBoxPositionX = OcrFloatBoxTranslate.X;
            Config.LastOcrBoxPositionY = OcrFloatBoxTranslate.Y;
            Config.LastOcrBoxWidth = OcrFloatBox.Width;
            Config.LastOcrBoxHeight = OcrFloatBox.Height;
        }

        /// <summary>The box's close button ends OCR mode; the widget then saves the recognised text.</summary>
        private void CloseOcrMode()
        {
            AppMainScanDoc.IsOcrMode = false;
        }

        #endregion
    }
}
