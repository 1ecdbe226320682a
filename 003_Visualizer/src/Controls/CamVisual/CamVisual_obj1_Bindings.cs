/*
 * Pushes values from the camera view's bound sources into its named UI elements, with one Update_
 * method for each node of a binding path. A parent node such as Adjuster, CameraContext, Locale or
 * Config first hands its new object to bindingsTracking. Then, when the object is non-null and the
 * phase qualifies, it passes each child property to that property's own updater. Leaf updaters do
 * one of two things: they write a value, converted or not, straight to an element field such as
 * obj6 or obj11 through XamlBindingSetters, or they store an Invoke_ delegate for a CamVisual
 * method in PendingFunctionBindings under a fixed string key instead of calling it. Every setter
 * call and queue entry is gated on a phase bit mask, so an updater can be called on any refresh
 * and acts only for the phases it accepts.
 */
namespace Visualizer.Controls.CamVisual {
    [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.IUIElementOverrides")]
    public sealed partial class CamVisual : global::Visualizer.Controls.BaseControl, global::Microsoft.UI.Xaml.Markup.IComponentConnector {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Markup.IComponentConnector")]
        private partial class CamVisual_obj1_Bindings : global::Microsoft.UI.Xaml.Markup.IComponentConnector, ICamVisual_Bindings {

            // Update methods for each path node used in binding steps.
            private void Update_VisualMode(global::Visualizer.Controls.CamVisual.CamVisualMode obj, int phase) {
                // Nine function bindings that depend on the mode are queued before the direct
                // setters run. There is no null check on obj here, so they are queued for any
                // value passed in, subject only to each callee's own phase test.
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerMaxHeight_1900427395(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerHorizontalAlignment_1900427395(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerVerticalAlignment_1900427395(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerMapVisibility_2854058293(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetLineGridVisibility_1900427395(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCenterAnimate_1834623556(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetImageMenuVisibility_936902532(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetEngineerBarVisibility_4026387736(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetGridToggleEnabled_1900427395(phase);
                // Int32.MinValue is bit 31, so the mask covers bits 31, 30 and 0. For example,
                // phase 1 gives 1 & mask = 1 and the setters run, while phase 2 gives 0 and every
                // setter below is skipped.
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    // The ZoomerMap element receives the mode itself, with no converter.
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Visualizer_Controls_Common_ZoomerMap_CamVisualMode(obj6, obj);
                    // Each setter looks up its converter and calls Convert again. The cast then
                    // unboxes the result, so a converter that returns another type throws
                    // InvalidCastException here, and one that returns null throws
                    // NullReferenceException.
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_HorizontalAlignment(obj11, (global::Microsoft.UI.Xaml.HorizontalAlignment)LookupConverter("CamVisualMode2MenuHorizontalAlignmentConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.HorizontalAlignment), null, null));
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_VerticalAlignment(obj11, (global::Microsoft.UI.Xaml.VerticalAlignment)LookupConverter("CamVisualMode2MenuVerticalAlignmentConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.VerticalAlignment), null, null));
                    // obj12 takes only the horizontal menu alignment, while obj11 above takes both
                    // horizontal and vertical.
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_HorizontalAlignment(obj12, (global::Microsoft.UI.Xaml.HorizontalAlignment)LookupConverter("CamVisualMode2MenuHorizontalAlignmentConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.HorizontalAlignment), null, null));
                    // Every flyout in this block gets its placement from the same converter and
                    // input, so they all switch placement together when the mode changes.
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_Placement(obj19, (global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode)LookupConverter("CamVisualMode2FlyoutPlacementConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode), null, null));
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_Placement(obj24, (global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode)LookupConverter("CamVisualMode2FlyoutPlacementConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode), null, null));
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_Placement(obj29, (global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode)LookupConverter("CamVisualMode2FlyoutPlacementConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode), null, null));
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_Placement(obj37, (global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode)LookupConverter("CamVisualMode2FlyoutPlacementConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode), null, null));
                    // ScaleX and ScaleY of obj47 come from the same converter and the same input,
                    // so the scale stays uniform. The converter is still invoked once for each
                    // axis.
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Media_ScaleTransform_ScaleX(obj47, (System.Double)LookupConverter("CamVisualPip2SmallScaleConverter").Convert(obj, typeof(System.Double), null, null));
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Media_ScaleTransform_ScaleY(obj47, (System.Double)LookupConverter("CamVisualPip2SmallScaleConverter").Convert(obj, typeof(System.Double), null, null));
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_Placement(obj58, (global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode)LookupConverter("CamVisualMode2FlyoutPlacementConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode), null, null));
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_Placement(obj65, (global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode)LookupConverter("CamVisualMode2FlyoutPlacementConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode), null, null));
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_Placement(obj69, (global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode)LookupConverter("CamVisualMode2FlyoutPlacementConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode), null, null));
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_Placement(obj81, (global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode)LookupConverter("CamVisualMode2FlyoutPlacementConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode), null, null));
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_Placement(obj91, (global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode)LookupConverter("CamVisualMode2FlyoutPlacementConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode), null, null));
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_Placement(obj102, (global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode)LookupConverter("CamVisualMode2FlyoutPlacementConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode), null, null));
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_Placement(obj107, (global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode)LookupConverter("CamVisualMode2FlyoutPlacementConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode), null, null));
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_Placement(obj129, (global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode)LookupConverter("CamVisualMode2FlyoutPlacementConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode), null, null));
                }
            }
            /// <summary>
            /// GetZoomerMaxHeight is not called here; only its Invoke_ delegate is recorded under
            /// its key. Because the dictionary indexer replaces an existing entry, several triggers
            /// before the pending set is handled leave one entry, not duplicates.
            /// </summary>
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerMaxHeight_1900427395(int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerMaxHeight_1900427395"] = Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerMaxHeight_1900427395;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerHorizontalAlignment_1900427395(int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerHorizontalAlignment_1900427395"] = Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerHorizontalAlignment_1900427395;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerVerticalAlignment_1900427395(int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerVerticalAlignment_1900427395"] = Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerVerticalAlignment_1900427395;
                }
            }
            /// <summary>
            /// The RelayCommand, which takes an (int, int) tuple, goes to obj6, the same ZoomerMap
            /// element that receives the visual mode.
            /// </summary>
            private void Update_CropAreaDragCommand(global::CommunityToolkit.Mvvm.Input.RelayCommand<global::System.ValueTuple<int, int>> obj, int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Visualizer_Controls_Common_ZoomerMap_CropAreaDragCommand(obj6, obj, null);
                }
            }
            /// <summary>
            /// UpdateChildListeners_Adjuster is called before the null check, so it also receives
            /// null. When obj is null, none of the six child updaters run, and the slider, toggle
            /// and icon targets keep whatever this path last wrote.
            /// </summary>
            private void Update_Adjuster(global::BelreLix.ImageFlow.Flow.Adjuster obj, int phase) {
                bindingsTracking.UpdateChildListeners_Adjuster(obj);
                if (obj != null && (phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    Update_Adjuster_ImageScale(obj.ImageScale, phase);
                    Update_Adjuster_IsImageMirrorVertical(obj.IsImageMirrorVertical, phase);
                    Update_Adjuster_IsImageMirrorHorizontal(obj.IsImageMirrorHorizontal, phase);
                    Update_Adjuster_ImageTiltY(obj.ImageTiltY, phase);
                    Update_Adjuster_ImageTiltX(obj.ImageTiltX, phase);
                    Update_Adjuster_ImageRotateDegree(obj.ImageRotateDegree, phase);
                }
            }
            /// <summary>
            /// One scale change queues three function bindings and also sets slider obj39. The raw
            /// scale does not go to the slider directly; it is passed through ZoomScaleConverter
            /// first.
            /// </summary>
            private void Update_Adjuster_ImageScale(System.Double obj, int phase) {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerMapVisibility_2854058293(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomScaleText_4073759146(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerIcon_4073759146(phase);
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_RangeBase_Value(obj39, (System.Double)LookupConverter("ZoomScaleConverter").Convert(obj, typeof(System.Double), null, null));
                }
            }
            /// <summary>
            /// The callee has its own phase test, which is why no phase check appears here.
            /// GetZoomerMapVisibility is reached from three paths: VisualMode, Adjuster.ImageScale
            /// and this one.
            /// </summary>
            private void Update_me(global::Visualizer.Controls.BaseControl obj, int phase) {
                bindingsTracking.UpdateChildListeners_me(obj);
                // A null control queues nothing, but bindingsTracking above has still been given
                // the null.
                if (obj != null) {
                    Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerMapVisibility_2854058293(phase);
                }
            }
            /// <summary>
            /// Suppose VisualMode, ImageScale and me all change in one pass. The same key is
            /// assigned three times and the dictionary keeps a single delegate.
            /// </summary>
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerMapVisibility_2854058293(int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerMapVisibility_2854058293"] = Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerMapVisibility_2854058293;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetLineGridVisibility_1900427395(int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetLineGridVisibility_1900427395"] = Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetLineGridVisibility_1900427395;
                }
            }
            /// <summary>
            /// Only a non-null player queues the centre animation binding. Setting the player to
            /// null leaves the pending set unchanged.
            /// </summary>
            private void Update_LottiePlayer(global::Microsoft.UI.Xaml.Controls.AnimatedVisualPlayer obj, int phase) {
                if (obj != null) {
                    Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCenterAnimate_1834623556(phase);
                }
            }
            /// <summary>
            /// The Boolean value is not read. A change only re-queues the centre animation
            /// function, which has to produce the new result on its own.
            /// </summary>
            private void Update_IsLoading(System.Boolean obj, int phase) {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCenterAnimate_1834623556(phase);
            }
            /// <summary>
            /// Listeners are refreshed first, for null too. The two blocks below differ in their
            /// gates: child properties need both a non-null context and a matching phase, while the
            /// five function bindings need only a non-null context, because each callee tests the
            /// phase itself.
            /// </summary>
            private void Update_CameraContext(global::BelreLix.BindingContext.CameraContext obj, int phase) {
                bindingsTracking.UpdateChildListeners_CameraContext(obj);
                if (obj != null && (phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    // Only FocusingStatus feeds an updater shown in this class. The three ability
                    // flags are each passed to their own updater.
                    Update_CameraContext_FocusingStatus(obj.FocusingStatus, phase);
                    Update_CameraContext_HasExposureCompensationAbility(obj.HasExposureCompensationAbility, phase);
                    Update_CameraContext_HasWhiteBalanceAbility(obj.HasWhiteBalanceAbility, phase);
                    Update_CameraContext_HasFocusAbility(obj.HasFocusAbility, phase);
                }
                if (obj != null) {
                    Update_Visualizer_Controls_CamVisual_CamVisual_M_GetDoFocusEnabled_2712724564(phase);
                    Update_Visualizer_Controls_CamVisual_CamVisual_M_GetFocusIcon_2105196327(phase);
                    // The three Get3AAreaEnabled entries use different key suffixes, so they are
                    // three separate pending entries and none replaces another.
                    Update_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_3025861548(phase);
                    Update_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_2908010148(phase);
                    Update_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_1770950707(phase);
                }
            }
            /// <summary>
            /// A focus status change affects two things: the centre animation and the focus icon.
            /// The status value itself is passed on to neither.
            /// </summary>
            private void Update_CameraContext_FocusingStatus(global::BelreLix.BindingContext.CameraContext.FocusStatus obj, int phase) {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCenterAnimate_1834623556(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetFocusIcon_2105196327(phase);
            }
            /// <summary>
            /// This key is reached from four paths: VisualMode, LottiePlayer, IsLoading and
            /// CameraContext.FocusingStatus. If all four fire on phase 1, the key is assigned four
            /// times and ends up holding one delegate.
            /// </summary>
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCenterAnimate_1834623556(int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetCenterAnimate_1834623556"] = Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetCenterAnimate_1834623556;
                }
            }
            /// <summary>
            /// An access-denied change refreshes three hint bindings: hint visibility, hint text
            /// and the setting button's visibility.
            /// </summary>
            private void Update_CameraAccessDeniedVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase) {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintVisibility_2260145114(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintText_3579224822(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintSettingButtonVisibility_2434346341(phase);
            }
            /// <summary>
            /// Unlike the access-denied and display-stopped paths, a no-image change re-queues only
            /// the hint visibility. The hint text and setting button bindings are not touched.
            /// </summary>
            private void Update_CameraNoImageVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase) {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintVisibility_2260145114(phase);
            }
            /// <summary>
            /// Display-stopped changes queue the same three hint bindings as the access-denied
            /// path.
            /// </summary>
            private void Update_DisplayStoppedVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase) {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintVisibility_2260145114(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintText_3579224822(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintSettingButtonVisibility_2434346341(phase);
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintVisibility_2260145114(int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintVisibility_2260145114"] = Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintVisibility_2260145114;
                }
            }
            /// <summary>
            /// Twenty-eight localized strings are each passed to their own updater, in the order
            /// listed. A null Locale refreshes none of them, although bindingsTracking is still
            /// updated first.
            /// </summary>
            private void Update_Locale(global::Visualizer.Languages.Localization obj, int phase) {
                bindingsTracking.UpdateChildListeners_Locale(obj);
                if (obj != null && (phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    Update_Locale_CamAccessRestoredRestart(obj.CamAccessRestoredRestart, phase);
                    Update_Locale_CamLed(obj.CamLed, phase);
                    Update_Locale_CamFreeze(obj.CamFreeze, phase);
                    Update_Locale_CamGrid(obj.CamGrid, phase);
                    Update_Locale_CamFilter(obj.CamFilter, phase);
                    Update_Locale_CamFocus(obj.CamFocus, phase);
                    Update_Locale_CamAfLock(obj.CamAfLock, phase);
                    Update_Locale_CamWhiteBalance(obj.CamWhiteBalance, phase);
                    Update_Locale_CamAwLock(obj.CamAwLock, phase);
                    Update_Locale_CamExposure(obj.CamExposure, phase);
                    Update_Locale_CamAeLock(obj.CamAeLock, phase);
                    Update_Locale_CamResolution(obj.CamResolution, phase);
                    Update_Locale_CamCamera(obj.CamCamera, phase);
                    Update_Locale_CamResetDefault(obj.CamResetDefault, phase);
                    Update_Locale_CamAiMic(obj.CamAiMic, phase);
                    Update_Locale_CamFirmware(obj.CamFirmware, phase);
                    Update_Locale_CamAcRate(obj.CamAcRate, phase);
                    Update_Locale_CamScale(obj.CamScale, phase);
                    Update_Locale_CamBrightness(obj.CamBrightness, phase);
                    Update_Locale_CamContrast(obj.CamContrast, phase);
                    Update_Locale_CamGamma(obj.CamGamma, phase);
                    Update_Locale_CamHue(obj.CamHue, phase);
                    Update_Locale_CamSaturation(obj.CamSaturation, phase);
                    Update_Locale_CamSharpness(obj.CamSharpness, phase);
                    Update_Locale_CamAccessDenied(obj.CamAccessDenied, phase);
                    Update_Locale_CamNoImage(obj.CamNoImage, phase);
                    Update_Locale_AppDisplayStoppedRestart(obj.AppDisplayStoppedRestart, phase);
                    Update_Locale_CamAccessDeniedGoSetting(obj.CamAccessDeniedGoSetting, phase);
                }
            }
            /// <summary>
            /// obj10 gets its Text from this string, while its Visibility comes separately from
            /// Update_CameraAccessRestartHintVisibility. The two sources can change independently.
            /// </summary>
            private void Update_Locale_CamAccessRestoredRestart(global::System.String obj, int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj10, obj, null);
                }
            }
            private void Update_CameraAccessRestartHintVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj10, obj);
                }
            }
            /// <summary>
            /// IsEngineerMode is the only ICommonConfig member read on this path.
            /// </summary>
            private void Update_Config(global::Visualizer.Settings.ICommonConfig obj, int phase) {
                bindingsTracking.UpdateChildListeners_Config(obj);
                if (obj != null && (phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    Update_Config_IsEngineerMode(obj.IsEngineerMode, phase);
                }
            }
            /// <summary>
            /// The engineer bar visibility is queued, and obj11's IsCircle is set through
            /// BoolToInverseConverter. obj11 also receives its alignments from the VisualMode path,
            /// so this element is driven by both Config and VisualMode.
            /// </summary>
            private void Update_Config_IsEngineerMode(System.Boolean obj, int phase) {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetEngineerBarVisibility_4026387736(phase);
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Visualizer_Controls_CustomControl_CustomCircularBorder_IsCircle(obj11, (System.Boolean)LookupConverter("BoolToInverseConverter").Convert(obj, typeof(System.Boolean), null, null));
                }
            }
            /// <summary>
            /// The visibility value is not read. It only triggers the camera menu and image menu
            /// function bindings, and the image menu binding is also queued from VisualMode.
            /// </summary>
            private void Update_ControlVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase) {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraMenuVisibility_1991831797(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetImageMenuVisibility_936902532(phase);
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraMenuVisibility_1991831797(int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetCameraMenuVisibility_1991831797"] = Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraMenuVisibility_1991831797;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetImageMenuVisibility_936902532(int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetImageMenuVisibility_936902532"] = Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetImageMenuVisibility_936902532;
                }
            }
            /// <summary>
            /// ToggleButton.IsChecked is a nullable Boolean, so the plain bool is wrapped before it
            /// is set. The vertical flag goes to obj15 and also queues the vertical mirror icon.
            /// </summary>
            private void Update_Adjuster_IsImageMirrorVertical(System.Boolean obj, int phase) {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetVMirrorIcon_2557556103(phase);
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ToggleButton_IsChecked(obj15, new global::System.Nullable<global::System.Boolean>(obj), null);
                }
            }
            /// <summary>
            /// The horizontal flag goes to obj16 in the same wrapped form and queues the horizontal
            /// mirror icon.
            /// </summary>
            private void Update_Adjuster_IsImageMirrorHorizontal(System.Boolean obj, int phase) {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetHMirrorIcon_3427322311(phase);
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ToggleButton_IsChecked(obj16, new global::System.Nullable<global::System.Boolean>(obj), null);
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetDoFocusEnabled_2712724564(int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetDoFocusEnabled_2712724564"] = Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetDoFocusEnabled_2712724564;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetFocusIcon_2105196327(int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetFocusIcon_2105196327"] = Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetFocusIcon_2105196327;
                }
            }
            private void Update_ImageOperatorMenuStack(global::Microsoft.UI.Xaml.Controls.StackPanel obj, int phase) {
                // This mask leaves out bit 30. For example, phase 1 << 30 gives (1 << 30) &
                // (Int32.MinValue | 1) = 0, so a phase that carries only bit 30 does not reassign
                // the pass-through element.
                if ((phase & (global::System.Int32.MinValue | (1 << 0))) != 0) {
                    // The four flyouts obj19, obj24, obj29 and obj37 get the stack panel as their
                    // overlay pass-through element. The same four flyouts also get their placement
                    // from the VisualMode path.
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_OverlayInputPassThroughElement(obj19, obj, null);
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_OverlayInputPassThroughElement(obj24, obj, null);
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_OverlayInputPassThroughElement(obj29, obj, null);
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_OverlayInputPassThroughElement(obj37, obj, null);
                }
            }
            /// <summary>
            /// The enhance level is written to obj20 unchanged, without a converter, after the
            /// enhance icon binding has been queued.
            /// </summary>
            private void Update_EnhanceLevel(System.Double obj, int phase) {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetEnhanceIcon_2535253278(phase);
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_RangeBase_Value(obj20, obj);
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetEnhanceIcon_2535253278(int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetEnhanceIcon_2535253278"] = Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetEnhanceIcon_2535253278;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetHMirrorIcon_3427322311(int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetHMirrorIcon_3427322311"] = Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetHMirrorIcon_3427322311;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetVMirrorIcon_2557556103(int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetVMirrorIcon_2557556103"] = Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetVMirrorIcon_2557556103;
                }
            }
            /// <summary>
            /// Tilt Y sets slider obj25 and tilt X sets obj26. Both queue the keystone icon under
            /// one key, so a full Adjuster refresh assigns that key twice but leaves a single
            /// entry.
            /// </summary>
            private void Update_Adjuster_ImageTiltY(System.Int32 obj, int phase) {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetKeystoneIcon_2853560161(phase);
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_RangeBase_Value(obj25, obj);
                }
            }
            private void Update_Adjuster_ImageTiltX(System.Int32 obj, int phase) {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetKeystoneIcon_2853560161(phase);
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_RangeBase_Value(obj26, obj);
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetKeystoneIcon_2853560161(int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetKeystoneIcon_2853560161"] = Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetKeystoneIcon_2853560161;
                }
            }
            /// <summary>
            /// A rotation change does three things: it queues the degree text and the rotator icon,
            /// both with the same key suffix, and it writes the degree to slider obj31.
            /// </summary>
            private void Update_Adjuster_ImageRotateDegree(System.Int32 obj, int phase) {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetRotateDegreeText_3145113911(phase);
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetRotatorIcon_3145113911(phase);
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_RangeBase_Value(obj31, obj);
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetRotateDegreeText_3145113911(int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 30) | (1 << 0))) != 0) {
                    PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetRotateDegreeText_3145113911"] = Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetRotateDegreeText_3145113911;
                }
            }
            /// <summary>
            /// Like the menu stack path, this mask leaves out bit 30. The asset string is turned
            /// into an ImageSource by XamlBindingHelper.ConvertValue before obj34's Source is set.
            /// </summary>
            private void Update_Visualizer_Resources_AssetsUri_RotateRight(System.String obj, int phase) {
                if ((phase & (global::System.Int32.MinValue | (1 << 0))) != 0) {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(obj34, (global::Microsoft.UI.Xaml.Media.ImageSource)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.ImageSource), obj), null);
                }
            }
        }
    }
}
