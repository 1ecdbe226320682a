/*
 * Positions a tappable overlay on the parent canvas over a detected bar code and offers a flyout
 * that copies its text or opens it as a link. SetCode must run before either button handler,
 * because both read the result it stores.
 */
using System;
using System.Linq;
using Windows.ApplicationModel.DataTransfer;
using Windows.System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Visualizer.Controls.CustomControl;

#pragma warning disable 219

namespace Visualizer.Controls.Common;

public sealed partial class BarCode : BaseControl
{
    private Visibility goVisibility;
    public Visibility GoVisibility
    {
        get => goVisibility;
        set => SetField(ref goVisibility, value);
    }

    /// <summary>
    /// Floor for the overlay height as a fraction of its width, so that a flat one-dimensional code
    /// still gets a box tall enough to tap.
    /// </summary>
    private const double MinHeightRatio = 0.3;

    private BarCodeResult barCode;
    
    public BarCode(Canvas parentCanvas)
    {
        InitializeComponent();
        // Lets pointer input reach the parent canvas while the flyout is open.
        BarCodeFlyout.OverlayInputPassThroughElement = parentCanvas;
    }
    
    public void SetCode(BarCodeResult code)
    {
        //隐藏条形码容器
        if (code == null)
        {
            Visibility = Visibility.Collapsed;
            return;
        }

        // Only a well-formed absolute URI shows the Go option, so the Uri constructor in
        // GoButton_OnClick can parse the text.
        GoVisibility = Uri.IsWellFormedUriString(code.Text,UriKind.Absolute)?Visibility.Visible:Visibility.Collapsed;
        barCode = code;

        //确保餐码映带框的数组有值
        if (code.Corners == null || code.Corners.Length == 0)
        {
            Visibility = Visibility.Collapsed;
            return;
        }

        //取Corners上4个点的X、Y的值的最大、最小值
        var minX = code.Corners.Min(a => a.X);
        var minY = code.Corners.Min(a => a.Y);
        var maxX = code.Corners.Max(a => a.X);
        var maxY = code.Corners.Max(a => a.Y);
        //计算餐码映带框的长度、宽度、中心Y坐标
        var width = maxX - minX;
        // Example: corners spanning 200 in X and 20 in Y give a width of 200 and a height of
        // max(20, 60) = 60.
        var height = Math.Max(maxY - minY, width * MinHeightRatio);
        var centerY = (minY + maxY) / 2;
        //对本类的长度、宽度赋值
        Width = width;
        Height = height;
        //设置本类的显示位置为餐码映带框的左上角
        Canvas.SetLeft(this, minX);
        // Centres the box on the code vertically: with minY 100, maxY 120 and height 60, the top
        // is 110 - 30 = 80.
        Canvas.SetTop(this, centerY - height / 2);
        Visibility = Visibility.Visible;
    }

    private void CopyButton_OnClick(object sender, RoutedEventArgs e)
    {
        //关闭Flyout
        BarCodeFlyout.Hide();
        //复制餐码内容到剪贴板
        var dataPackage = new DataPackage();
        dataPackage.SetText(barCode.Text);
        Clipboard.SetContent(dataPackage);
    }

    private async void GoButton_OnClick(object sender, RoutedEventArgs e)
    {
        //关闭Flyout
        BarCodeFlyout.Hide();
        //打开餐码内容的URL
        await Launcher.LaunchUriAsync(new Uri(barCode.Text));
    }
}

//BarCode类中的Code参数的类型
public sealed class BarCodeResult
{
    public string Text { get; }
    public Windows.Foundation.Point[] Corners { get; }

    public BarCodeResult(string text, Windows.Foundation.Point[] corners)
    {
        Text = text;
        Corners = corners;
    }
}
