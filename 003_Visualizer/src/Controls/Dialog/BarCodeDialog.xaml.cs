/*
 * Shows a message and records which of its three buttons closed the dialog. Setting Message also
 * recomputes whether the Go button is visible. Each click stores the matching Result and hides the
 * dialog, so Result holds the choice once the dialog is gone.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace Visualizer.Controls.Dialog;

public sealed partial class BarCodeDialog : BaseDialog
{
    private string message;
    public string Message
    {
        get => message;
        set
        {
            SetField(ref message, value);
            // Go is shown only when the message parses as an absolute URI; plain text such as a
            // product code collapses it.
            GoVisibility = Uri.IsWellFormedUriString(message, UriKind.Absolute)
                ? Visibility.Visible
                : Visibility.Collapsed;
        }
    }

    private string goText;
    public string GoText { get => goText; set => SetField(ref goText, value); }

    private Visibility goVisibility;
    public Visibility GoVisibility { get => goVisibility; set => SetField(ref goVisibility, value); }

    private string copyText;
    public string CopyText { get => copyText; set => SetField(ref copyText, value); }

    private string closeText;
    public string CloseText { get => closeText; set => SetField(ref closeText, value); }

    /// <summary>
    /// Until a button is clicked this keeps the enum default, Go, the first member with value 0.
    /// </summary>
    public DialogResult Result { get; set; }

    public enum DialogResult
    {
        Go,
        Copy,
        Close
    }

    public BarCodeDialog() { InitializeComponent(); }


    private void Button_OnClick(object sender, RoutedEventArgs e)
    {
        if (sender is not Button button)
        {
            return;
        }

        // A button matching none of the three leaves Result unchanged but still hides the dialog.
        if (button == GoButton)
        {
            Result = DialogResult.Go;
        }
        else if (button == CopyButton)
        {
            Result = DialogResult.Copy;
        }
        else if (button == CloseButton)
        {
            Result = DialogResult.Close;
        }

        Hide();
    }
}
