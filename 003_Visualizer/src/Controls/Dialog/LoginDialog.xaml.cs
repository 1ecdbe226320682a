/*
 * Shows a login prompt with header, account and password inputs; each button sets IsOk and hides
 * the dialog, so callers read IsOk and the fields afterwards.
 */
using Microsoft.UI.Xaml;

namespace Visualizer.Controls.Dialog;

public sealed partial class LoginDialog : BaseDialog
{
    public LoginDialog()
    {
        InitializeComponent();
    }
    
    private string? header;
    private string? account;
    
    public string? Header
    {
        get => header;
        set => SetField(ref header, value, nameof(Header));
    }

    public string? Account
    {
        get => account;
        set => SetField(ref account, value, nameof(Account));
    }

    public string? Password
    {
        // Password has no backing field; it reads and writes the PasswordBox control directly.
        get => PasswordBox.Password;
        set => PasswordBox.Password = value;
    }

    public bool IsOk { get; private set; }

    private void OkButton_OnClick(object sender, RoutedEventArgs e)
    {
        IsOk = true;
        Hide();
    }
    
    private void CancelButton_OnClick(object sender, RoutedEventArgs e)
    {
        // Cancel resets IsOk, clearing an earlier OK.
        IsOk = false;
        Hide();
    }
}
