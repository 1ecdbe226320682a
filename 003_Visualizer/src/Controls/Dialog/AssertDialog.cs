/*
 * Holds the message and three button captions for a dialog, and records which of its three buttons
 * was clicked in Result before calling Hide, so callers read Result or IsOk afterwards.
 */
using Microsoft.UI.Xaml;

namespace Visualizer.Controls.Dialog;

public sealed partial class AssertDialog
{
    public enum AssertResult
    {
        Ok,
        Cancel,
        Extend,
    }

    public string Message
    {
        get => message;
        set => SetField(ref message, value);
    }
    private string message;

    public string OkText
    {
        get => okText;
        set => SetField(ref okText, value);
    }
    private string okText;

    public string CancelText
    {
        get => cancelText;
        set => SetField(ref cancelText, value);
    }
    private string cancelText;

    public string ExtendText
    {
        get => extendText;
        set => SetField(ref extendText, value);
    }
    private string extendText;

    /// <summary>
    /// Starts as Ok, the enum's zero value, and is never reset here, so a dialog closed without a
    /// button click, or shown again, reports Ok or the previous choice.
    /// </summary>
    public AssertResult Result { get; private set; }

    public bool IsOk => Result == AssertResult.Ok;

    public AssertDialog()
    {
        InitializeComponent();
    }

    private void OkButton_OnClick(object sender, RoutedEventArgs e)
    {
        Result = AssertResult.Ok;
        Hide();
    }

    private void CancelButton_OnClick(object sender, RoutedEventArgs e)
    {
        Result = AssertResult.Cancel;
        Hide();
    }

    private void ExtendButton_OnClick(object sender, RoutedEventArgs e)
    {
        Result = AssertResult.Extend;
        Hide();
    }
}
