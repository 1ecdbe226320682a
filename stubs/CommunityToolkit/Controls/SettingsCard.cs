// Stands in for CommunityToolkit.WinUI.Controls.SettingsCard (package CommunityToolkit.WinUI.Controls.SettingsControls,
// not served here): a row with a header and a description on the left and the setting's control (its content) on
// the right.
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;

namespace CommunityToolkit.WinUI.Controls;

public partial class SettingsCard : ContentControl
{
    private const string CardTemplate =
        "<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' TargetType='ContentControl'>" +
        "<Grid Padding='16,12' ColumnSpacing='12'><Grid.ColumnDefinitions><ColumnDefinition Width='*' /><ColumnDefinition Width='Auto' /></Grid.ColumnDefinitions>" +
        "<StackPanel VerticalAlignment='Center'><ContentPresenter x:Name='HeaderPresenter' />" +
        "<ContentPresenter x:Name='DescriptionPresenter' Opacity='0.7' /></StackPanel>" +
        "<ContentPresenter Grid.Column='1' VerticalAlignment='Center' Content='{TemplateBinding Content}' /></Grid></ControlTemplate>";

    public static readonly DependencyProperty HeaderProperty =
        DependencyProperty.Register(nameof(Header), typeof(object), typeof(SettingsCard), new PropertyMetadata(null, OnTextChanged));

    public static readonly DependencyProperty DescriptionProperty =
        DependencyProperty.Register(nameof(Description), typeof(object), typeof(SettingsCard), new PropertyMetadata(null, OnTextChanged));

    public SettingsCard()
    {
        // The template is a local value, so a Style's Template setter cannot replace it. The
        // toolkit's card is a ButtonBase with icons and click support, and it takes its look from
        // a default style instead.
        Template = (ControlTemplate)XamlReader.Load(CardTemplate);
        HorizontalContentAlignment = HorizontalAlignment.Stretch;
    }

    public object Header
    {
        get => GetValue(HeaderProperty);
        set => SetValue(HeaderProperty, value);
    }

    public object Description
    {
        get => GetValue(DescriptionProperty);
        set => SetValue(DescriptionProperty, value);
    }

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        ShowTexts();
    }

    private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((SettingsCard)d).ShowTexts();

    private void ShowTexts()
    {
        if (GetTemplateChild("HeaderPresenter") is ContentPresenter header)
            header.Content = Header;
        if (GetTemplateChild("DescriptionPresenter") is ContentPresenter description)
        {
            description.Content = Description;
            description.Visibility = Description == null ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
