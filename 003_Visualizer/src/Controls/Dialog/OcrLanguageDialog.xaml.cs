/*
 * A dialog for choosing an OCR language and, for languages that support vertical text, a text
 * direction, then loading the matching engine. The last successful choice is kept in static fields
 * and restored by the constructor of the next instance. OK loads the engine asynchronously, and
 * IsLoading blocks closing and Cancel until it finishes. On failure Engine is null, and the dialog
 * hides either way.
 */
using System;
using System.Collections.Generic;
using Visualizer.OCR;
using Microsoft.UI.Xaml;
using NLog;

namespace Visualizer.Controls.Dialog;

public sealed partial class OcrLanguageDialog : BaseDialog
{
    private static readonly Logger logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// These are shared across instances and are updated only after an engine loads.
    /// </summary>
    private static OcrLanguage? lastSelected;
    private static OcrTextDirection lastDirection = OcrTextDirection.Horizontal;

    private OcrLanguage? selectedLanguage;
    private int directionIndex;
    private bool isLoading;

    public IReadOnlyList<OcrLanguage> Languages => OcrLanguage.All;

    public OcrLanguage? SelectedLanguage
    {
        get => selectedLanguage;
        set
        {
            if (!SetField(ref selectedLanguage, value))
                return;

            // A horizontal-only language forces index 0 so a stale vertical index is not kept.
            // DirectionVisibility is computed from SelectedLanguage, so its change is raised by
            // hand.
            if (selectedLanguage is not null
                && !selectedLanguage.SupportsVerticalText)
            {
                DirectionIndex = 0;
            }
            OnPropertyChanged(nameof(DirectionVisibility));
        }
    }

    public int DirectionIndex
    {
        get => directionIndex;
        set => SetField(ref directionIndex, value);
    }

    public Visibility DirectionVisibility =>
        SelectedLanguage?.SupportsVerticalText == true
            ? Visibility.Visible
            : Visibility.Collapsed;

    /// <summary>
    /// Index 1 means vertical only for a supporting language; index 1 with a horizontal-only
    /// language still yields Horizontal.
    /// </summary>
    public OcrTextDirection SelectedDirection =>
        SelectedLanguage?.SupportsVerticalText == true && DirectionIndex == 1
            ? OcrTextDirection.Vertical
            : OcrTextDirection.Horizontal;

    public bool IsLoading
    {
        get => isLoading;
        set => SetField(ref isLoading, value);
    }

    public OcrEngine? Engine { get; private set; }

    public OcrLanguageDialog()
    {
        InitializeComponent();

        Resources["ContentDialogMinHeight"] = 0d;

        Closing += (_, e) =>
        {
            // This stops the dialog being dismissed by any means while the engine is still
            // loading.
            if (IsLoading)
                e.Cancel = true;
        };

        // Language is set first because its setter may reset DirectionIndex, which is then
        // restored.
        SelectedLanguage = lastSelected ?? OcrLanguage.All[0];
        DirectionIndex = lastDirection == OcrTextDirection.Vertical ? 1 : 0;
    }

    private async void OkButton_OnClick(object sender, RoutedEventArgs e)
    {
        if (IsLoading || SelectedLanguage is null) return;
        IsLoading = true;
        try
        {
            Engine = await OcrEngineProvider.GetEngineAsync(SelectedLanguage);
            lastSelected = SelectedLanguage;
            lastDirection = SelectedDirection;
        }
        catch (Exception ex)
        {
            // Engine stays null to signal failure, and the remembered choices keep their old
            // values.
            logger.Error(ex.Message);
            Engine = null;
        }

        IsLoading = false;
        Hide();
    }

    private void CancelButton_OnClick(object sender, RoutedEventArgs e)
    {
        if (IsLoading) return;
        Hide();
    }

    /// <summary>
    /// This returns the inverse, so false gives true.
    /// </summary>
    public static bool Not(bool value) => !value;
}
