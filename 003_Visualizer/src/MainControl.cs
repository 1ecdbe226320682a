/*
 * Handles two input paths for the main control: dragging and hit-testing the magnifier over the
 * image, and window-level keyboard shortcuts. The magnifier methods share the fields isMouseDown,
 * magnifierX/magnifierY and shiftX/shiftY, and TryToUpdateMagnifier passes its position, truncated
 * to int, to Magnifier.UpdateImage. InitHotKey creates one WindowHotkeyManager and binds a few
 * global keys plus two matching sets of camera keys. Ctrl keys act on Cv1 and Ctrl+Alt keys act on
 * Cv2, and the target view is passed as extArgs and cast back inside each handler. InitHotKey must
 * run before RemoveHotKey or SetHotKeyEnabled, because both use hotkeyManager without a null
 * check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using WinAppTools;
using Windows.Graphics.Imaging;
using WinUIEx;
using Windows.System;
using Visualizer.Controls.CamVisual;
using static WinAppTools.HotKey.CustomVirtualKey;

namespace Visualizer
{
    public sealed partial class MainControl
    {
        /// <summary>
        /// Runs only while isMouseDown is set. It moves the magnifier's top-left by shiftX/shiftY
        /// and clamps it so at most half the magnifier can go past any canvas edge. For example,
        /// with MagnifierSize 200 and a canvas 800 wide, half is 100 and tarX stays in [-100, 700].
        /// The values are read from the magnifierX/magnifierY fields, and the results are written
        /// through the MagnifierX/MagnifierY properties.
        /// </summary>
        private void MagnifierPointerMoved(Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
        {
            if (isMouseDown == false)
                return;
            

            // The target is the current position plus the shift, not the raw pointer position, so
            // the magnifier keeps its offset from where the drag began.
            double tarX = magnifierX + shiftX;
            double tarY = magnifierY + shiftY;

            var half = Magnifier.MagnifierSize / 2;
            if (tarX < -half)
            {
                tarX = -half;
            }
            // Uses >= and assigns the same bound, so a value already equal to the limit passes
            // through unchanged.
            if (tarX >= MagnifierCanvas.Width - half)
            {
                tarX = MagnifierCanvas.Width - half;
            }
            if (tarY < -half)
            {
                tarY = -half;
            }
            if (tarY >= MagnifierCanvas.Height - half)
            {
                tarY = MagnifierCanvas.Height - half;
            }
            MagnifierX = tarX;
            MagnifierY = tarY;
        }

        /// <summary>
        /// Treats magnifierX/magnifierY as the top-left of a square of side MagnifierSize and tests
        /// the pointer against the inscribed circle. For size 100 at (10, 20), the centre is (60,
        /// 70) and r² is 2500. A pointer at (60, 120) is 50 away, 2500 &lt;= 2500, so it counts as
        /// a hit because the edge is inclusive.
        /// </summary>
        private bool IsHitMagnifier(Microsoft.UI.Input.PointerPoint p)
        {
            var r = Magnifier.MagnifierSize / 2;
            var tarX = magnifierX + r;
            var tarY = magnifierY + r;
            // Compares with r squared, so GetPoweredDistance has to yield the squared distance for
            // this to be a circle test, and no square root is needed.
            if (GetPoweredDistance(p.Position, new Windows.Foundation.Point(tarX, tarY)) <= Math.Pow(r, 2))
                return true;
            return false;
        }

        private void TryToUpdateMagnifier(byte[] rawBytes, int rawWidth, int rawHeight)
        {
            // Does nothing while the magnifier is off or when the frame is null or has a
            // non-positive size, so callers can pass every frame without checking first.
            if (isMagnifierEnabled == false || rawBytes == null || rawWidth <= 0 || rawHeight <= 0)
                return;

            // Casting to int truncates toward zero, so a position of -99.7 is sent as -99.
            Magnifier.UpdateImage(rawBytes, rawWidth, rawHeight, (int)magnifierX, (int)magnifierY);
        }

        // === Window Hotkey Section

        public void InitHotKey(Microsoft.UI.Xaml.Window tarWindow)
        {
            // The manager is created and HandlerError subscribed only on the first call. Because
            // AddOrReplace overwrites existing bindings, calling InitHotKey again rebinds the same
            // keys rather than stacking duplicates.
            if (hotkeyManager == null)
            {
                hotkeyManager = new WinAppTools.HotKey.WindowKey.WindowHotkeyManager(tarWindow);
                hotkeyManager.HandlerError += OnHotkeyHandlerError;
            }

            // Gives both camera views the delegate that switches the whole manager on and off,
            // including the global keys and the other view's keys.
            Cv1.SetHotKeyEnabled = SetHotKeyEnabled;
            Cv2.SetHotKeyEnabled = SetHotKeyEnabled;

            // These four global bindings pass null extArgs, so their handlers must not depend on a
            // target view. Alt+Enter uses VirtualKeyModifiers.Menu, which is the Alt key.
            hotkeyManager.AddOrReplace(Esc, VirtualKeyModifiers.None, KeyEscFullScreen, false, null);
            hotkeyManager.AddOrReplace(Enter, VirtualKeyModifiers.Menu, KeyToggleFullScreen, false, null);
            hotkeyManager.AddOrReplace(Space, VirtualKeyModifiers.None, KeyActiveMainFunction, false, null);
            hotkeyManager.AddOrReplace(I, VirtualKeyModifiers.Control, KeyToggleCameraInfo, false, null);

            // Ctrl-only bindings pass Cv1 as extArgs, and the handlers cast it back with
            // (CamVisual)extArgs. Any binding here must pass a CamVisual, or the cast throws.
            hotkeyManager.AddOrReplace(P, VirtualKeyModifiers.Control, KeyToggleFreezeLiveView, false, Cv1);
            hotkeyManager.AddOrReplace(D, VirtualKeyModifiers.Control, KeyToggleGridLine, false, Cv1); // 格线
            hotkeyManager.AddOrReplace(F, VirtualKeyModifiers.Control, KeyForceFocus, false, Cv1); // 对焦控制
            hotkeyManager.AddOrReplace(H, VirtualKeyModifiers.Control, KeyToggleHMirror, false, Cv1); // 流程
            hotkeyManager.AddOrReplace(V, VirtualKeyModifiers.Control, KeyToggleVMirror, false, Cv1); //流程
            hotkeyManager.AddOrReplace(S, VirtualKeyModifiers.Control, KeyToggleInnerCamera, false, Cv1); // 相机
            hotkeyManager.AddOrReplace(L, VirtualKeyModifiers.Control, KeyToggleLight, false, Cv1);  // 相机
            hotkeyManager.AddOrReplace(M, VirtualKeyModifiers.Control, KeyToggleCameraScale, false, Cv1); // 相机

            hotkeyManager.AddOrReplace(BracketRight, VirtualKeyModifiers.Control, KeyExposureCompensationInc, true, Cv1); // 相机ec
            hotkeyManager.AddOrReplace(BracketLeft, VirtualKeyModifiers.Control, KeyExposureCompensationDec, true, Cv1); // 相机ec
            hotkeyManager.AddOrReplace(Backslash, VirtualKeyModifiers.Control, KeyToggleAutoExposure, false, Cv1); // 相机ec

            hotkeyManager.AddOrReplace(Period, VirtualKeyModifiers.Control, KeyWhiteBalanceInc, true, Cv1); // 相机wb
            hotkeyManager.AddOrReplace(Comma, VirtualKeyModifiers.Control, KeyWhiteBalanceDec, true, Cv1); // 相机wb
            hotkeyManager.AddOrReplace(QuestionMark, VirtualKeyModifiers.Control, KeyToggleAutoWhiteBalance, true, Cv1); // 相机wb

            hotkeyManager.AddOrReplace(Quote, VirtualKeyModifiers.Control, KeyFocusInc, true, Cv1);
            hotkeyManager.AddOrReplace(Semicolon, VirtualKeyModifiers.Control, KeyFocusDec, true, Cv1);

            hotkeyManager.AddOrReplace(Up, VirtualKeyModifiers.Control, KeyZoomInc, true, Cv1);
            hotkeyManager.AddOrReplace(Down, VirtualKeyModifiers.Control, KeyZoomDec, true, Cv1);
            hotkeyManager.AddOrReplace(Left, VirtualKeyModifiers.Control, KeyRotateLeft, true, Cv1);
            hotkeyManager.AddOrReplace(Right, VirtualKeyModifiers.Control, KeyRotateRight, true, Cv1);
            hotkeyManager.AddOrReplace(R, VirtualKeyModifiers.Control, KeyResetImageAdjust, false, Cv1); /// 流程

            // The same keys and handlers with Ctrl+Alt target Cv2. The modifier combination is
            // part of the key, so these do not replace the Ctrl-only bindings above.
            hotkeyManager.AddOrReplace(P, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyToggleFreezeLiveView, false, Cv2);
            hotkeyManager.AddOrReplace(D, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyToggleGridLine, false, Cv2); // 格线
            hotkeyManager.AddOrReplace(F, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyForceFocus, false, Cv2); // 对焦控制
            hotkeyManager.AddOrReplace(H, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyToggleHMirror, false, Cv2); // 流程
            hotkeyManager.AddOrReplace(V, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyToggleVMirror, false, Cv2); //流程
            hotkeyManager.AddOrReplace(S, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyToggleInnerCamera, false, Cv2); // 相机
            hotkeyManager.AddOrReplace(L, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyToggleLight, false, Cv2);  // 相机
            hotkeyManager.AddOrReplace(M, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyToggleCameraScale,  false, Cv2); // 相机

            hotkeyManager.AddOrReplace(BracketRight, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyExposureCompensationInc,  true, Cv2); // 相机ec
            hotkeyManager.AddOrReplace(BracketLeft, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyExposureCompensationDec,  true, Cv2); // 相机ec
            hotkeyManager.AddOrReplace(Backslash, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyToggleAutoExposure, false, Cv2); // 相机ec

            hotkeyManager.AddOrReplace(Period, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyWhiteBalanceInc, true, Cv2); // 相机wb
            hotkeyManager.AddOrReplace(Comma, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyWhiteBalanceDec, true, Cv2); // 相机wb
            hotkeyManager.AddOrReplace(QuestionMark, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyToggleAutoWhiteBalance, true, Cv2); // 相机wb

            hotkeyManager.AddOrReplace(Quote, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyFocusInc, true, Cv2);
            hotkeyManager.AddOrReplace(Semicolon, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyFocusDec, true, Cv2);

            hotkeyManager.AddOrReplace(Up, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyZoomInc, true, Cv2);
            hotkeyManager.AddOrReplace(Down, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyZoomDec, true, Cv2);
            hotkeyManager.AddOrReplace(Left, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyRotateLeft, true, Cv2);
            hotkeyManager.AddOrReplace(Right, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyRotateRight, true, Cv2);
            hotkeyManager.AddOrReplace(R, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu, KeyResetImageAdjust, false, Cv2);
        }

        /// <summary>
        /// Removes the exact key and modifier pairs registered in InitHotKey: 4 global, 21 for Cv1
        /// and 21 for Cv2. A binding added there needs a matching line here, or it stays active.
        /// The HandlerError subscription and the views' SetHotKeyEnabled delegates are left in
        /// place.
        /// </summary>
        public void RemoveHotKey()
        {
            hotkeyManager.Remove(Esc, VirtualKeyModifiers.None);
            hotkeyManager.Remove(Enter, VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(Space, VirtualKeyModifiers.None);
            hotkeyManager.Remove(I, VirtualKeyModifiers.Control);

            hotkeyManager.Remove(P, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(D, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(F, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(H, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(V, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(S, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(L, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(M, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(BracketRight, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(BracketLeft, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(Backslash, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(Period, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(Comma, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(QuestionMark, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(Quote, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(Semicolon, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(Up, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(Down, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(Left, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(Right, VirtualKeyModifiers.Control);
            hotkeyManager.Remove(R, VirtualKeyModifiers.Control);

            hotkeyManager.Remove(P, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(D, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(F, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(H, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(V, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(S, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(L, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(M, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(BracketRight, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(BracketLeft, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(Backslash, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(Period, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(Comma, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(QuestionMark, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(Quote, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(Semicolon, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(Up, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(Down, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(Left, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(Right, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
            hotkeyManager.Remove(R, VirtualKeyModifiers.Control | VirtualKeyModifiers.Menu);
        }

        /// <summary>
        /// Affects every binding at once, since it sets one flag on the shared manager.
        /// </summary>
        public void SetHotKeyEnabled(bool isEnabled)
        {
            hotkeyManager.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Exceptions from hotkey handlers are reported through the manager's HandlerError event.
        /// They are tracked only when Tracer is set and are otherwise dropped.
        /// </summary>
        private void OnHotkeyHandlerError(object sender, Exception ex)
        {
            Tracer?.TrackException(ex);
        }

        /// <summary>
        /// Makes HijackButton visible before calling Focus, because a collapsed XAML element cannot
        /// take focus. Keyboard focus then rests on this button instead of whatever control held
        /// it.
        /// </summary>
        private void HijackFocusForHotkey()
        {
            HijackButton.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            HijackButton.Focus(Microsoft.UI.Xaml.FocusState.Keyboard);
        }

        /// <summary>
        /// Esc only leaves full screen. In any other window status it does nothing but still
        /// returns true, like every handler below on every path, including early exits.
        /// </summary>
        private bool KeyEscFullScreen(WinAppTools.HotKey.CustomVirtualKey key, Windows.System.VirtualKeyModifiers modifiers, object extArgs)
        {
            
            if (HostWindow.WindowStatus == CustomWindowStatus.Full)
            {
                HostWindow.SetWindowStatus(CustomWindowStatus.Normal);
            }

            return true;
        }

        /// <summary>
        /// Any status other than Full switches to Full. Focus is moved first, before the window
        /// status changes.
        /// </summary>
        private bool KeyToggleFullScreen(WinAppTools.HotKey.CustomVirtualKey key, Windows.System.VirtualKeyModifiers modifiers, object extArgs)
        {
            HijackFocusForHotkey();

            HostWindow.SetWindowStatus(HostWindow.WindowStatus == CustomWindowStatus.Full ? CustomWindowStatus.Normal : CustomWindowStatus.Full);

            return true;
        }

        /// <summary>
        /// Space is ignored unless the function bar is visible. GetCurrentAppWidget may return
        /// null, in which case nothing is invoked after focus moves.
        /// </summary>
        private bool KeyActiveMainFunction(WinAppTools.HotKey.CustomVirtualKey key, Windows.System.VirtualKeyModifiers modifiers, object extArgs)
        {
            if (FunctionBarVisibility != Microsoft.UI.Xaml.Visibility.Visible)
                return true;
            
            HijackFocusForHotkey();
            
            GetCurrentAppWidget()?.InvokeMainFunction();

            return true;
        }

        /// <summary>
        /// Needs no extArgs, so it works from the null-argument global binding.
        /// </summary>
        private bool KeyToggleCameraInfo(WinAppTools.HotKey.CustomVirtualKey key, Windows.System.VirtualKeyModifiers modifiers, object extArgs)
        {
            ToggleCamRealtimeInfoWindow();
            return true;
        }

        /// <summary>
        /// Cycles the view's InnerCamera through InnerCameraList and wraps from the last entry to
        /// the first. With three cameras and the current one at index 2, the next is index 0. It
        /// exits early when the list is null, has fewer than two entries, or no camera is selected.
        /// </summary>
        private bool KeyToggleInnerCamera(WinAppTools.HotKey.CustomVirtualKey key, Windows.System.VirtualKeyModifiers modifiers, object extArgs)
        {
            var cv = (CamVisual)extArgs;
            if (cv.CameraContext.InnerCameraList == null)
            {
                return true;
            }

            if (cv.CameraContext.InnerCameraList.Count <= 1 ||
                cv.CameraContext.InnerCamera == null)
            {
                return true;
            }
            
            // If the current camera is not in the list, IndexOf returns -1, the else branch makes
            // it 0, and the first camera is selected.
            var index = cv.CameraContext.InnerCameraList.IndexOf(cv.CameraContext.InnerCamera);

            if (index == cv.CameraContext.InnerCameraList.Count - 1)
            {
                index = 0;
            }
            else
            {
                index += 1;
            }

            cv.CameraContext.InnerCamera = cv.CameraContext.InnerCameraList[index];
            return true;
        }

        /// <summary>
        /// Cycles SelectedCameraScaleMode through SupportedCameraScaleMode, wrapping at the end. It
        /// requires a camera, the scale ability and at least one mode. With one mode, index 0
        /// equals Count - 1 and resets to 0, so the same mode is assigned again.
        /// </summary>
        private bool KeyToggleCameraScale(WinAppTools.HotKey.CustomVirtualKey key, Windows.System.VirtualKeyModifiers modifiers, object extArgs)
        {
            var cv = (CamVisual)extArgs;

            if (cv.CameraContext.Camera == null)
            {
                return true;
            }

            if (cv.CameraContext.HasCameraScaleAbility == false)
            {
                return true;
            }

            if (cv.CameraContext.SupportedCameraScaleMode.Count <= 0)
            {
                return true;
            }

            // A selected mode missing from the list gives -1, which becomes 0, so the first
            // supported mode is chosen.
            var index = cv.CameraContext.SupportedCameraScaleMode.IndexOf(cv.CameraContext.SelectedCameraScaleMode);

            if (index == cv.CameraContext.SupportedCameraScaleMode.Count - 1)
            {
                index = 0;
            }
            else
            {
                index += 1;
            }

            cv.CameraContext.SelectedCameraScaleMode = cv.CameraContext.SupportedCameraScaleMode[index];

            return true;
        }

        /// <summary>
        /// Flips IsLightOn only when a camera is present and reports the light ability. Otherwise
        /// the key is consumed with no effect.
        /// </summary>
        private bool KeyToggleLight(WinAppTools.HotKey.CustomVirtualKey key, Windows.System.VirtualKeyModifiers modifiers, object extArgs)
        {
            var cv = (CamVisual)extArgs;
            if (cv.CameraContext.Camera == null)
            {
                return true;
            }

            if (cv.CameraContext.HasLightOnAbility == false)
            {
                return true;
            }

            cv.CameraContext.IsLightOn = !cv.CameraContext.IsLightOn;
            return true;
        }

        /// <summary>
        /// Flips the view's Freezer.IsEnabled. A view without a Freezer ignores the key.
        /// </summary>
        private bool KeyToggleFreezeLiveView(WinAppTools.HotKey.CustomVirtualKey key, Windows.System.VirtualKeyModifiers modifiers, object extArgs)
        {
            var cv = (CamVisual)extArgs;

            if (cv.Freezer == null)
            {
                return true;
            }
                
            cv.Freezer.IsEnabled = !cv.Freezer.IsEnabled;
            return true;
        }

        /// <summary>
        /// Starts a focus run on the camera only when one is present and HasFocusAbility is set.
        /// Each press calls StartFocus again.
        /// </summary>
        private bool KeyForceFocus(WinAppTools.HotKey.CustomVirtualKey key, Windows.System.VirtualKeyModifiers modifiers, object extArgs)
        {
            var cv = (CamVisual)extArgs;
            if (cv.CameraContext.Camera == null)
            {
                return true;
            }

            if (cv.CameraContext.HasFocusAbility == false)
            {
                return true;
            }

            cv.CameraContext.Camera.StartFocus();
            return true;
        }

        /// <summary>
        /// Toggles the grid overlay on the view with no camera checks, so it works even when no
        /// camera is present.
        /// </summary>
        private bool KeyToggleGridLine(WinAppTools.HotKey.CustomVirtualKey key, Windows.System.VirtualKeyModifiers modifiers, object extArgs)
        {
            var cv = (CamVisual)extArgs;

            cv.IsGridOn = !cv.IsGridOn;

            return true;
        }

        /// <summary>
        /// Raises exposure compensation only when CamVisual.Get3AAreaEnabled accepts the context
        /// together with the exposure-compensation ability flag. The step itself is left to EvInc.
        /// </summary>
        private bool KeyExposureCompensationInc(WinAppTools.HotKey.CustomVirtualKey key, Windows.System.VirtualKeyModifiers modifiers, object extArgs)
        {
            var cv = (CamVisual)extArgs;

            if (CamVisual.Get3AAreaEnabled(cv.CameraContext, cv.CameraContext.HasExposureCompensationAbility) == false)
            {
                return true;
            }

            cv.EvInc();
            return true;
        }

        /// <summary>
        /// Same gate as the increment handler, followed by a step down through EvDec.
        /// </summary>
        private bool KeyExposureCompensationDec(WinAppTools.HotKey.CustomVirtualKey key, Windows.System.VirtualKeyModifiers modifiers, object extArgs)
        {
            var cv = (CamVisual)extArgs;

            if (CamVisual.Get3AAreaEnabled(cv.CameraContext, cv.CameraContext.HasExposureCompensationAbility) == false)
            {
                return true;
            }

            cv.EvDec();
            return true;
        }

        /// <summary>
        /// Three gates run in order: Get3AAreaEnabled with the exposure-compensation flag, a
        /// present camera, and HasAutoExposureAbility. If any one fails, the key is consumed
        /// without toggling IsAutoExposure.
        /// </summary>
        private bool KeyToggleAutoExposure(WinAppTools.HotKey.CustomVirtualKey key, Windows.System.VirtualKeyModifiers modifiers, object extArgs)
        {
            var cv = (CamVisual)extArgs;

            // Get3AAreaEnabled reads cv.CameraContext before the Camera null check below, so
            // CameraContext itself must be non-null for every view bound here.
            if (CamVisual.Get3AAreaEnabled(cv.CameraContext, cv.CameraContext.HasExposureCompensationAbility) == false)
            {
                return true;
            }

            if (cv.CameraContext.Camera == null)
            {
                return true;
            }


            if (cv.CameraContext.HasAutoExposureAbility == false)
            {
                return true;
            }

            cv.CameraContext.IsAutoExposure = !cv.CameraContext.IsAutoExposure;
            return true;
        }

        /// <summary>
        /// White balance uses the same Get3AAreaEnabled gate, but with HasWhiteBalanceAbility, and
        /// the step is left to WbInc.
        /// </summary>
        private bool KeyWhiteBalanceInc(WinAppTools.HotKey.CustomVirtualKey key, Windows.System.VirtualKeyModifiers modifiers, object extArgs)
        {
            var cv = (CamVisual)extArgs;

            if (CamVisual.Get3AAreaEnabled(cv.CameraContext, cv.CameraContext.HasWhiteBalanceAbility) == false)
            {
                return true;
            }

            cv.WbInc();
            return true;
        }

        /// <summary>
        /// Mirror of the increment handler: same white-balance gate, stepping down through WbDec.
        /// </summary>
        private bool KeyWhiteBalanceDec(WinAppTools.HotKey.CustomVirtualKey key, Windows.System.VirtualKeyModifiers modifiers, object extArgs)
        {
            var cv = (CamVisual)extArgs;

            if (CamVisual.Get3AAreaEnabled(cv.CameraContext, cv.CameraContext.HasWhiteBalanceAbility) == false)
            {
                return true;
            }

            cv.WbDec();
            return true;
        }
    }
}
