// Stands in for CommunityToolkit.WinUI.Controls.SwitchPresenter (package CommunityToolkit.WinUI.Controls.Primitives,
// not served here): shows the content of the Case whose Value matches its Value.
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;

namespace CommunityToolkit.WinUI.Controls;

[ContentProperty(Name = nameof(SwitchCases))]
public partial class SwitchPresenter : ContentPresenter
{
    public static readonly DependencyProperty ValueProperty =
        DependencyProperty.Register(nameof(Value), typeof(object), typeof(SwitchPresenter), new PropertyMetadata(null, OnCasesChanged));

    public static readonly DependencyProperty SwitchCasesProperty =
        DependencyProperty.Register(nameof(SwitchCases), typeof(CaseCollection), typeof(SwitchPresenter), new PropertyMetadata(null, OnCasesChanged));

    public SwitchPresenter()
    {
        SwitchCases = new CaseCollection();
        Loaded += (_, _) => ShowMatchingCase();
    }

    public object Value
    {
        get => GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public CaseCollection SwitchCases
    {
        get => (CaseCollection)GetValue(SwitchCasesProperty);
        set => SetValue(SwitchCasesProperty, value);
    }

    private static void OnCasesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((SwitchPresenter)d).ShowMatchingCase();

    /// <summary>
    /// Values are compared as text, since a Case's Value written in XAML is a string while the bound Value may be
    /// any object (here an item's Tag). With no match nothing is shown.
    /// </summary>
    private void ShowMatchingCase()
    {
        var wanted = Value?.ToString();
        Case? match = null;
        if (SwitchCases != null)
        {
            foreach (var item in SwitchCases)
            {
                if (item is Case @case && string.Equals(@case.Value?.ToString(), wanted, StringComparison.Ordinal))
                {
                    match = @case;
                    break;
                }
            }
        }

        Content = match?.Content;
    }
}
