/*
 * Handles the settings flyout's buttons. Clear does nothing, while apply copies the device setting
 * and the camera's HInc, ISO, temperature and time values from the flyout panel's FlowMap into
 * this control's FlowMap.
 */
using Devices.Catalog;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media.Imaging;
using System.Numerics;

namespace Visualizer.Controls.CamVisual;

public sealed partial class CamVisual
{

    private void OnFlyoutClear(object sender, RoutedEventArgs e)
    {

    }

    private void OnFlyoutAppliedSettings(object sender, RoutedEventArgs e)
    {
        // If FlowMap raises PropertyChanged here, ConduitComboBox's handler copies this setting to
        // the current camera.
        FlowMap.DeviceSetting = FlyoutPanel.FlowMap.DeviceSetting;
        FlowMap.CameraHInc = FlyoutPanel.FlowMap.CameraHInc;
        FlowMap.CameraIso = FlyoutPanel.FlowMap.CameraIso;
        FlowMap.CameraTemp = FlyoutPanel.FlowMap.CameraTemp;
        FlowMap.CameraTime = FlyoutPanel.FlowMap.CameraTime;
    }

    //--------------------------------------------------------------------------------------------
}
