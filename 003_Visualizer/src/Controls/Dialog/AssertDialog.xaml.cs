/*
 * Shows a message and records which of its buttons closed it. Each click handler stores its
 * AssertResult and then hides the dialog, so a caller awaiting ShowAsync can read Result or IsOk
 * afterwards. The four text properties notify through SetField, so the bound message and captions
 * update even when they are set after construction.
 */
using System.CodeDom.Compiler;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;
using System.ComponentModel;
using Windows.Foundation;
using Windows.Foundation.Collections;
using WinRT;

using CommunityToolkit.Mvvm.DependencyInjection;

using Visualizer.Helpers;

namespace Visualizer.Controls.Dialog
{
    public sealed partial class AssertDialog : BaseDialog, INotifyPropertyChanged
    {
        private string message;
        private string okText;
        private string cancelText;
        private string extendText;

        public string Message { get => this.message; set => this.SetField(ref this.message, value); }
        public string OkText { get => this.okText; set => this.SetField(ref this.okText, value); }
        public string CancelText { get => this.cancelText; set => this.SetField(ref this.cancelText, value); }
        public string ExtendText { get => this.extendText; set => this.SetField(ref this.extendText, value); }

        /// <summary>
        /// Starts at Ok, the enum's default, and changes only when a button handler runs.
        /// </summary>
        public AssertResult Result { get; private set; }
        public bool IsOk => this.Result == AssertResult.Ok;

        public AssertDialog() : base()
        {
            this.InitializeComponent();
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            this.Result = AssertResult.Ok;
            // Result is set before Hide, so code resuming after the show call sees the chosen
            // value.
            this.Hide();
        }

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            this.Result = AssertResult.Cancel;
            this.Hide();
        }

        private void ExtendButton_OnClick(object sender, RoutedEventArgs e)
        {
            this.Result = AssertResult.Extend;
            this.Hide();
        }

        public enum AssertResult { Ok, Cancel, Extend }
    }
}
