/*
 * Pushes the control's bound property values into its UI elements, queues function bindings for
 * later evaluation, and copies two values back from the UI into the data. Each Update_ method
 * receives one property's current value and a phase bit set. It acts only when phase has bit 0, 30
 * or 31 set. It then either calls a static setter in MainControl.XamlBindingSetters on one or more
 * target elements, or stores a delegate in PendingFunctionBindings under a fixed string key.
 * Several properties fan out to many elements, and several queue the same function-binding key, so
 * one key can be requested from more than one path. The UpdateTwoWay_ handlers run in the opposite
 * direction and are gated on initialized and a non-null dataRoot.
 */
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using System;
using System.Linq;
using System.Text;
using Visualizer.Trace;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Visualizer.Controls.AppWidget;
using Visualizer.Controls.Brush;
using Visualizer.Controls.CamVisual;
using WinRT;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Shapes;
using Microsoft.UI.Xaml.Controls;
using Windows.Graphics.Imaging;
using Windows.UI.Popups;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Composition;
using OpenCvSharp;
using Windows.Graphics.Printing;
using System.Drawing.Printing;
using PdfSharp;
using System.Drawing;
using Microsoft.UI.Text;

namespace Visualizer
{
    public sealed partial class MainControl : global::Visualizer.Controls.BaseControl, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        private partial class MainControl_obj1_Bindings :
            global::Microsoft.UI.Xaml.Markup.IComponentConnector,
            MainControl.IMainControl_Bindings
        {
            // Update methods.
            private void Update_ChangerVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                // The mask is bits 0, 30 and 31, and any one of them is enough. For example, phase
                // 1 passes (1 & mask = 1), phase 4 is skipped (4 & mask = 0), and phase 1 << 30
                // passes. Because 1 << 31 is int.MinValue in C#, the mask as an int is negative
                // (-1073741823), but the test only checks for a nonzero result.
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // Only obj15 gets the plain UIElement.Visibility. obj15 is also the element
                    // whose AppWidgetMode is read back in UpdateTwoWay_15_AppWidgetMode.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj15, obj);
                    // obj17 through obj23 receive the value through their AppChangerVisibility
                    // property rather than through UIElement.Visibility. This is the same
                    // seven-element range that Update_InvokeAppWidgetChangerCommand wires.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppWidgetBase_AppChangerVisibility(obj17, obj);
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppWidgetBase_AppChangerVisibility(obj18, obj);
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppWidgetBase_AppChangerVisibility(obj19, obj);
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppWidgetBase_AppChangerVisibility(obj20, obj);
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppWidgetBase_AppChangerVisibility(obj21, obj);
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppWidgetBase_AppChangerVisibility(obj22, obj);
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppWidgetBase_AppChangerVisibility(obj23, obj);
                }
            }


            // Update methods.
            // Property: property Stretch ContentStretch {get;}
            private void Update_ContentStretch(global::Microsoft.UI.Xaml.Media.Stretch obj, int phase)
            {
                // A single Stretch value drives seven elements, so changing ContentStretch updates
                // all of them in one pass.
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // obj16 gets the value as an AppGlobal property. It is the same element that
                    // receives IsBrushEnable, IsMagnifierEnable, WindowRatioMode and WindowStatus
                    // elsewhere in this class.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppGlobal_ContentStretch(obj16, obj);
                    // obj29 through obj32 and later obj42 and obj43 are set through
                    // Viewbox.Stretch.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Viewbox_Stretch(obj29, obj);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Viewbox_Stretch(obj30, obj);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Viewbox_Stretch(obj31, obj);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Viewbox_Stretch(obj32, obj);
                    // obj33 is set through Image.Stretch instead. It is also the Image whose
                    // Source is set from StopMotionBitmap.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Stretch(obj33, obj);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Viewbox_Stretch(obj42, obj);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Viewbox_Stretch(obj43, obj);
                }
            }


            // Update methods.
            // Property: property bool IsBrushMode {set;get;}
            private void Update_IsBrushMode(System.Boolean obj, int phase)
            {
                // The three function bindings are queued before the direct setter runs. Each queue
                // helper applies the same phase mask itself, so for a phase without bits 0, 30 or
                // 31 nothing is queued and nothing is set.
                Update_Visualizer_MainControl_M_GetBrushPanelVisibility_514496046(phase);
                // This key is also queued from Update_Microsoft_UI_Xaml_Visibility_Visible, so it
                // is refreshed when either input changes.
                Update_Visualizer_MainWindow_M_BoolToVisibility_3969471579(phase);
                // Update_IsMagnifierEnabled queues the same GetGlobalToolVisibility key, so brush
                // mode and magnifier state feed one shared function binding.
                Update_Visualizer_MainControl_M_GetGlobalToolVisibility_3906592520(phase);
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // obj16 receives the raw bool. The visibility values reach other elements only
                    // through the queued function bindings above.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppGlobal_IsBrushEnable(obj16, obj);
                }
            }


            // Update methods.
            // Property: property bool IsMagnifierEnabled {get;}
            private void Update_IsMagnifierEnabled(System.Boolean obj, int phase)
            {
                // This BoolToVisibility key differs from the one IsBrushMode queues, but both are
                // also queued by Update_Microsoft_UI_Xaml_Visibility_Visible.
                Update_Visualizer_MainWindow_M_BoolToVisibility_3979834663(phase);
                // Shared with Update_IsBrushMode, so a change to either property leaves the same
                // key in PendingFunctionBindings.
                Update_Visualizer_MainControl_M_GetGlobalToolVisibility_3906592520(phase);
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The data property IsMagnifierEnabled lands on a property named
                    // IsMagnifierEnable on obj16.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppGlobal_IsMagnifierEnable(obj16, obj);
                }
            }


            // Update methods.
            // Property: property WindowRatioMode WindowRatioMode {get;}
            private void Update_WindowRatioMode(global::Visualizer.Controls.AppWidget.WindowRatioMode obj, int phase)
            {
                // The enum value is passed to obj16 unchanged. No converter or function binding is
                // involved.
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // obj16 is the only target for WindowRatioMode in this class.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppGlobal_WindowRatioMode(obj16, obj);
                }
            }


            // Update methods.
            // Property: property MainWindow HostWindow {get;}
            private void Update_HostWindow(global::Visualizer.MainWindow obj, int phase)
            {
                // The child listeners are refreshed before the phase and null checks. That refresh
                // therefore runs for every phase and also when obj is null.
                this.bindingsTracking.UpdateChildListeners_HostWindow(obj);
                // When HostWindow is null, WindowStatus is not walked, so obj16 keeps whatever
                // WindowStatus it last received.
                if (obj != null && (phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // Walk through any sub expressions.
                    // .WindowStatus
                    Update_HostWindow_WindowStatus(obj.WindowStatus, phase);
                }
            }


            // Update methods.
            // Property: property CustomWindowStatus WindowStatus {get;}
            private void Update_HostWindow_WindowStatus(global::Visualizer.CustomWindowStatus obj, int phase)
            {
                // This is reached only through Update_HostWindow with a non-null host window. The
                // value itself may still be null and is passed on as is.
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // obj16 receives the status object directly.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppGlobal_WindowStatus(obj16, obj);
                }
            }


            // Update methods.
            private void Update_CounterCommand(global::CommunityToolkit.Mvvm.Input.RelayCommand<System.DateTime> obj, int phase)
            {
                // One command instance is shared by two differently typed widgets.
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The third argument is null for both targets. The same pattern appears in the
                    // other command, image-source and polygon setters.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppSnapshoter_CounterCommand(obj17, obj, null);
                    // obj23 is the AppScanDoc widget. It also receives IsAnchorMoveable, and it
                    // gets AppChangerVisibility and InvokeAppWidgetChanger with the others.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppScanDoc_CounterCommand(obj23, obj, null);
                }
            }


            // Update methods.
            private void Update_InvokeAppWidgetChangerCommand(global::CommunityToolkit.Mvvm.Input.RelayCommand obj, int phase)
            {
                // The same RelayCommand instance is assigned to all seven widgets obj17 through
                // obj23.
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // Each target is set through the AppWidgetBase property, so every widget in
                    // the range shares one command object.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppWidgetBase_InvokeAppWidgetChanger(obj17, obj, null);
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppWidgetBase_InvokeAppWidgetChanger(obj18, obj, null);
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppWidgetBase_InvokeAppWidgetChanger(obj19, obj, null);
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppWidgetBase_InvokeAppWidgetChanger(obj20, obj, null);
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppWidgetBase_InvokeAppWidgetChanger(obj21, obj, null);
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppWidgetBase_InvokeAppWidgetChanger(obj22, obj, null);
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppWidgetBase_InvokeAppWidgetChanger(obj23, obj, null);
                }
            }


            // Update methods.
            // Property: property AppWidgetMode Visualizer_Controls_AppWidget_AppWidgetMode_Snapshot {get;}
            private void Update_Visualizer_Controls_AppWidget_AppWidgetMode_Snapshot(global::Visualizer.Controls.AppWidget.AppWidgetMode obj, int phase)
            {
                // The AppWidgetMode value in obj is not forwarded. Only phase is passed on, and
                // the queued function computes its result when it is invoked later.
                Update_Visualizer_MainControl_M_GetAppWidgetVisibility_139100785(phase);
            }


            /// <summary>
            /// The delegate is stored rather than called here. The visibility result is produced
            /// when the entry in PendingFunctionBindings is invoked, not when this method runs.
            /// </summary>
            private void Update_Visualizer_MainControl_M_GetAppWidgetVisibility_139100785(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The key string matches the name of the Invoke_ method it wraps, with the
                    // Invoke_ prefix removed.
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAppWidgetVisibility_139100785"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_139100785);
                }
            }


            // Update methods.
            // Property: property AppWidgetMode Visualizer_Controls_AppWidget_AppWidgetMode_Record {get;}
            private void Update_Visualizer_Controls_AppWidget_AppWidgetMode_Record(global::Visualizer.Controls.AppWidget.AppWidgetMode obj, int phase)
            {
                // Same pattern as the Snapshot entry, with a distinct numeric suffix so that each
                // mode has its own key.
                Update_Visualizer_MainControl_M_GetAppWidgetVisibility_3821013238(phase);
            }


            private void Update_Visualizer_MainControl_M_GetAppWidgetVisibility_3821013238(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // Each of the seven AppWidgetMode members in this class maps to its own
                    // GetAppWidgetVisibility key.
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAppWidgetVisibility_3821013238"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_3821013238);
                }
            }


            // Update methods.
            // Property: property AppWidgetMode Visualizer_Controls_AppWidget_AppWidgetMode_SlowMotion {get;}
            private void Update_Visualizer_Controls_AppWidget_AppWidgetMode_SlowMotion(global::Visualizer.Controls.AppWidget.AppWidgetMode obj, int phase)
            {
                // Only phase is forwarded, as with the other mode entries.
                Update_Visualizer_MainControl_M_GetAppWidgetVisibility_672504300(phase);
            }


            private void Update_Visualizer_MainControl_M_GetAppWidgetVisibility_672504300(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAppWidgetVisibility_672504300"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_672504300);
                }
            }


            // Update methods.
            // Property: property AppWidgetMode Visualizer_Controls_AppWidget_AppWidgetMode_TimeLapse {get;}
            private void Update_Visualizer_Controls_AppWidget_AppWidgetMode_TimeLapse(global::Visualizer.Controls.AppWidget.AppWidgetMode obj, int phase)
            {
                // The TimeLapse mode value is not inspected here.
                Update_Visualizer_MainControl_M_GetAppWidgetVisibility_3969715703(phase);
            }


            private void Update_Visualizer_MainControl_M_GetAppWidgetVisibility_3969715703(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAppWidgetVisibility_3969715703"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_3969715703);
                }
            }


            // Update methods.
            // Property: property AppWidgetMode Visualizer_Controls_AppWidget_AppWidgetMode_StopMotion {get;}
            private void Update_Visualizer_Controls_AppWidget_AppWidgetMode_StopMotion(global::Visualizer.Controls.AppWidget.AppWidgetMode obj, int phase)
            {
                // The StopMotion mode value is not inspected here.
                Update_Visualizer_MainControl_M_GetAppWidgetVisibility_664038231(phase);
            }


            private void Update_Visualizer_MainControl_M_GetAppWidgetVisibility_664038231(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // Both statements write the same key with a delegate to the same method.
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAppWidgetVisibility_664038231"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_664038231);
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAppWidgetVisibility_664038231"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_664038231);
                }
            }


            // Update methods.
            // Property: property AppWidgetMode Visualizer_Controls_AppWidget_AppWidgetMode_BarCode {get;}
            private void Update_Visualizer_Controls_AppWidget_AppWidgetMode_BarCode(global::Visualizer.Controls.AppWidget.AppWidgetMode obj, int phase)
            {
                // The BarCode mode value is not inspected here.
                Update_Visualizer_MainControl_M_GetAppWidgetVisibility_939479665(phase);
            }


            private void Update_Visualizer_MainControl_M_GetAppWidgetVisibility_939479665(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // Both statements write the same key with a delegate to the same method.
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAppWidgetVisibility_939479665"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_939479665);
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAppWidgetVisibility_939479665"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_939479665);
                }
            }


            // Update methods.
            // Property: property bool IsAnchorMoveable {get;}
            private void Update_IsAnchorMoveable(System.Boolean obj, int phase)
            {
                // A single bool drives both a widget property and the visibility of four elements.
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // obj23 receives the raw bool.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppScanDoc_IsAnchorMoveable(obj23, obj);
                    // The converter is looked up by name and called with targetType Visibility and
                    // with null parameter and language. Its result is unboxed to Visibility, which
                    // throws at runtime if the converter returns anything else.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj61, (global::Microsoft.UI.Xaml.Visibility)this.LookupConverter("BoolToVisible").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                    // obj61 through obj64 are the four elements positioned by Anchor0 to Anchor3
                    // and sized by AnchorVisualSize.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj62, (global::Microsoft.UI.Xaml.Visibility)this.LookupConverter("BoolToVisible").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj63, (global::Microsoft.UI.Xaml.Visibility)this.LookupConverter("BoolToVisible").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj64, (global::Microsoft.UI.Xaml.Visibility)this.LookupConverter("BoolToVisible").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                }
            }


            // Update methods.
            // Property: property AppWidgetMode Visualizer_Controls_AppWidget_AppWidgetMode_ScanDoc {get;}
            private void Update_Visualizer_Controls_AppWidget_AppWidgetMode_ScanDoc(global::Visualizer.Controls.AppWidget.AppWidgetMode obj, int phase)
            {
                // The ScanDoc mode value is not inspected here.
                Update_Visualizer_MainControl_M_GetAppWidgetVisibility_1727128340(phase);
            }


            private void Update_Visualizer_MainControl_M_GetAppWidgetVisibility_1727128340(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // Both statements write the same key with a delegate to the same method.
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAppWidgetVisibility_1727128340"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_1727128340);
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAppWidgetVisibility_1727128340"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_1727128340);
                }
            }


            // Update methods.
            // Property: property GridLength ReservedTitleHeight {get;}
            private void Update_ReservedTitleHeight(global::Microsoft.UI.Xaml.GridLength obj, int phase)
            {
                // One GridLength is applied to a grid row and to two CamVisual elements, keeping
                // their reserved heights equal.
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // obj24 is set through RowDefinition.Height.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_RowDefinition_Height(obj24, obj);
                    // obj25 and obj26 receive the same value through
                    // CamVisual.ReservedTitleHeight.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_CamVisual_CamVisual_ReservedTitleHeight(obj25, obj);
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_CamVisual_CamVisual_ReservedTitleHeight(obj26, obj);
                }
            }


            // Update methods.
            // Property: property bool IsFixMainImageSizeRequired {get;}
            private void Update_IsFixMainImageSizeRequired(System.Boolean obj, int phase)
            {
                // Only obj25 receives this flag, although obj26 shares ReservedTitleHeight with
                // it.
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The data property IsFixMainImageSizeRequired lands on a property named
                    // IsFixImageSizeChanged.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_CamVisual_CamVisual_IsFixImageSizeChanged(obj25, obj);
                }
            }


            // Update methods.
            // Property: property BrushActionMode BrushActionMode {get;}
            private void Update_BrushActionMode(global::Visualizer.Controls.Brush.BrushActionMode obj, int phase)
            {
                // Every brush setting below, from ActionMode through IsMaskEnabled, targets obj27,
                // the BrushPanel.
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The enum is assigned directly, with no conversion step.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_Brush_BrushPanel_ActionMode(obj27, obj);
                }
            }


            // Update methods.
            // Property: property Color BrushColor {get;}
            private void Update_BrushColor(Windows.UI.Color obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The Windows.UI.Color value is passed straight through.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_Brush_BrushPanel_BrushColor(obj27, obj);
                }
            }


            // Update methods.
            // Property: property int BrushSize {get;}
            private void Update_BrushSize(System.Int32 obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The int is assigned without any range check here.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_Brush_BrushPanel_BrushSize(obj27, obj);
                }
            }


            // Update methods.
            // Property: property int EraserSize {get;}
            private void Update_EraserSize(System.Int32 obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The int is assigned without any range check here.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_Brush_BrushPanel_EraserSize(obj27, obj);
                }
            }


            // Update methods.
            // Property: property int HighLighterHeight {get;}
            private void Update_HighLighterHeight(System.Int32 obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The int is assigned without any range check here.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_Brush_BrushPanel_HighLighterHeight(obj27, obj);
                }
            }


            // Update methods.
            // Property: property int HighLighterIntensity {get;}
            private void Update_HighLighterIntensity(System.Int32 obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The int is assigned without any range check here.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_Brush_BrushPanel_HighLighterIntensity(obj27, obj);
                }
            }


            // Update methods.
            // Property: property int HighLighterWidth {get;}
            private void Update_HighLighterWidth(System.Int32 obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The int is assigned without any range check here.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_Brush_BrushPanel_HighLighterWidth(obj27, obj);
                }
            }


            // Update methods.
            // Property: property bool IsHighLighterMagnetic {get;}
            private void Update_IsHighLighterMagnetic(System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The bool is assigned directly.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_Brush_BrushPanel_IsHighLighterMagnetic(obj27, obj);
                }
            }


            // Update methods.
            // Property: property bool IsHighLighterMaskEnabled {get;}
            private void Update_IsHighLighterMaskEnabled(System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The data property IsHighLighterMaskEnabled lands on
                    // BrushPanel.IsMaskEnabled.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_Brush_BrushPanel_IsMaskEnabled(obj27, obj);
                }
            }


            /// <summary>
            /// This key is queued only from Update_IsBrushMode in this class.
            /// </summary>
            private void Update_Visualizer_MainControl_M_GetBrushPanelVisibility_514496046(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The stored delegate wraps
                    // Invoke_Visualizer_MainControl_M_GetBrushPanelVisibility_514496046. The
                    // visibility is computed when that entry is invoked.
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetBrushPanelVisibility_514496046"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetBrushPanelVisibility_514496046);
                }
            }


            // Update methods.
            // Property: property WriteableBitmap StopMotionBitmap {get;}
            private void Update_StopMotionBitmap(global::Microsoft.UI.Xaml.Media.Imaging.WriteableBitmap obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // obj33 is the same Image that ContentStretch sets through Image.Stretch. A
                    // new bitmap replaces its Source directly.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(obj33, obj, null);
                }
            }


            /// <summary>
            /// Follows the same queue-by-key pattern as the other function bindings.
            /// </summary>
            private void Update_Visualizer_MainControl_M_GetGlobalCounterVisibility_2888933814(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The entry is keyed by name, so a later queue of this key writes to the same
                    // entry.
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetGlobalCounterVisibility_2888933814"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetGlobalCounterVisibility_2888933814);
                }
            }


            // Update methods.
            private void Update_Microsoft_UI_Xaml_Visibility_Visible(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                // Both BoolToVisibility keys are refreshed when this value changes. They are the
                // same keys that IsBrushMode and IsMagnifierEnabled queue.
                Update_Visualizer_MainWindow_M_BoolToVisibility_3969471579(phase);
                Update_Visualizer_MainWindow_M_BoolToVisibility_3979834663(phase);
            }


            /// <summary>
            /// Queued from Update_IsBrushMode and from Update_Microsoft_UI_Xaml_Visibility_Visible.
            /// </summary>
            private void Update_Visualizer_MainWindow_M_BoolToVisibility_3969471579(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_MainWindow_M_BoolToVisibility_3969471579"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainWindow_M_BoolToVisibility_3969471579);
                }
            }


            /// <summary>
            /// Queued from Update_IsMagnifierEnabled and from
            /// Update_Microsoft_UI_Xaml_Visibility_Visible.
            /// </summary>
            private void Update_Visualizer_MainWindow_M_BoolToVisibility_3979834663(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_MainWindow_M_BoolToVisibility_3979834663"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainWindow_M_BoolToVisibility_3979834663);
                }
            }


            /// <summary>
            /// Shared by the brush and magnifier paths, so either change leaves this key pending.
            /// </summary>
            private void Update_Visualizer_MainControl_M_GetGlobalToolVisibility_3906592520(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The stored delegate wraps
                    // Invoke_Visualizer_MainControl_M_GetGlobalToolVisibility_3906592520.
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetGlobalToolVisibility_3906592520"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetGlobalToolVisibility_3906592520);
                }
            }


            // Update methods.
            // Property: property double MagnifierX {get;}
            private void Update_MagnifierX(System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // obj40 is positioned through the Canvas.Left attached property. MagnifierY
                    // sets its Canvas.Top.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Canvas_Left(obj40, obj);
                }
            }


            // Update methods.
            // Property: property double MagnifierY {get;}
            private void Update_MagnifierY(System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // Together with MagnifierX, this fixes obj40's top-left corner on its Canvas.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Canvas_Top(obj40, obj);
                }
            }


            // Update methods.
            // Property: property bool IsAnchorValid {get;}
            private void Update_IsAnchorValid(System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // Uses the same named converter and unboxing cast as Update_IsAnchorMoveable,
                    // but targets obj58 only.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj58, (global::Microsoft.UI.Xaml.Visibility)this.LookupConverter("BoolToVisible").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                }
            }


            // Update methods.
            // Property: property PointCollection PolygonPointCollection {get;}
            private void Update_PolygonPointCollection(global::Microsoft.UI.Xaml.Media.PointCollection obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // The PointCollection is assigned as the polygon's Points on obj59.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Shapes_Polygon_Points(obj59, obj, null);
                }
            }


            // Update methods.
            // Property: property double LineX1 {get;}
            private void Update_LineX1(System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // All four line coordinates, X1, X2, Y1 and Y2, target obj60, each through its
                    // own update.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Shapes_Line_X1(obj60, obj);
                }
            }


            // Update methods.
            // Property: property double LineX2 {get;}
            private void Update_LineX2(System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // This sets the line's end x on obj60.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Shapes_Line_X2(obj60, obj);
                }
            }


            // Update methods.
            // Property: property double LineY1 {get;}
            private void Update_LineY1(System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // This sets the line's start y on obj60.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Shapes_Line_Y1(obj60, obj);
                }
            }


            // Update methods.
            // Property: property double LineY2 {get;}
            private void Update_LineY2(System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // This sets the line's end y on obj60.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Shapes_Line_Y2(obj60, obj);
                }
            }


            // Update methods.
            // Property: property double Anchor0X {get;}
            private void Update_Anchor0X(System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // Anchor0 positions obj61. Anchor1 to Anchor3 position obj62 to obj64 in the
                    // same way.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Canvas_Left(obj61, obj);
                }
            }


            // Update methods.
            // Property: property double Anchor0Y {get;}
            private void Update_Anchor0Y(System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // This sets the top edge of obj61 on its Canvas.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Canvas_Top(obj61, obj);
                }
            }


            // Update methods.
            // Property: property double AnchorVisualSize {get;}
            private void Update_AnchorVisualSize(System.Double obj, int phase)
            {
                // The margin and stroke-width function bindings are queued first. Both use the
                // same numeric suffix, 1945654150.
                Update_Visualizer_MainControl_M_GetAnchorMargin_1945654150(phase);
                Update_Visualizer_MainControl_M_GetAnchorStrokeWidth_1945654150(phase);
                // Width and Height receive the same value, so each of the four elements obj61 to
                // obj64 stays square. For example, AnchorVisualSize 12 gives each one a 12 by 12
                // size.
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_Width(obj61, obj);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_Height(obj61, obj);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_Width(obj62, obj);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_Height(obj62, obj);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_Width(obj63, obj);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_Height(obj63, obj);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_Width(obj64, obj);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_Height(obj64, obj);
                }
            }


            /// <summary>
            /// This is queued only from Update_AnchorVisualSize in this class.
            /// </summary>
            private void Update_Visualizer_MainControl_M_GetAnchorMargin_1945654150(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // All four statements write the same key with a delegate to the same method.
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAnchorMargin_1945654150"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAnchorMargin_1945654150);
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAnchorMargin_1945654150"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAnchorMargin_1945654150);
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAnchorMargin_1945654150"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAnchorMargin_1945654150);
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAnchorMargin_1945654150"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAnchorMargin_1945654150);
                }
            }


            // Update methods.
            // Property: property int AnchorIndex {get;}
            private void Update_AnchorIndex(System.Int32 obj, int phase)
            {
                // Four distinct GetAnkerStroke keys are queued, one per suffix, and all four are
                // refreshed on any AnchorIndex change.
                Update_Visualizer_MainControl_M_GetAnkerStroke_87619476(phase);
                Update_Visualizer_MainControl_M_GetAnkerStroke_3979302245(phase);
                Update_Visualizer_MainControl_M_GetAnkerStroke_1250418890(phase);
                Update_Visualizer_MainControl_M_GetAnkerStroke_490904003(phase);
            }


            /// <summary>
            /// The stored delegate wraps Invoke_Visualizer_MainControl_M_GetAnkerStroke_87619476.
            /// </summary>
            private void Update_Visualizer_MainControl_M_GetAnkerStroke_87619476(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAnkerStroke_87619476"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAnkerStroke_87619476);
                }
            }


            /// <summary>
            /// This is queued only from Update_AnchorVisualSize in this class.
            /// </summary>
            private void Update_Visualizer_MainControl_M_GetAnchorStrokeWidth_1945654150(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // All four statements write the same key with a delegate to the same method.
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAnchorStrokeWidth_1945654150"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAnchorStrokeWidth_1945654150);
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAnchorStrokeWidth_1945654150"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAnchorStrokeWidth_1945654150);
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAnchorStrokeWidth_1945654150"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAnchorStrokeWidth_1945654150);
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAnchorStrokeWidth_1945654150"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAnchorStrokeWidth_1945654150);
                }
            }


            // Update methods.
            // Property: property double Anchor1X {get;}
            private void Update_Anchor1X(System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // Anchor1 positions obj62.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Canvas_Left(obj62, obj);
                }
            }


            // Update methods.
            // Property: property double Anchor1Y {get;}
            private void Update_Anchor1Y(System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // This sets the top edge of obj62 on its Canvas.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Canvas_Top(obj62, obj);
                }
            }


            private void Update_Visualizer_MainControl_M_GetAnkerStroke_3979302245(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // This is the second of the four GetAnkerStroke keys queued from
                    // Update_AnchorIndex.
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAnkerStroke_3979302245"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAnkerStroke_3979302245);
                }
            }


            // Update methods.
            // Property: property double Anchor2X {get;}
            private void Update_Anchor2X(System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // Anchor2 positions obj63.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Canvas_Left(obj63, obj);
                }
            }


            // Update methods.
            // Property: property double Anchor2Y {get;}
            private void Update_Anchor2Y(System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // This sets the top edge of obj63 on its Canvas.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Canvas_Top(obj63, obj);
                }
            }


            private void Update_Visualizer_MainControl_M_GetAnkerStroke_1250418890(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // This is the third of the four GetAnkerStroke keys queued from
                    // Update_AnchorIndex.
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAnkerStroke_1250418890"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAnkerStroke_1250418890);
                }
            }


            // Update methods.
            // Property: property double Anchor3X {get;}
            private void Update_Anchor3X(System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // Anchor3 positions obj64.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Canvas_Left(obj64, obj);
                }
            }


            // Update methods.
            // Property: property double Anchor3Y {get;}
            private void Update_Anchor3Y(System.Double obj, int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // This sets the top edge of obj64 on its Canvas.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Canvas_Top(obj64, obj);
                }
            }


            private void Update_Visualizer_MainControl_M_GetAnkerStroke_490904003(int phase)
            {
                if ((phase & ((1 << 0) | (1 << 30) | (1 << 31))) != 0)
                {
                    // This is the fourth of the four GetAnkerStroke keys queued from
                    // Update_AnchorIndex.
                    this.PendingFunctionBindings["Visualizer_MainControl_M_GetAnkerStroke_490904003"] = new global::Visualizer.MainControl.MainControl_obj1_Bindings.InvokeFunctionDelegate(Invoke_Visualizer_MainControl_M_GetAnkerStroke_490904003);
                }
            }


            // Handler methods.
            private void UpdateTwoWay_13_AutoHideMessage()
            {
                // The value flows from obj13 back into the data. Nothing is written before
                // initialization or while dataRoot is null.
                if (this.initialized && this.dataRoot != null)
                {
                    // With no current app widget the UI value is dropped, and the property is not
                    // stored anywhere else.
                    if (this.dataRoot.CurrentAppWidget != null)
                    {
                        // Update the value of the property with the value from the UI.
                        this.dataRoot.CurrentAppWidget.AutoHideMessage = obj13.AutoHideMessage;
                    }
                }
            }


            // Handler methods.
            private void UpdateTwoWay_15_AppWidgetMode()
            {
                // This copies obj15.AppWidgetMode into dataRoot.AppWidgetMode. obj15 is the
                // element whose Visibility Update_ChangerVisibility sets.
                if (this.initialized && this.dataRoot != null)
                {
                    // Update the value of the property with the value from the UI.
                    this.dataRoot.AppWidgetMode = obj15.AppWidgetMode;
                }
            }
        }
    }
}
