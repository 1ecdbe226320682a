using BelreLix.ImageFlow.Flow;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;

using Visualizer.Model;

namespace Visualizer.Controls.AppWidget;

/// <summary>
/// アプリケーションウィジェットの基底クラスです。
/// Represents the base class for application widgets.
/// </summary>
/// <remarks>
/// アプリカスタムウィジェットの実装のために継承してください。
/// Implement by inheriting this class in app custom widget classes.
/// </remarks>
public partial class AppWidgetBase: BaseControl
{
    #region DependencyProperty
    /// <summary>
    /// アプリ切替UI表示フラグの依存関係プロパティを識別します。
    /// Identifies the dependency property for show/hide app change ui.
    /// <para>
    /// アプリ切替UI表示フラグ
    /// The bool check about show/hide app change ui
    /// </para>
    /// </summary>
    public static readonly DependencyProperty AppChangerVisibilityProperty =
        DependencyProperty.Register(
            nameof(AppChangerVisibility),
            typeof(Visibility),
            typeof(AppWidgetBase),
            new PropertyMetadata(Visibility.Visible));

    /// <summary>
    /// アプリ切替UI表示フラグの依存関係プロパティを識別します。
    /// Identifies the dependency property for show/hide app change ui.
    /// <para>
    /// アプリ切替UI表示フラグ
    /// The bool check about show/hide app change ui
    /// </para>
    /// </summary>
    public Visibility AppChangerVisibility
    {
        set => SetValue(AppChangerVisibilityProperty, value);
        get => (Visibility)GetValue(AppChangerVisibilityProperty);
    }
    /// <summary>
    /// アプリ切替UI起動コマンド
    /// 右クリックメニューで最後に呼び出すメソッド
    /// App Widget Change UI invoke command
    /// The method to call last in right-click menu
    /// </summary>
    public static readonly DependencyProperty InvokeAppWidgetChangerProperty =
        DependencyProperty.Register(
            nameof(InvokeAppWidgetChanger),
            typeof(RelayCommand),
            typeof(AppWidgetBase),
            new PropertyMetadata(null));

    /// <summary>
    /// アプリ切替UI起動コマンド
    /// 右クリックメニューで最後に呼び出すメソッド
    /// App Widget Change UI invoke command
    /// The method to call last in right-click menu
    /// </summary>
    public RelayCommand InvokeAppWidgetChanger
    {
        set => SetValue(InvokeAppWidgetChangerProperty, value);
        get => (RelayCommand)GetValue(InvokeAppWidgetChangerProperty);
    }

    #endregion

    /// <summary>
    /// Protected so that only derived widgets are constructed.
    /// </summary>
    protected AppWidgetBase()
    {
    }

    #region 共通プロパティ
    /// <summary>
    /// メッセージ
    /// Message
    /// </summary>
    private AppWidgetMessageModel message;
    /// <summary>
    /// メッセージ
    /// Message
    /// </summary>
    public AppWidgetMessageModel Message
    {
        get => this.message;
        // SetField is expected to raise the change notification that bindings to this message rely
        // on; assign a new model rather than mutating the old one for the view to refresh.
        set => this.SetField(ref this.message, value);
    }
    /// <summary>
    /// 自動非表示メッセージ
    /// Auto hide message
    /// </summary>
    private AppWidgetMessageModel autoHideMessage;
    /// <summary>
    /// 自動非表示メッセージ
    /// Auto hide message
    /// </summary>
    public AppWidgetMessageModel AutoHideMessage
    {
        get => this.autoHideMessage;
        set => this.SetField(ref this.autoHideMessage, value);
    }
    /// <summary>
    /// スナップショット
    /// Snapshoter
    /// </summary>
    protected BelreLix.ImageFlow.Flow.Snapshoter? snapshoter;

    /// <summary>
    /// スナップショット
    /// Snapshoter
    /// </summary>
    public Snapshoter? Snapshoter
    {
        // Derived widgets may read the protected field directly, which bypasses change
        // notification.
        get => this.snapshoter;
        set => this.SetField(ref this.snapshoter, value);
    }

    /// <summary>
    /// スナップショットコマンド
    /// Snapshot command
    /// </summary>
    private RelayCommand? snapshotCommand = null;

    /// <summary>
    /// スナップショットコマンド
    /// Snapshot command
    /// </summary>
    public RelayCommand? SnapshotCommand
    {
        get => this.snapshotCommand;
        set => this.SetField(ref this.snapshotCommand, value);
    }
    #endregion

    #region 共通機能提供関数
    /// <summary>
    /// 指定秒数から時間文字列を取得します。
    /// Gets the time string from the specified number of seconds.
    /// </summary>
    /// <param name="seconds"></param>
    /// <returns></returns>
    protected static string GetTimeText(int seconds)
    {
        // Negative seconds give a negative span, so the parts below carry minus signs, as in
        // "-01:-05" for -65; callers are expected to pass zero or more.
        var time = TimeSpan.FromSeconds(seconds);

        // Hours are shown only from one hour up, so 3599 gives "59:59" and 3600 gives "01:00:00".
        if (time.TotalHours >= 1.0)
        {
            // TotalHours is cast instead of using Hours so that whole days fold into the hour
            // field: 90000 seconds gives "25:00:00", not "01:00:00". Past 99 hours the field
            // simply widens, as in "100:00:00".
            return $"{(int)time.TotalHours:00}:{time.Minutes:00}:{time.Seconds:00}";
        }
        else
        {
            return $"{time.Minutes:00}:{time.Seconds:00}";
        }
    }
    #endregion

    #region 実装で上書き
    /// <summary>
    /// Stops whatever the widget is running; does nothing by default.
    /// </summary>
    public virtual void ForceStop()
    {
    }

    /// <summary>
    /// Runs the widget's main action (the shutter key or the camera's shutter button); does
    /// nothing by default.
    /// </summary>
    public virtual void InvokeMainFunction()
    {
    }

    /// <summary>
    /// Runs ForceStop synchronously and completes at once; derived widgets override this when
    /// stopping on exit must await work.
    /// </summary>
    public virtual Task ForceStopByExitAsync()
    {
        ForceStop();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Does nothing by default, so widgets without pause behaviour can be toggled without effect.
    /// </summary>
    public virtual void TogglePauseFunction()
    {
    }
    #endregion
}
