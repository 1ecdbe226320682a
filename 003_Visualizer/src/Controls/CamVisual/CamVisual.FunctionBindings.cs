/*
 * Pushes values from a CamVisual control into elements of its visual tree during a binding pass.
 * Update_ drives a pass in four steps. It hands obj to bindingsTracking, forwards each member of
 * obj to a per-member Update_ method, refreshes the resource and function bindings, and then
 * drains the queued function bindings through CompleteUpdate. Each Invoke_ method reads its inputs
 * through TryGet_ helpers, computes a value with a CamVisual Get method, and writes that value to
 * one target element through XamlBindingSetters. Every write shown is gated by one of the two
 * phase masks, so a pass that carries only the data-changed bit refreshes data bindings but skips
 * anything gated by PhaseZero.
 */
using System.Collections.Generic;
using BelreLix.BindingContext;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media.Imaging;
using Visualizer.Resources;

namespace Visualizer.Controls.CamVisual;

public sealed partial class CamVisual : BaseControl, IComponentConnector
{
    private partial class CamVisual_obj1_Bindings : IComponentConnector, ICamVisual_Bindings
    {
        // Phase 0 together with the "not phased" bit and the "data changed" bit.
        private const int PhaseZeroOrDataChanged = unchecked((int)0xC0000001);

        // Phase 0 together with the "not phased" bit.
        private const int PhaseZero = unchecked((int)0x80000001);

        /// <summary>
        /// Refreshes obj8's Visibility from the center animation state. The four inputs are read in
        /// order and the || chain short-circuits, so if the player cannot be read, none of the
        /// later getters run. Any failed read returns early and leaves obj8 as it was rather than
        /// writing a default.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetCenterAnimate_1834623556(int phase)
        {
            if (!TryGet_LottiePlayer(out AnimatedVisualPlayer player)
                || !TryGet_VisualMode(out CamVisualMode mode)
                || !TryGet_IsLoading(out bool isLoading)
                || !TryGet_CameraContext_FocusingStatus(out CameraContext.FocusStatus focusStatus))
            {
                return;
            }

            // GetCenterAnimate runs whenever all inputs were read, even on a phase that fails the
            // mask below. Only the write is gated, and this holds for every Invoke_ method in this
            // class.
            Visibility visibility = GetCenterAnimate(player, mode, isLoading, focusStatus);
            // Worked example: phase 0x40000000, the data-changed bit alone, ANDed with 0xC0000001
            // gives 0x40000000, so the write happens. A phase of 0 gives 0 and nothing is written.
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj8, visibility);
            }
        }

        /// <summary>
        /// Folds the three camera hint visibilities into one Visibility for obj9. If any of the
        /// three cannot be read, obj9 keeps its previous Visibility.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintVisibility_2260145114(int phase)
        {
            if (!TryGet_CameraAccessDeniedVisibility(out Visibility accessDenied)
                || !TryGet_CameraNoImageVisibility(out Visibility noImage)
                || !TryGet_DisplayStoppedVisibility(out Visibility displayStopped))
            {
                return;
            }

            Visibility visibility = GetCameraHintVisibility(accessDenied, noImage, displayStopped);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj9, visibility);
            }
        }

        /// <summary>
        /// The camera menu (obj11) depends only on ControlVisibility, so it is written only when
        /// that value can be read.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraMenuVisibility_1991831797(int phase)
        {
            if (!TryGet_ControlVisibility(out Visibility controlVisibility))
            {
                return;
            }

            Visibility visibility = GetCameraMenuVisibility(controlVisibility);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj11, visibility);
            }
        }

        /// <summary>
        /// The image menu (obj12) takes both ControlVisibility and VisualMode. VisualMode is not
        /// read when ControlVisibility fails.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetImageMenuVisibility_936902532(int phase)
        {
            if (!TryGet_ControlVisibility(out Visibility controlVisibility)
                || !TryGet_VisualMode(out CamVisualMode mode))
            {
                return;
            }

            Visibility visibility = GetImageMenuVisibility(controlVisibility, mode);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj12, visibility);
            }
        }

        /// <summary>
        /// Sets obj17.IsEnabled from the whole CameraContext object rather than from one of its
        /// properties. Nothing is written when the context cannot be read.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetDoFocusEnabled_2712724564(int phase)
        {
            if (!TryGet_CameraContext(out CameraContext context))
            {
                return;
            }

            bool isEnabled = GetDoFocusEnabled(context);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(obj17, isEnabled);
            }
        }

        /// <summary>
        /// The focus icon needs both the context and its FocusingStatus. The resulting
        /// SvgImageSource goes to obj18.Source with null as the setter's third argument, as in
        /// every Image_Source call in this class.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetFocusIcon_2105196327(int phase)
        {
            if (!TryGet_CameraContext(out CameraContext context)
                || !TryGet_CameraContext_FocusingStatus(out CameraContext.FocusStatus focusStatus))
            {
                return;
            }

            SvgImageSource icon = GetFocusIcon(context, focusStatus);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(obj18, icon, null);
            }
        }

        /// <summary>
        /// Maps EnhanceLevel, a double, to an icon on obj21. The level itself is not written
        /// anywhere by this method.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetEnhanceIcon_2535253278(int phase)
        {
            if (!TryGet_EnhanceLevel(out double enhanceLevel))
            {
                return;
            }

            SvgImageSource icon = GetEnhanceIcon(enhanceLevel);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(obj21, icon, null);
            }
        }

        /// <summary>
        /// The horizontal and vertical mirror icons are handled by two separate methods, writing
        /// obj22 and obj23. Each reads only its own Adjuster flag.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetHMirrorIcon_3427322311(int phase)
        {
            if (!TryGet_Adjuster_IsImageMirrorHorizontal(out bool isMirrored))
            {
                return;
            }

            SvgImageSource icon = GetHMirrorIcon(isMirrored);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(obj22, icon, null);
            }
        }

        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetVMirrorIcon_2557556103(int phase)
        {
            if (!TryGet_Adjuster_IsImageMirrorVertical(out bool isMirrored))
            {
                return;
            }

            SvgImageSource icon = GetVMirrorIcon(isMirrored);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(obj23, icon, null);
            }
        }

        /// <summary>
        /// The keystone icon depends on both tilt axes. If either ImageTiltX or ImageTiltY cannot
        /// be read, obj28 keeps its current icon.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetKeystoneIcon_2853560161(int phase)
        {
            if (!TryGet_Adjuster_ImageTiltX(out int tiltX)
                || !TryGet_Adjuster_ImageTiltY(out int tiltY))
            {
                return;
            }

            SvgImageSource icon = GetKeystoneIcon(tiltX, tiltY);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(obj28, icon, null);
            }
        }

        /// <summary>
        /// The rotation text (obj33) and the rotator icon (obj36, below) both come from
        /// ImageRotateDegree. Each reads the degree through its own TryGet_ call and writes its own
        /// target.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetRotateDegreeText_3145113911(int phase)
        {
            if (!TryGet_Adjuster_ImageRotateDegree(out int degree))
            {
                return;
            }

            string text = GetRotateDegreeText(degree);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj33, text, null);
            }
        }

        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetRotatorIcon_3145113911(int phase)
        {
            if (!TryGet_Adjuster_ImageRotateDegree(out int degree))
            {
                return;
            }

            SvgImageSource icon = GetRotatorIcon(degree);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(obj36, icon, null);
            }
        }

        /// <summary>
        /// The zoom text (obj41) and the zoomer icon (obj46, below) share ImageScale in the same
        /// way the rotation pair shares the degree.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomScaleText_4073759146(int phase)
        {
            if (!TryGet_Adjuster_ImageScale(out double scale))
            {
                return;
            }

            string text = GetZoomScaleText(scale);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj41, text, null);
            }
        }

        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerIcon_4073759146(int phase)
        {
            if (!TryGet_Adjuster_ImageScale(out double scale))
            {
                return;
            }

            SvgImageSource icon = GetZoomerIcon(scale);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(obj46, icon, null);
            }
        }

        /// <summary>
        /// The engineer bar (obj48) needs both the Config flag and VisualMode. The Config flag is
        /// read first, so a failed Config read skips the VisualMode read.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetEngineerBarVisibility_4026387736(int phase)
        {
            if (!TryGet_Config_IsEngineerMode(out bool isEngineerMode)
                || !TryGet_VisualMode(out CamVisualMode mode))
            {
                return;
            }

            Visibility visibility = GetEngineerBarVisibility(isEngineerMode, mode);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj48, visibility);
            }
        }

        /// <summary>
        /// This method and the next two call the same Get3AAreaEnabled helper with the
        /// CameraContext plus one capability flag. The flags are exposure compensation here for
        /// obj52, white balance for obj53 and focus for obj54. A change to that helper affects all
        /// three controls.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_3025861548(int phase)
        {
            if (!TryGet_CameraContext(out CameraContext context)
                || !TryGet_CameraContext_HasExposureCompensationAbility(out bool hasAbility))
            {
                return;
            }

            bool isEnabled = Get3AAreaEnabled(context, hasAbility);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(obj52, isEnabled);
            }
        }

        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_2908010148(int phase)
        {
            if (!TryGet_CameraContext(out CameraContext context)
                || !TryGet_CameraContext_HasWhiteBalanceAbility(out bool hasAbility))
            {
                return;
            }

            bool isEnabled = Get3AAreaEnabled(context, hasAbility);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(obj53, isEnabled);
            }
        }

        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_1770950707(int phase)
        {
            if (!TryGet_CameraContext(out CameraContext context)
                || !TryGet_CameraContext_HasFocusAbility(out bool hasAbility))
            {
                return;
            }

            bool isEnabled = Get3AAreaEnabled(context, hasAbility);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(obj54, isEnabled);
            }
        }

        /// <summary>
        /// Grid toggle enablement (obj55) depends only on VisualMode.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetGridToggleEnabled_1900427395(int phase)
        {
            if (!TryGet_VisualMode(out CamVisualMode mode))
            {
                return;
            }

            bool isEnabled = GetGridToggleEnabled(mode);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(obj55, isEnabled);
            }
        }

        /// <summary>
        /// Chooses the freezer icon for obj59 from Freezer.IsEnabled.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetFreezerIcon_1136411301(int phase)
        {
            if (!TryGet_Freezer_IsEnabled(out bool isFrozen))
            {
                return;
            }

            SvgImageSource icon = GetFreezerIcon(isFrozen);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(obj59, icon, null);
            }
        }

        /// <summary>
        /// Sets obj61's Opacity from GridToggle.IsEnabled. GetGridIcon below writes obj61's Source,
        /// so the same element receives two separate bindings from two different inputs.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetItemDisableOpacity_3727812216(int phase)
        {
            if (!TryGet_GridToggle_IsEnabled(out bool isEnabled))
            {
                return;
            }

            double opacity = GetItemDisableOpacity(isEnabled);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Opacity(obj61, opacity);
            }
        }

        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetGridIcon_4157381587(int phase)
        {
            if (!TryGet_IsGridOn(out bool isGridOn))
            {
                return;
            }

            SvgImageSource icon = GetGridIcon(isGridOn);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(obj61, icon, null);
            }
        }

        /// <summary>
        /// Five inputs feed the hint text on obj133: two visibilities and three localized strings
        /// from Locale. Any failed read, including a missing locale string, returns early and
        /// leaves the current text in place.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintText_3579224822(int phase)
        {
            if (!TryGet_CameraAccessDeniedVisibility(out Visibility accessDenied)
                || !TryGet_DisplayStoppedVisibility(out Visibility displayStopped)
                || !TryGet_Locale_CamAccessDenied(out string accessDeniedText)
                || !TryGet_Locale_CamNoImage(out string noImageText)
                || !TryGet_Locale_AppDisplayStoppedRestart(out string displayStoppedText))
            {
                return;
            }

            string text = GetCameraHintText(accessDenied, displayStopped, accessDeniedText, noImageText, displayStoppedText);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj133, text, null);
            }
        }

        /// <summary>
        /// Shows or hides the setting button (obj134) from the access-denied and display-stopped
        /// visibilities only.
        /// </summary>
        private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintSettingButtonVisibility_2434346341(int phase)
        {
            if (!TryGet_CameraAccessDeniedVisibility(out Visibility accessDenied)
                || !TryGet_DisplayStoppedVisibility(out Visibility displayStopped))
            {
                return;
            }

            Visibility visibility = GetCameraHintSettingButtonVisibility(accessDenied, displayStopped);
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj134, visibility);
            }
        }

        /// <summary>
        /// Drains the queued function bindings for this phase. Each pending delegate is called once
        /// with the same phase value.
        /// </summary>
        private void CompleteUpdate(int phase)
        {
            // The dictionary is swapped out before the loop. If a binding queues more work while
            // it runs, that work goes into the new dictionary instead of changing the one being
            // enumerated, which would make enumeration throw InvalidOperationException. Such work
            // waits for the next CompleteUpdate call.
            Dictionary<string, InvokeFunctionDelegate> pending = PendingFunctionBindings;
            PendingFunctionBindings = new Dictionary<string, InvokeFunctionDelegate>();
            // Dictionary value order is not defined, so pending bindings must not depend on
            // running in a particular order among themselves.
            foreach (InvokeFunctionDelegate binding in pending.Values)
            {
                binding(phase);
            }
        }

        /// <summary>
        /// Runs one binding pass for obj. Child listeners are updated first, even when obj is null.
        /// With a null obj every per-member step is skipped, but the resource and function steps
        /// after the null check still run.
        /// </summary>
        private void Update_(CamVisual obj, int phase)
        {
            bindingsTracking.UpdateChildListeners_(obj);
            if (obj is not null)
            {
                // Data members are refreshed under the wider mask, so a pass with only the
                // data-changed bit still reaches them.
                if ((phase & PhaseZeroOrDataChanged) != 0)
                {
                    Update_ReservedTitleHeight(obj.ReservedTitleHeight, phase);
                    Update_VisualMode(obj.VisualMode, phase);
                    Update_CropAreaDragCommand(obj.CropAreaDragCommand, phase);
                    Update_Adjuster(obj.Adjuster, phase);
                    Update_me(obj.me, phase);
                    Update_LottiePlayer(obj.LottiePlayer, phase);
                    Update_IsLoading(obj.IsLoading, phase);
                    Update_CameraContext(obj.CameraContext, phase);
                    Update_CameraAccessDeniedVisibility(obj.CameraAccessDeniedVisibility, phase);
                    Update_CameraNoImageVisibility(obj.CameraNoImageVisibility, phase);
                    Update_DisplayStoppedVisibility(obj.DisplayStoppedVisibility, phase);
                    Update_Locale(obj.Locale, phase);
                    Update_CameraAccessRestartHintVisibility(obj.CameraAccessRestartHintVisibility, phase);
                    Update_Config(obj.Config, phase);
                    Update_ControlVisibility(obj.ControlVisibility, phase);
                }
                // Members behind the narrower PhaseZero mask (ImageOperatorMenuStack, ControlGrid,
                // MainMenuStack and CameraMenu) are skipped when only the data-changed bit is set.
                // For example, 0x40000000 & 0x80000001 is 0.
                if ((phase & PhaseZero) != 0)
                {
                    Update_ImageOperatorMenuStack(obj.ImageOperatorMenuStack, phase);
                }
                if ((phase & PhaseZeroOrDataChanged) != 0)
                {
                    Update_EnhanceLevel(obj.EnhanceLevel, phase);
                }
                if ((phase & PhaseZero) != 0)
                {
                    Update_ControlGrid(obj.ControlGrid, phase);
                }
                if ((phase & PhaseZeroOrDataChanged) != 0)
                {
                    Update_IsGridOn(obj.IsGridOn, phase);
                }
                if ((phase & PhaseZero) != 0)
                {
                    Update_MainMenuStack(obj.MainMenuStack, phase);
                }
                // Freezer and GridToggle are passed along here, and their IsEnabled values later
                // feed the freezer icon and the grid opacity bindings.
                if ((phase & PhaseZeroOrDataChanged) != 0)
                {
                    Update_Freezer(obj.Freezer, phase);
                    Update_GridToggle(obj.GridToggle, phase);
                    Update_FilterList(obj.FilterList, phase);
                    Update_SelectedFilter(obj.SelectedFilter, phase);
                    Update_ExposureCompensationValueConverter(obj.ExposureCompensationValueConverter, phase);
                    Update_IsFixImageSizeChanged(obj.IsFixImageSizeChanged, phase);
                }
                if ((phase & PhaseZero) != 0)
                {
                    Update_CameraMenu(obj.CameraMenu, phase);
                }
            }

            // Resource URIs and function bindings are refreshed after all member steps and whether
            // or not obj is null. The shown resource updater acts only under PhaseZero.
            Update_Visualizer_Resources_AssetsUri_LightOff(AssetsUri.LightOff, phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerMaxHeight_1900427395(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerHorizontalAlignment_1900427395(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerVerticalAlignment_1900427395(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerMapVisibility_2854058293(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetLineGridVisibility_1900427395(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCenterAnimate_1834623556(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintVisibility_2260145114(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraMenuVisibility_1991831797(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetImageMenuVisibility_936902532(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetDoFocusEnabled_2712724564(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetFocusIcon_2105196327(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetEnhanceIcon_2535253278(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetHMirrorIcon_3427322311(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetVMirrorIcon_2557556103(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetKeystoneIcon_2853560161(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetRotateDegreeText_3145113911(phase);
            Update_Visualizer_Resources_AssetsUri_RotateRight(AssetsUri.RotateRight, phase);
            Update_Visualizer_Resources_AssetsUri_RotateLeft(AssetsUri.RotateLeft, phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetRotatorIcon_3145113911(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomScaleText_4073759146(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerIcon_4073759146(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetEngineerBarVisibility_4026387736(phase);
            Update_Visualizer_Resources_AssetsUri_MainMenu(AssetsUri.MainMenu, phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_3025861548(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_2908010148(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_1770950707(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetGridToggleEnabled_1900427395(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetFreezerIcon_1136411301(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetItemDisableOpacity_3727812216(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetGridIcon_4157381587(phase);
            Update_Visualizer_Resources_AssetsUri_Filter(AssetsUri.Filter, phase);
            Update_Visualizer_Resources_AssetsUri_Afc(AssetsUri.Afc, phase);
            Update_Visualizer_Resources_AssetsUri_Wb(AssetsUri.Wb, phase);
            Update_Visualizer_Resources_AssetsUri_Exposure(AssetsUri.Exposure, phase);
            Update_Visualizer_Resources_AssetsUri_Resolution(AssetsUri.Resolution, phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintText_3579224822(phase);
            Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintSettingButtonVisibility_2434346341(phase);
            // CompleteUpdate comes last, so any function bindings queued into
            // PendingFunctionBindings by the calls above run with this same phase before Update_
            // returns.
            CompleteUpdate(phase);
        }

        /// <summary>
        /// Converts the LightOff asset string to a System.Uri through
        /// XamlBindingHelper.ConvertValue and sets it as obj3's SvgImageSource.UriSource. It acts
        /// only under PhaseZero, so a data-changed-only pass leaves the image source as it is.
        /// </summary>
        private void Update_Visualizer_Resources_AssetsUri_LightOff(string obj, int phase)
        {
            if ((phase & PhaseZero) != 0)
            {
                var uri = (System.Uri)XamlBindingHelper.ConvertValue(typeof(System.Uri), obj);
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Media_Imaging_SvgImageSource_UriSource(obj3, uri, null);
            }
        }

        /// <summary>
        /// Copies ReservedTitleHeight, a GridLength, straight into obj5's RowDefinition.Height
        /// without conversion. It uses the wider mask, so a data-changed-only pass also updates the
        /// row height.
        /// </summary>
        private void Update_ReservedTitleHeight(GridLength obj, int phase)
        {
            if ((phase & PhaseZeroOrDataChanged) != 0)
            {
                XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_RowDefinition_Height(obj5, obj);
            }
        }
    }
}
