/*
 * Sets up the camera control's menu area: it assigns icon images once, chooses the element each
 * flyout lets input pass through to, and binds menu controls to properties of this same control.
 * Each binding is built in code by Bind with this control as the source. That means paths such as
 * "Adjuster.ImageTiltX" or "Locale.CamLed" resolve against CamVisual's own members, not against a
 * DataContext. Converters are looked up by key, first in the control's resources and then in the
 * application's. InitializeMenuBindings reads the named elements directly, so it has to run after
 * they exist.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Visualizer.Resources;

namespace Visualizer.Controls.CamVisual
{
    public sealed partial class CamVisual
    {
        /// <summary>
        /// 建立選單區的圖示、文字與調整值繫結。
        /// </summary>
        private void InitializeMenuBindings()
        {
            // 圖示（僅設定一次）
            RotateLeftIcon.Source = ToImageSource(AssetsUri.RotateLeft);
            MainMenuIcon.Source = ToImageSource(AssetsUri.MainMenu);
            FilterIcon.Source = ToImageSource(AssetsUri.Filter);
            FocusIcon.Source = ToImageSource(AssetsUri.Afc);
            WhiteBalanceIcon.Source = ToImageSource(AssetsUri.Wb);
            ExposureIcon.Source = ToImageSource(AssetsUri.Exposure);
            ResolutionIcon.Source = ToImageSource(AssetsUri.Resolution);

            // 彈出選單可穿透的區域（僅設定一次）
            MainMenuFlyout.OverlayInputPassThroughElement = ControlGrid;
            // The main menu flyout lets input through to ControlGrid, while each submenu flyout
            // lets it through to MainMenuStack, so the main menu entries still take clicks while a
            // submenu is open.
            LedFlyout.OverlayInputPassThroughElement = MainMenuStack;
            FilterFlyout.OverlayInputPassThroughElement = MainMenuStack;
            FocusFlyout.OverlayInputPassThroughElement = MainMenuStack;
            WhiteBalanceFlyout.OverlayInputPassThroughElement = MainMenuStack;
            ExposureFlyout.OverlayInputPassThroughElement = MainMenuStack;
            ResolutionFlyout.OverlayInputPassThroughElement = MainMenuStack;
            CameraFlyout.OverlayInputPassThroughElement = MainMenuStack;
            // The camera menu flyout is the exception: it passes input through to CameraMenu, not
            // MainMenuStack.
            CameraMenuFlyout.OverlayInputPassThroughElement = CameraMenu;

            // 影像調整（雙向）
            Bind(VerticalMirrorToggle, ToggleButton.IsCheckedProperty, "Adjuster.IsImageMirrorVertical", BindingMode.TwoWay);
            Bind(HorizontalMirrorToggle, ToggleButton.IsCheckedProperty, "Adjuster.IsImageMirrorHorizontal", BindingMode.TwoWay);
            Bind(EnhanceSlider, RangeBase.ValueProperty, "EnhanceLevel", BindingMode.TwoWay);
            Bind(TiltYSlider, RangeBase.ValueProperty, "Adjuster.ImageTiltY", BindingMode.TwoWay);
            Bind(TiltXSlider, RangeBase.ValueProperty, "Adjuster.ImageTiltX", BindingMode.TwoWay);
            Bind(RotateSlider, RangeBase.ValueProperty, "Adjuster.ImageRotateDegree", BindingMode.TwoWay);
            // If "ZoomScaleConverter" is not found, FindConverter returns null and the slider
            // value is bound to ImageScale without conversion.
            Bind(ZoomSlider, RangeBase.ValueProperty, "Adjuster.ImageScale", BindingMode.TwoWay, FindConverter("ZoomScaleConverter"));
            Bind(GridToggle, ToggleButton.IsCheckedProperty, "IsGridOn", BindingMode.TwoWay);

            // 濾鏡
            Bind(FilterListView, ItemsControl.ItemsSourceProperty, "FilterList");
            // ItemsSource is bound one-way and SelectedItem two-way, so the list only reads
            // FilterList but writes the user's pick back to SelectedFilter.
            Bind(FilterListView, Selector.SelectedItemProperty, "SelectedFilter", BindingMode.TwoWay);

            // 曝光
            Bind(ExposureSlider, Slider.ThumbToolTipValueConverterProperty, "ExposureCompensationValueConverter");

            // 固定影像尺寸時停用
            IValueConverter inverse = FindConverter("BoolToInverseConverter");
            // The inverse converter turns IsFixImageSizeChanged = true into IsEnabled = false.
            // These three bindings are one-way, so disabling a control never writes back to the
            // flag.
            Bind(ResolutionSelector, Control.IsEnabledProperty, "IsFixImageSizeChanged", converter: inverse);
            Bind(CameraSelector, Control.IsEnabledProperty, "IsFixImageSizeChanged", converter: inverse);
            Bind(AdvancedSettingsPanel, Control.IsEnabledProperty, "IsFixImageSizeChanged", converter: inverse);

            // 多語系文字
            Bind(LedText, TextBlock.TextProperty, "Locale.CamLed");
            // LedText and LedTitleText share the same Locale.CamLed string. Like every text
            // binding here, it is one-way, so the text changes only when the source reports a
            // change.
            Bind(LedTitleText, TextBlock.TextProperty, "Locale.CamLed");
            Bind(FreezeText, TextBlock.TextProperty, "Locale.CamFreeze");
            Bind(GridText, TextBlock.TextProperty, "Locale.CamGrid");
            Bind(FilterText, TextBlock.TextProperty, "Locale.CamFilter");
            Bind(FocusText, TextBlock.TextProperty, "Locale.CamFocus");
            Bind(FocusLockText, TextBlock.TextProperty, "Locale.CamAfLock");
            Bind(WhiteBalanceText, TextBlock.TextProperty, "Locale.CamWhiteBalance");
            Bind(WhiteBalanceLockText, TextBlock.TextProperty, "Locale.CamAwLock");
            Bind(ExposureText, TextBlock.TextProperty, "Locale.CamExposure");
            Bind(ExposureLockText, TextBlock.TextProperty, "Locale.CamAeLock");
            Bind(ResolutionText, TextBlock.TextProperty, "Locale.CamResolution");
            Bind(CameraText, TextBlock.TextProperty, "Locale.CamCamera");
            Bind(ResetDefaultButton, ContentControl.ContentProperty, "Locale.CamResetDefault");
            Bind(AiMicText, TextBlock.TextProperty, "Locale.CamAiMic");
            Bind(FirmwareText, TextBlock.TextProperty, "Locale.CamFirmware");
            Bind(AcRateText, TextBlock.TextProperty, "Locale.CamAcRate");
            Bind(ScaleText, TextBlock.TextProperty, "Locale.CamScale");
            Bind(BrightnessText, TextBlock.TextProperty, "Locale.CamBrightness");
            Bind(ContrastText, TextBlock.TextProperty, "Locale.CamContrast");
            Bind(GammaText, TextBlock.TextProperty, "Locale.CamGamma");
            Bind(HueText, TextBlock.TextProperty, "Locale.CamHue");
            Bind(SaturationText, TextBlock.TextProperty, "Locale.CamSaturation");
            Bind(SharpnessText, TextBlock.TextProperty, "Locale.CamSharpness");
            Bind(AccessDeniedSettingButton, ContentControl.ContentProperty, "Locale.CamAccessDeniedGoSetting");
        }

        /// <summary>
        /// Mode defaults to OneWay and the converter to null, which means no conversion. Setting
        /// Source to this fixes the binding root regardless of the control's DataContext, and the
        /// dotted path then walks nested properties from there.
        /// </summary>
        private void Bind(DependencyObject target, DependencyProperty property, string path, BindingMode mode = BindingMode.OneWay, IValueConverter converter = null)
        {
            BindingOperations.SetBinding(target, property, new Binding
            {
                Source = this,
                Path = new PropertyPath(path),
                Mode = mode,
                Converter = converter
            });
        }

        /// <summary>
        /// A key found in the local resources ends the search even when its value is not an
        /// IValueConverter: the method returns null and does not fall back to the application
        /// resources.
        /// </summary>
        private IValueConverter FindConverter(string key)
        {
            if (Resources.TryGetValue(key, out object local))
            {
                return local as IValueConverter;
            }

            return Application.Current.Resources.TryGetValue(key, out object shared)
                ? shared as IValueConverter
                : null;
        }

        /// <summary>
        /// XamlBindingHelper.ConvertValue applies the same string-to-type conversion XAML uses for
        /// attribute values, so a URI string becomes an ImageSource. The cast assumes the
        /// conversion yields one.
        /// </summary>
        private static ImageSource ToImageSource(string uri)
        {
            return (ImageSource)XamlBindingHelper.ConvertValue(typeof(ImageSource), uri);
        }
    }
}
