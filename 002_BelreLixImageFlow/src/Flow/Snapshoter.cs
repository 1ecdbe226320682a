/*
 * Holds back the newest video frame while enabled so TakeSnapshot can turn it into a Bitmap, and
 * passes the previously held frame downstream when a new one arrives. While disabled, and for
 * non-video frames, input is forwarded unchanged. All access to the held frame happens under
 * OpLock.
 */
using System;

namespace BelreLix.ImageFlow.Flow
{
    /// <summary>
    /// 截圖器
    /// </summary>
    public class Snapshoter : BaseFlow
    {
        #region Fields, Properties, Events

        /// <summary>
        /// Owned by this node until it is forwarded or disposed; null when nothing is held.
        /// </summary>
        private FrameData? currFrameData;

        #endregion Fields, Properties, Events

        #region Constructors (1)

        /// <summary>
        /// 截圖節點
        /// </summary>
        /// <param name="isAutoDropEnabled">是否允許自動丟棄來不及處理的影像資料(這個欄位在這裡無用)</param>
        public Snapshoter(bool isAutoDropEnabled) : base(isAutoDropEnabled)
        {
        }

        #endregion Constructors

        #region Instance methods (6)

        protected override void OnFrame(FrameData frame)
        {
            lock (OpLock)
            {
                if (frame is null) return;

                if (IsEnabled && frame.IsVideoFrame)
                {
                    FpsCounter.Tick();

                    // 保留最新影格供截圖，前一個影格交給下一個節點
                    if (currFrameData is not null)
                        NextFlow?.AddFrame(currFrameData);
                    // While enabled, downstream therefore receives each video frame one frame
                    // late.
                    currFrameData = frame;
                }
                else
                {
                    NextFlow?.AddFrame(frame);
                }
            }
        }

        /// <summary>
        /// 處理釋放資源
        /// </summary>
        protected override void OnDispose()
        {
            lock (OpLock)
                ReleaseFrameCache();
        }

        /// <summary>
        /// 清除 Queue 裡的資料
        /// </summary>
        public override void Flush()
        {
            lock (OpLock)
                ReleaseFrameCache();
        }

        /// <summary>
        /// 取得快照影像
        /// </summary>
        /// <returns>快照影像</returns>
        public System.Drawing.Bitmap? TakeSnapshot()
        {
            lock (OpLock)
            {
                if (currFrameData is null)
                    return null;

                try
                {
                    // Converted under OpLock so the held frame cannot be forwarded or disposed
                    // mid-conversion.
                    return currFrameData.ToBitmap();
                }
                catch (Exception e)
                {
                    // 快照失敗時回報錯誤並回傳 null
                    ReportError(e, nameof(TakeSnapshot));
                    return null;
                }
            }
        }

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                lock (OpLock)
                {
                    // 切換啟用狀態時清除快取，避免 TakeSnapshot() 回傳過時的影像
                    if (!value && currFrameData is not null && NextFlow is not null)
                    {
                        // When disabling with a next node, the held frame is handed on rather than
                        // disposed; otherwise, including when enabling, ReleaseFrameCache disposes
                        // it.
                        NextFlow.AddFrame(currFrameData);
                        currFrameData = null;
                    }
                    ReleaseFrameCache();

                    base.IsEnabled = value;
                    FpsCounter.Reset();
                }
            }
        }

        private void ReleaseFrameCache()
        {
            currFrameData?.Dispose();
            currFrameData = null;
        }

        #endregion Instance methods
    }
}
