/*
 * A small borderless window that is kept out of the taskbar and shows a localized message with two
 * buttons. One button opens a help web page through the system launcher, and both buttons then
 * close the window. Message and ButtonText raise PropertyChanged through SetField, so bound text
 * updates when they change.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Visualizer.Languages;
using Visualizer.Resources;
using WinAppTools.Window;
using WinRT.Interop;
using WinUIEx;
using Size = Windows.Foundation.Size;

namespace Visualizer.Controls.Dialog;

public sealed partial class WmfErrorWindow : WindowEx, INotifyPropertyChanged
{
    private readonly IServiceProvider serviceProvider;
    
    private string message;
    
    private string buttonText;

    public string Message
    {
        get => message;
        set => SetField(ref message, value);
    }

    public string ButtonText
    {
        get => buttonText;
        set => SetField(ref buttonText, value);
    }

    public WmfErrorWindow(IServiceProvider serviceProvider)
    {
        this.serviceProvider = serviceProvider;
        this.InitializeComponent();
        
        
    
        this.SetWindowVisibleInTaskBar(false);
        this.HideWindowTitleBar();
        SetTitleBar(TitleBar);
        // The custom title bar's interactive region is set again whenever the title bar or the
        // control panel changes size, so the drag area and the clickable controls stay in line.
        this.TitleBar.SizeChanged += (_, _) =>
        {
            AppWindow.SetCustomTitleBarActRegion(this.TitleBar, this.ControlPanel);
        };
        this.ControlPanel.SizeChanged += (_, _) => AppWindow.SetCustomTitleBarActRegion(this.TitleBar, this.ControlPanel);
        // The null-forgiving operator only silences the compiler warning, so a missing
        // Localization service still reaches the throw.
        var language = (Localization)serviceProvider.GetService(typeof(Localization))! ??
                       throw new InvalidOperationException("Empty language");
        this.Title = language.WmfWindowTitle;
        // The localized message holds line breaks as literal backslash sequences, and Replace
        // turns them into real CRLF breaks.
        this.Message = language.WmfWindowMessage.Replace("\\r\\n", "\r\n");
        this.ButtonText = language.WmfWindowGoButton;
    }

    private async void HowToButton_OnClick(object sender, RoutedEventArgs e)
    {
        await Windows.System.Launcher.LaunchUriAsync(new Uri("https://support.microsoft.com/topic/media-feature-pack-list-for-windows-n-editions-c1c6fffa-d052-8338-7a79-a4bb980a700a"));
        this.RequestClose();
    }

    private void CloseButton_OnClick(object sender, RoutedEventArgs e)
    {
        this.RequestClose();
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// An equal value, judged by the default comparer, returns false and raises no event; assigning
    /// the same Message string twice notifies only once.
    /// </summary>
    private bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
        {
            return false;
        }
        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }
}
