/*
 * Keeps the elements of a MainControl view in step with the properties of the MainControl it is
 * bound to. Update_ reads each property from the data root and hands it to a per-property Update_
 * method. That method writes the value to its target elements and re-runs the function bindings
 * that take it as an argument. Each Invoke_ method gets its arguments through TryGet_ helpers,
 * calls a static helper on MainControl or MainWindow, and writes the result through
 * MainControl.XamlBindingSetters. Every write is gated by the phase passed down the call chain,
 * and converter lookups share one resource dictionary cached from the root given to
 * SetConverterLookupRoot.
 */
#pragma warning disable 1591, CS0618, CS1573, CS8019

namespace Visualizer
{
    public sealed partial class MainControl
    {
        private partial class MainControl_obj1_Bindings : global::Microsoft.UI.Xaml.Markup.IComponentConnector, IMainControl_Bindings
        {
            /// <summary>
            /// Phase values are tested against this mask with a bitwise AND, and a write happens
            /// only when the result is nonzero. For example, phase 1 gives 1 &amp; mask = 1 and
            /// passes, while phase 2 gives 0 and is skipped. The unchecked cast is needed because
            /// the hex literal does not fit a signed int without wrapping.
            /// </summary>
            private const int UpdatePhaseMask = unchecked((int)0xC0000001);

            /// <summary>
            /// Sets the local binding lookup root.
            /// </summary>
            public void SetConverterLookupRoot(global::Microsoft.UI.Xaml.FrameworkElement rootElement)
            {
                // Only a weak reference to the root is kept, so this object does not hold the
                // element alive. The root is resolved on the first LookupConverter call, so this
                // method must run before that call.
                this.converterLookupRoot = new global::System.WeakReference<global::Microsoft.UI.Xaml.FrameworkElement>(rootElement);
            }

            /// <summary>
            /// Looks up a specified converter.
            /// </summary>
            public global::Microsoft.UI.Xaml.Data.IValueConverter LookupConverter(string key)
            {
                // The root's Resources dictionary is fetched on the first lookup and reused by
                // every later one. If the root is later given a different dictionary, lookups here
                // do not see it.
                if (this.localResources is null)
                {
                    global::Microsoft.UI.Xaml.FrameworkElement root;
                    // TryGetTarget yields the root only while the element is still alive.
                    this.converterLookupRoot.TryGetTarget(out root);
                    this.localResources = root.Resources;
                    // Once the dictionary is cached, the weak reference is cleared, since nothing
                    // reads it again while localResources is set.
                    this.converterLookupRoot = null;
                }

                // A key found in the root's own resources wins; otherwise the application-wide
                // resources are used. For example, "BoolToVisible" resolves to the root's entry if
                // it has one and to the application's entry otherwise. In both cases the entry is
                // cast to IValueConverter.
                return this.localResources.ContainsKey(key)
                    ? (global::Microsoft.UI.Xaml.Data.IValueConverter)this.localResources[key]
                    : (global::Microsoft.UI.Xaml.Data.IValueConverter)global::Microsoft.UI.Xaml.Application.Current.Resources[key];
            }

            /// <summary>
            /// Reads AppWidgetMode from the data root for the function bindings that take it as
            /// their first argument. True means the value came from a root; false means there is no
            /// root, and callers then stop without touching their targets.
            /// </summary>
            private bool TryGet_AppWidgetMode(out global::Visualizer.Controls.AppWidget.AppWidgetMode val)
            {
                global::Visualizer.MainControl item;
                // TryGet_ returns true in every case, so the null check alone decides whether a
                // value is available.
                if (this.TryGet_(out item) && item is not null)
                {
                    val = item.AppWidgetMode;
                    return true;
                }

                // Without a root the out value is set to Snapshot only to fill the out parameter;
                // callers see false and never use it.
                val = global::Visualizer.Controls.AppWidget.AppWidgetMode.Snapshot;
                return false;
            }

            /// <summary>
            /// Supplies the data root to every property getter. It returns true even when dataRoot
            /// is null, so the getters depend on their own null check rather than on this result.
            /// </summary>
            private bool TryGet_(out global::Visualizer.MainControl val)
            {
                val = this.dataRoot;
                return true;
            }

            /// <summary>
            /// These constant getters supply fixed enum values as the second argument of
            /// GetAppWidgetVisibility, and each returns true, so they never end an update early.
            /// There is one getter per mode, so each visibility binding checks the current mode
            /// against its own mode.
            /// </summary>
            private bool TryGet_Visualizer_Controls_AppWidget_AppWidgetMode_Snapshot(out global::Visualizer.Controls.AppWidget.AppWidgetMode val)
            {
                val = global::Visualizer.Controls.AppWidget.AppWidgetMode.Snapshot;
                return true;
            }

            private bool TryGet_Visualizer_Controls_AppWidget_AppWidgetMode_Record(out global::Visualizer.Controls.AppWidget.AppWidgetMode val)
            {
                val = global::Visualizer.Controls.AppWidget.AppWidgetMode.Record;
                return true;
            }

            private bool TryGet_Visualizer_Controls_AppWidget_AppWidgetMode_SlowMotion(out global::Visualizer.Controls.AppWidget.AppWidgetMode val)
            {
                val = global::Visualizer.Controls.AppWidget.AppWidgetMode.SlowMotion;
                return true;
            }

            private bool TryGet_Visualizer_Controls_AppWidget_AppWidgetMode_TimeLapse(out global::Visualizer.Controls.AppWidget.AppWidgetMode val)
            {
                val = global::Visualizer.Controls.AppWidget.AppWidgetMode.TimeLapse;
                return true;
            }

            private bool TryGet_Visualizer_Controls_AppWidget_AppWidgetMode_StopMotion(out global::Visualizer.Controls.AppWidget.AppWidgetMode val)
            {
                val = global::Visualizer.Controls.AppWidget.AppWidgetMode.StopMotion;
                return true;
            }

            private bool TryGet_Visualizer_Controls_AppWidget_AppWidgetMode_BarCode(out global::Visualizer.Controls.AppWidget.AppWidgetMode val)
            {
                val = global::Visualizer.Controls.AppWidget.AppWidgetMode.BarCode;
                return true;
            }

            private bool TryGet_Visualizer_Controls_AppWidget_AppWidgetMode_ScanDoc(out global::Visualizer.Controls.AppWidget.AppWidgetMode val)
            {
                val = global::Visualizer.Controls.AppWidget.AppWidgetMode.ScanDoc;
                return true;
            }

            /// <summary>
            /// With no data root this returns false with the default Visibility. The brush panel
            /// binding then returns before calling its helper.
            /// </summary>
            private bool TryGet_ControlVisibility(out global::Microsoft.UI.Xaml.Visibility val)
            {
                global::Visualizer.MainControl item;
                if (this.TryGet_(out item) && item is not null)
                {
                    val = item.ControlVisibility;
                    return true;
                }

                val = default(global::Microsoft.UI.Xaml.Visibility);
                return false;
            }

            /// <summary>
            /// IsBrushMode feeds three bindings: the brush panel visibility, one BoolToVisibility
            /// target, and the global tool visibility.
            /// </summary>
            private bool TryGet_IsBrushMode(out bool val)
            {
                global::Visualizer.MainControl item;
                if (this.TryGet_(out item) && item is not null)
                {
                    val = item.IsBrushMode;
                    return true;
                }

                val = false;
                return false;
            }

            /// <summary>
            /// Supplies Visibility.Visible as the second argument of both BoolToVisibility calls;
            /// it returns true in every case.
            /// </summary>
            private bool TryGet_Microsoft_UI_Xaml_Visibility_Visible(out global::Microsoft.UI.Xaml.Visibility val)
            {
                val = global::Microsoft.UI.Xaml.Visibility.Visible;
                return true;
            }

            /// <summary>
            /// IsMagnifierEnabled feeds one BoolToVisibility target and is also the second argument
            /// of the global tool visibility.
            /// </summary>
            private bool TryGet_IsMagnifierEnabled(out bool val)
            {
                global::Visualizer.MainControl item;
                if (this.TryGet_(out item) && item is not null)
                {
                    val = item.IsMagnifierEnabled;
                    return true;
                }

                val = false;
                return false;
            }

            /// <summary>
            /// AnchorVisualSize drives both the margin and the stroke thickness of the four targets
            /// obj61 to obj64.
            /// </summary>
            private bool TryGet_AnchorVisualSize(out double val)
            {
                global::Visualizer.MainControl item;
                if (this.TryGet_(out item) && item is not null)
                {
                    val = item.AnchorVisualSize;
                    return true;
                }

                val = default(double);
                return false;
            }

            /// <summary>
            /// AnchorIndex is passed to GetAnkerStroke together with each anchor's fixed number.
            /// </summary>
            private bool TryGet_AnchorIndex(out int val)
            {
                global::Visualizer.MainControl item;
                if (this.TryGet_(out item) && item is not null)
                {
                    val = item.AnchorIndex;
                    return true;
                }

                val = default(int);
                return false;
            }

            /// <summary>
            /// Each Invoke_ method follows the same order: fetch every argument, stop at the first
            /// getter that reports failure, compute the value with a static helper, then write it
            /// only if the phase passes the mask. Stopping early leaves the targets holding their
            /// previous values. This one passes the current mode and Snapshot to
            /// GetAppWidgetVisibility and sets the visibility of obj17.
            /// </summary>
            private void Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_139100785(int phase)
            {
                global::Visualizer.Controls.AppWidget.AppWidgetMode p0;
                if (!this.TryGet_AppWidgetMode(out p0))
                {
                    return;
                }

                global::Visualizer.Controls.AppWidget.AppWidgetMode p1;
                if (!this.TryGet_Visualizer_Controls_AppWidget_AppWidgetMode_Snapshot(out p1))
                {
                    return;
                }

                // Example: with the current mode Record, this call is
                // GetAppWidgetVisibility(Record, Snapshot), while the Record binding below
                // evaluates GetAppWidgetVisibility(Record, Record). The helper decides what each
                // pair yields.
                global::Microsoft.UI.Xaml.Visibility value = global::Visualizer.MainControl.GetAppWidgetVisibility(p0, p1);
                // The helper runs even when the phase fails the mask; only the write to the
                // element is skipped.
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj17, value);
                }
            }

            /// <summary>
            /// Same pattern with Record as the second argument; the result sets obj18.
            /// </summary>
            private void Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_3821013238(int phase)
            {
                global::Visualizer.Controls.AppWidget.AppWidgetMode p0;
                if (!this.TryGet_AppWidgetMode(out p0))
                {
                    return;
                }

                global::Visualizer.Controls.AppWidget.AppWidgetMode p1;
                if (!this.TryGet_Visualizer_Controls_AppWidget_AppWidgetMode_Record(out p1))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Visibility value = global::Visualizer.MainControl.GetAppWidgetVisibility(p0, p1);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj18, value);
                }
            }

            /// <summary>
            /// Same pattern with SlowMotion; the result sets obj19.
            /// </summary>
            private void Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_672504300(int phase)
            {
                global::Visualizer.Controls.AppWidget.AppWidgetMode p0;
                if (!this.TryGet_AppWidgetMode(out p0))
                {
                    return;
                }

                global::Visualizer.Controls.AppWidget.AppWidgetMode p1;
                if (!this.TryGet_Visualizer_Controls_AppWidget_AppWidgetMode_SlowMotion(out p1))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Visibility value = global::Visualizer.MainControl.GetAppWidgetVisibility(p0, p1);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj19, value);
                }
            }

            /// <summary>
            /// Same pattern with TimeLapse; the result sets obj20.
            /// </summary>
            private void Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_3969715703(int phase)
            {
                global::Visualizer.Controls.AppWidget.AppWidgetMode p0;
                if (!this.TryGet_AppWidgetMode(out p0))
                {
                    return;
                }

                global::Visualizer.Controls.AppWidget.AppWidgetMode p1;
                if (!this.TryGet_Visualizer_Controls_AppWidget_AppWidgetMode_TimeLapse(out p1))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Visibility value = global::Visualizer.MainControl.GetAppWidgetVisibility(p0, p1);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj20, value);
                }
            }

            /// <summary>
            /// Same pattern with StopMotion. One computed value is written to both obj21 and obj33,
            /// so after a write the two elements share the same visibility.
            /// </summary>
            private void Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_664038231(int phase)
            {
                global::Visualizer.Controls.AppWidget.AppWidgetMode p0;
                if (!this.TryGet_AppWidgetMode(out p0))
                {
                    return;
                }

                global::Visualizer.Controls.AppWidget.AppWidgetMode p1;
                if (!this.TryGet_Visualizer_Controls_AppWidget_AppWidgetMode_StopMotion(out p1))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Visibility value = global::Visualizer.MainControl.GetAppWidgetVisibility(p0, p1);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj21, value);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj33, value);
                }
            }

            /// <summary>
            /// Same pattern with BarCode; the one result goes to both obj22 and obj32.
            /// </summary>
            private void Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_939479665(int phase)
            {
                global::Visualizer.Controls.AppWidget.AppWidgetMode p0;
                if (!this.TryGet_AppWidgetMode(out p0))
                {
                    return;
                }

                global::Visualizer.Controls.AppWidget.AppWidgetMode p1;
                if (!this.TryGet_Visualizer_Controls_AppWidget_AppWidgetMode_BarCode(out p1))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Visibility value = global::Visualizer.MainControl.GetAppWidgetVisibility(p0, p1);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj22, value);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj32, value);
                }
            }

            /// <summary>
            /// Same pattern with ScanDoc; the one result goes to both obj23 and obj30.
            /// </summary>
            private void Invoke_Visualizer_MainControl_M_GetAppWidgetVisibility_1727128340(int phase)
            {
                global::Visualizer.Controls.AppWidget.AppWidgetMode p0;
                if (!this.TryGet_AppWidgetMode(out p0))
                {
                    return;
                }

                global::Visualizer.Controls.AppWidget.AppWidgetMode p1;
                if (!this.TryGet_Visualizer_Controls_AppWidget_AppWidgetMode_ScanDoc(out p1))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Visibility value = global::Visualizer.MainControl.GetAppWidgetVisibility(p0, p1);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj23, value);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj30, value);
                }
            }

            /// <summary>
            /// Combines the control's overall visibility with the brush mode flag through
            /// GetBrushPanelVisibility and sets obj27. It is refreshed from
            /// Update_ControlVisibility as well as from Update_.
            /// </summary>
            private void Invoke_Visualizer_MainControl_M_GetBrushPanelVisibility_514496046(int phase)
            {
                global::Microsoft.UI.Xaml.Visibility p0;
                if (!this.TryGet_ControlVisibility(out p0))
                {
                    return;
                }

                bool p1;
                if (!this.TryGet_IsBrushMode(out p1))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Visibility value = global::Visualizer.MainControl.GetBrushPanelVisibility(p0, p1);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj27, value);
                }
            }

            /// <summary>
            /// Takes only the current mode, with no constant second argument. It is refreshed from
            /// Update_AppWidgetMode along with the seven per-mode bindings, and the result sets
            /// obj34.
            /// </summary>
            private void Invoke_Visualizer_MainControl_M_GetGlobalCounterVisibility_2888933814(int phase)
            {
                global::Visualizer.Controls.AppWidget.AppWidgetMode p0;
                if (!this.TryGet_AppWidgetMode(out p0))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Visibility value = global::Visualizer.MainControl.GetGlobalCounterVisibility(p0);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj34, value);
                }
            }

            /// <summary>
            /// Uses the static BoolToVisibility on MainWindow rather than a MainControl helper. It
            /// passes IsBrushMode and Visible, and the result sets obj37.
            /// </summary>
            private void Invoke_Visualizer_MainWindow_M_BoolToVisibility_3969471579(int phase)
            {
                bool p0;
                if (!this.TryGet_IsBrushMode(out p0))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Visibility p1;
                if (!this.TryGet_Microsoft_UI_Xaml_Visibility_Visible(out p1))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Visibility value = global::Visualizer.MainWindow.BoolToVisibility(p0, p1);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj37, value);
                }
            }

            /// <summary>
            /// Same helper with IsMagnifierEnabled as the flag; the result sets obj38.
            /// </summary>
            private void Invoke_Visualizer_MainWindow_M_BoolToVisibility_3979834663(int phase)
            {
                bool p0;
                if (!this.TryGet_IsMagnifierEnabled(out p0))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Visibility p1;
                if (!this.TryGet_Microsoft_UI_Xaml_Visibility_Visible(out p1))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Visibility value = global::Visualizer.MainWindow.BoolToVisibility(p0, p1);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj38, value);
                }
            }

            /// <summary>
            /// Needs both IsBrushMode and IsMagnifierEnabled; if either getter fails, the method
            /// returns before GetGlobalToolVisibility runs. The result sets obj39.
            /// </summary>
            private void Invoke_Visualizer_MainControl_M_GetGlobalToolVisibility_3906592520(int phase)
            {
                bool p0;
                if (!this.TryGet_IsBrushMode(out p0))
                {
                    return;
                }

                bool p1;
                if (!this.TryGet_IsMagnifierEnabled(out p1))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Visibility value = global::Visualizer.MainControl.GetGlobalToolVisibility(p0, p1);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj39, value);
                }
            }

            /// <summary>
            /// One Thickness computed from AnchorVisualSize is applied to all four targets obj61 to
            /// obj64, so they all get the same margin.
            /// </summary>
            private void Invoke_Visualizer_MainControl_M_GetAnchorMargin_1945654150(int phase)
            {
                double p0;
                if (!this.TryGet_AnchorVisualSize(out p0))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Thickness value = global::Visualizer.MainControl.GetAnchorMargin(p0);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_Margin(this.obj61, value);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_Margin(this.obj62, value);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_Margin(this.obj63, value);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_Margin(this.obj64, value);
                }
            }

            /// <summary>
            /// Each of the four stroke bindings fixes its own anchor number: 1 here, and 2, 3 and 4
            /// in the bindings below. Each pairs that number with the current AnchorIndex.
            /// </summary>
            private void Invoke_Visualizer_MainControl_M_GetAnkerStroke_87619476(int phase)
            {
                int p0 = 1;
                int p1;
                if (!this.TryGet_AnchorIndex(out p1))
                {
                    return;
                }

                // The current AnchorIndex goes first and the fixed number second. For example,
                // with AnchorIndex 3, obj61 gets GetAnkerStroke(3, 1) while obj63 gets
                // GetAnkerStroke(3, 3).
                global::Microsoft.UI.Xaml.Media.SolidColorBrush value = global::Visualizer.MainControl.GetAnkerStroke(p1, p0);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Shapes_Shape_Stroke(this.obj61, value, null);
                }
            }

            /// <summary>
            /// Shares AnchorVisualSize with the margin binding; the thickness from
            /// GetAnchorStrokeWidth goes to the same four targets.
            /// </summary>
            private void Invoke_Visualizer_MainControl_M_GetAnchorStrokeWidth_1945654150(int phase)
            {
                double p0;
                if (!this.TryGet_AnchorVisualSize(out p0))
                {
                    return;
                }

                double value = global::Visualizer.MainControl.GetAnchorStrokeWidth(p0);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Shapes_Shape_StrokeThickness(this.obj61, value);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Shapes_Shape_StrokeThickness(this.obj62, value);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Shapes_Shape_StrokeThickness(this.obj63, value);
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Shapes_Shape_StrokeThickness(this.obj64, value);
                }
            }

            /// <summary>
            /// Fixed anchor number 2; the resulting brush sets the stroke of obj62.
            /// </summary>
            private void Invoke_Visualizer_MainControl_M_GetAnkerStroke_3979302245(int phase)
            {
                int p0 = 2;
                int p1;
                if (!this.TryGet_AnchorIndex(out p1))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Media.SolidColorBrush value = global::Visualizer.MainControl.GetAnkerStroke(p1, p0);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Shapes_Shape_Stroke(this.obj62, value, null);
                }
            }

            /// <summary>
            /// Fixed anchor number 3; the resulting brush sets the stroke of obj63.
            /// </summary>
            private void Invoke_Visualizer_MainControl_M_GetAnkerStroke_1250418890(int phase)
            {
                int p0 = 3;
                int p1;
                if (!this.TryGet_AnchorIndex(out p1))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Media.SolidColorBrush value = global::Visualizer.MainControl.GetAnkerStroke(p1, p0);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Shapes_Shape_Stroke(this.obj63, value, null);
                }
            }

            /// <summary>
            /// Fixed anchor number 4; the resulting brush sets the stroke of obj64.
            /// </summary>
            private void Invoke_Visualizer_MainControl_M_GetAnkerStroke_490904003(int phase)
            {
                int p0 = 4;
                int p1;
                if (!this.TryGet_AnchorIndex(out p1))
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Media.SolidColorBrush value = global::Visualizer.MainControl.GetAnkerStroke(p1, p0);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Shapes_Shape_Stroke(this.obj64, value, null);
                }
            }

            /// <summary>
            /// Runs every invoker queued in PendingFunctionBindings with the same phase. Update_
            /// calls it last, after the direct property and function-binding refreshes.
            /// </summary>
            private void CompleteUpdate(int phase)
            {
                // The queue is swapped for a fresh dictionary before any invoker runs. An invoker
                // that queues another binding therefore adds it to the new dictionary, where it
                // waits for a later pass, and the loop never enumerates a dictionary that is being
                // changed. Being a dictionary, the queue holds one invoker per key.
                global::System.Collections.Generic.Dictionary<string, InvokeFunctionDelegate> activeBindings = PendingFunctionBindings;
                PendingFunctionBindings = new global::System.Collections.Generic.Dictionary<string, InvokeFunctionDelegate>();
                // Invokers run in the dictionary's enumeration order, which is not guaranteed to
                // match the order they were queued in.
                foreach (var functionBinding in activeBindings.Values)
                {
                    functionBinding(phase);
                }
            }

            /// <summary>
            /// Update all bindings.
            /// </summary>
            private void Update_(global::Visualizer.MainControl obj, int phase)
            {
                // Child listeners are updated for the new root before anything else, including
                // when the root is null.
                bindingsTracking.UpdateChildListeners_(obj);
                // With a null root every property update is skipped. The constant and
                // function-binding updates below are still called, and any getter they reach then
                // reports that no root is set.
                if (obj is not null)
                {
                    // Each property is read once here and passed to its own Update_ method. As
                    // Update_ControlVisibility and Update_AppWidgetMode below show, that method
                    // writes the value to its targets and refreshes the function bindings that
                    // read it.
                    if ((phase & UpdatePhaseMask) != 0)
                    {
                        this.Update_ControlVisibility(obj.ControlVisibility, phase);
                        this.Update_AppMainScanDoc(obj.AppMainScanDoc, phase);
                        this.Update_CurrentAppWidget(obj.CurrentAppWidget, phase);
                        this.Update_FunctionBarVisibility(obj.FunctionBarVisibility, phase);
                        this.Update_AppWidgetMode(obj.AppWidgetMode, phase);
                        this.Update_ChangerVisibility(obj.ChangerVisibility, phase);
                        this.Update_ContentStretch(obj.ContentStretch, phase);
                        this.Update_IsBrushMode(obj.IsBrushMode, phase);
                        this.Update_IsMagnifierEnabled(obj.IsMagnifierEnabled, phase);
                        this.Update_WindowRatioMode(obj.WindowRatioMode, phase);
                        this.Update_HostWindow(obj.HostWindow, phase);
                        this.Update_CounterCommand(obj.CounterCommand, phase);
                        this.Update_InvokeAppWidgetChangerCommand(obj.InvokeAppWidgetChangerCommand, phase);
                        this.Update_IsAnchorMoveable(obj.IsAnchorMoveable, phase);
                        this.Update_ReservedTitleHeight(obj.ReservedTitleHeight, phase);
                        this.Update_IsFixMainImageSizeRequired(obj.IsFixMainImageSizeRequired, phase);
                        this.Update_BrushActionMode(obj.BrushActionMode, phase);
                        this.Update_BrushColor(obj.BrushColor, phase);
                        this.Update_BrushSize(obj.BrushSize, phase);
                        this.Update_EraserSize(obj.EraserSize, phase);
                        this.Update_HighLighterHeight(obj.HighLighterHeight, phase);
                        this.Update_HighLighterIntensity(obj.HighLighterIntensity, phase);
                        this.Update_HighLighterWidth(obj.HighLighterWidth, phase);
                        this.Update_IsHighLighterMagnetic(obj.IsHighLighterMagnetic, phase);
                        this.Update_IsHighLighterMaskEnabled(obj.IsHighLighterMaskEnabled, phase);
                        this.Update_StopMotionBitmap(obj.StopMotionBitmap, phase);
                        this.Update_MagnifierX(obj.MagnifierX, phase);
                        this.Update_MagnifierY(obj.MagnifierY, phase);
                        this.Update_IsAnchorValid(obj.IsAnchorValid, phase);
                        this.Update_PolygonPointCollection(obj.PolygonPointCollection, phase);
                        this.Update_LineX1(obj.LineX1, phase);
                        this.Update_LineX2(obj.LineX2, phase);
                        this.Update_LineY1(obj.LineY1, phase);
                        this.Update_LineY2(obj.LineY2, phase);
                        this.Update_Anchor0X(obj.Anchor0X, phase);
                        this.Update_Anchor0Y(obj.Anchor0Y, phase);
                        this.Update_AnchorVisualSize(obj.AnchorVisualSize, phase);
                        this.Update_AnchorIndex(obj.AnchorIndex, phase);
                        this.Update_Anchor1X(obj.Anchor1X, phase);
                        this.Update_Anchor1Y(obj.Anchor1Y, phase);
                        this.Update_Anchor2X(obj.Anchor2X, phase);
                        this.Update_Anchor2Y(obj.Anchor2Y, phase);
                        this.Update_Anchor3X(obj.Anchor3X, phase);
                        this.Update_Anchor3Y(obj.Anchor3Y, phase);
                    }
                }

                // Each constant argument is passed in just before the visibility binding that
                // takes it. This keeps Snapshot, Record, SlowMotion, TimeLapse, StopMotion,
                // BarCode and ScanDoc each next to its binding.
                this.Update_Visualizer_Controls_AppWidget_AppWidgetMode_Snapshot(global::Visualizer.Controls.AppWidget.AppWidgetMode.Snapshot, phase);
                this.Update_Visualizer_MainControl_M_GetAppWidgetVisibility_139100785(phase);
                this.Update_Visualizer_Controls_AppWidget_AppWidgetMode_Record(global::Visualizer.Controls.AppWidget.AppWidgetMode.Record, phase);
                this.Update_Visualizer_MainControl_M_GetAppWidgetVisibility_3821013238(phase);
                this.Update_Visualizer_Controls_AppWidget_AppWidgetMode_SlowMotion(global::Visualizer.Controls.AppWidget.AppWidgetMode.SlowMotion, phase);
                this.Update_Visualizer_MainControl_M_GetAppWidgetVisibility_672504300(phase);
                this.Update_Visualizer_Controls_AppWidget_AppWidgetMode_TimeLapse(global::Visualizer.Controls.AppWidget.AppWidgetMode.TimeLapse, phase);
                this.Update_Visualizer_MainControl_M_GetAppWidgetVisibility_3969715703(phase);
                this.Update_Visualizer_Controls_AppWidget_AppWidgetMode_StopMotion(global::Visualizer.Controls.AppWidget.AppWidgetMode.StopMotion, phase);
                this.Update_Visualizer_MainControl_M_GetAppWidgetVisibility_664038231(phase);
                this.Update_Visualizer_Controls_AppWidget_AppWidgetMode_BarCode(global::Visualizer.Controls.AppWidget.AppWidgetMode.BarCode, phase);
                this.Update_Visualizer_MainControl_M_GetAppWidgetVisibility_939479665(phase);
                this.Update_Visualizer_Controls_AppWidget_AppWidgetMode_ScanDoc(global::Visualizer.Controls.AppWidget.AppWidgetMode.ScanDoc, phase);
                this.Update_Visualizer_MainControl_M_GetAppWidgetVisibility_1727128340(phase);
                // These function bindings take no constant from the list above; their inputs come
                // only from root properties.
                this.Update_Visualizer_MainControl_M_GetBrushPanelVisibility_514496046(phase);
                this.Update_Visualizer_MainControl_M_GetGlobalCounterVisibility_2888933814(phase);
                // Visible is refreshed just before the two BoolToVisibility bindings that take it
                // as their second argument.
                this.Update_Microsoft_UI_Xaml_Visibility_Visible(global::Microsoft.UI.Xaml.Visibility.Visible, phase);
                this.Update_Visualizer_MainWindow_M_BoolToVisibility_3969471579(phase);
                this.Update_Visualizer_MainWindow_M_BoolToVisibility_3979834663(phase);
                this.Update_Visualizer_MainControl_M_GetGlobalToolVisibility_3906592520(phase);
                // The anchor margin and stroke width both depend on AnchorVisualSize. The four
                // stroke bindings pair AnchorIndex with the fixed numbers 1 to 4.
                this.Update_Visualizer_MainControl_M_GetAnchorMargin_1945654150(phase);
                this.Update_Visualizer_MainControl_M_GetAnkerStroke_87619476(phase);
                this.Update_Visualizer_MainControl_M_GetAnchorStrokeWidth_1945654150(phase);
                this.Update_Visualizer_MainControl_M_GetAnkerStroke_3979302245(phase);
                this.Update_Visualizer_MainControl_M_GetAnkerStroke_1250418890(phase);
                this.Update_Visualizer_MainControl_M_GetAnkerStroke_490904003(phase);

                // Queued function bindings run last, after every direct update above.
                this.CompleteUpdate(phase);
            }

            /// <summary>
            /// Writes the control's visibility to obj3 and to the ControlVisibility of obj25 and
            /// obj26.
            /// </summary>
            private void Update_ControlVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                // The brush panel binding reads ControlVisibility from the root, so it is re-run
                // here before the direct writes.
                this.Update_Visualizer_MainControl_M_GetBrushPanelVisibility_514496046(phase);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj3, obj);
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_CamVisual_CamVisual_ControlVisibility(this.obj25, obj);
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_CamVisual_CamVisual_ControlVisibility(this.obj26, obj);
                }
            }

            /// <summary>
            /// Handles the nested scan document object. Its listeners are updated first, and its
            /// three OCR properties are read only when it is not null. With a null object the OCR
            /// targets keep their previous values.
            /// </summary>
            private void Update_AppMainScanDoc(global::Visualizer.Controls.AppWidget.AppScanDoc obj, int phase)
            {
                this.bindingsTracking.UpdateChildListeners_AppMainScanDoc(obj);
                if (obj is not null)
                {
                    if ((phase & UpdatePhaseMask) != 0)
                    {
                        this.Update_AppMainScanDoc_IsOcrMode(obj.IsOcrMode, phase);
                        this.Update_AppMainScanDoc_IsOcrRunning(obj.IsOcrRunning, phase);
                        this.Update_AppMainScanDoc_OcrDisplayText(obj.OcrDisplayText, phase);
                    }
                }
            }

            private void Update_AppMainScanDoc_IsOcrMode(bool obj, int phase)
            {
                if ((phase & UpdatePhaseMask) != 0)
                {
                    // IsOcrMode becomes a Visibility through the converter stored under
                    // BoolToVisible, with a null parameter and language. The converter is looked
                    // up on every update, but the dictionary behind the lookup is cached.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj5, (global::Microsoft.UI.Xaml.Visibility)this.LookupConverter("BoolToVisible").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                }
            }

            private void Update_AppMainScanDoc_IsOcrRunning(bool obj, int phase)
            {
                if ((phase & UpdatePhaseMask) != 0)
                {
                    // IsOcrRunning goes straight to IsActive on obj9 with no conversion.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ProgressRing_IsActive(this.obj9, obj);
                }
            }

            private void Update_AppMainScanDoc_OcrDisplayText(string obj, int phase)
            {
                if ((phase & UpdatePhaseMask) != 0)
                {
                    // The OCR text is not null-checked here; it is passed to the setter for obj11
                    // with a null third argument.
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj11, obj, null);
                }
            }

            /// <summary>
            /// Same nested pattern for the current widget: listeners are updated first, then the
            /// two message properties are read only when the widget exists.
            /// </summary>
            private void Update_CurrentAppWidget(global::Visualizer.Controls.AppWidget.AppWidgetBase obj, int phase)
            {
                this.bindingsTracking.UpdateChildListeners_CurrentAppWidget(obj);
                if (obj is not null)
                {
                    if ((phase & UpdatePhaseMask) != 0)
                    {
                        this.Update_CurrentAppWidget_AutoHideMessage(obj.AutoHideMessage, phase);
                        this.Update_CurrentAppWidget_Message(obj.Message, phase);
                    }
                }
            }

            private void Update_CurrentAppWidget_AutoHideMessage(global::Visualizer.Model.AppWidgetMessageModel obj, int phase)
            {
                // Unlike the scan document, the message object is not null-checked. Listeners are
                // updated and the value is written to obj13 whether or not it is null.
                this.bindingsTracking.UpdateChildListeners_CurrentAppWidget_AutoHideMessage(obj);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppWidgetMessage_AutoHideMessage(this.obj13, obj, null);
                }
            }

            /// <summary>
            /// Message and AutoHideMessage both target obj13, through two separate setters.
            /// </summary>
            private void Update_CurrentAppWidget_Message(global::Visualizer.Model.AppWidgetMessageModel obj, int phase)
            {
                this.bindingsTracking.UpdateChildListeners_CurrentAppWidget_Message(obj);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppWidgetMessage_Message(this.obj13, obj, null);
                }
            }

            /// <summary>
            /// FunctionBarVisibility is copied to obj14 with no function binding involved.
            /// </summary>
            private void Update_FunctionBarVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if ((phase & UpdatePhaseMask) != 0)
                {
                    MainControl.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj14, obj);
                }
            }

            /// <summary>
            /// A mode change affects eight function bindings that read AppWidgetMode: the seven
            /// per-mode visibility checks and the global counter. They are refreshed before the raw
            /// mode is written.
            /// </summary>
            private void Update_AppWidgetMode(global::Visualizer.Controls.AppWidget.AppWidgetMode obj, int phase)
            {
                this.Update_Visualizer_MainControl_M_GetAppWidgetVisibility_139100785(phase);
                this.Update_Visualizer_MainControl_M_GetAppWidgetVisibility_3821013238(phase);
                this.Update_Visualizer_MainControl_M_GetAppWidgetVisibility_672504300(phase);
                this.Update_Visualizer_MainControl_M_GetAppWidgetVisibility_3969715703(phase);
                this.Update_Visualizer_MainControl_M_GetAppWidgetVisibility_664038231(phase);
                this.Update_Visualizer_MainControl_M_GetAppWidgetVisibility_939479665(phase);
                this.Update_Visualizer_MainControl_M_GetAppWidgetVisibility_1727128340(phase);
                this.Update_Visualizer_MainControl_M_GetGlobalCounterVisibility_2888933814(phase);
                if ((phase & UpdatePhaseMask) != 0)
                {
                    // The raw mode also goes to the AppWidgetMode of obj15 and obj16.
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_WidgetChanger_AppWidgetMode(this.obj15, obj);
                    MainControl.XamlBindingSetters.Set_Visualizer_Controls_AppWidget_AppGlobal_AppWidgetMode(this.obj16, obj);
                }
            }
        }
    }
}

#pragma warning restore 1591, CS0618, CS1573, CS8019
