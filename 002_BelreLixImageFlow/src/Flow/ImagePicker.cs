/*
 * Delays video frames by one step so that the newest one is always held and can be captured: each
 * new video frame sends the previously held one downstream. TakeImage clones the held frame into a
 * cache. OutputFileAsync moves the cached clones out, writes them to a video file through
 * FileRecorder and disposes each one once it is written. Flush and disposal release the held frame
 * and the cache.
 */
namespace BelreLix.ImageFlow.Flow;

using BelreLix.ImageFlow.WMF;

public class ImagePicker : BaseFlow {
    public ImagePicker(bool isAutoDropEnabled) : base(isAutoDropEnabled) {

    }

    protected override void OnFrame(FrameData frame) {
        lock (OpLock) {
            if (frame == null) {
                return;
            }

            // When disabled, the held frame goes out before the incoming one, which keeps the
            // order. A non-video frame that arrives while enabled overtakes the held video frame.
            if (!IsEnabled || !frame.IsVideoFrame) {
                if (!IsEnabled && currentFrame != null) {
                    NextFlow?.AddFrame(currentFrame);
                    currentFrame = null;
                }

                NextFlow?.AddFrame(frame);
                return;
            }

            FpsCounter.Tick();

            if (currentFrame != null) {
                NextFlow?.AddFrame(currentFrame);
            }

            currentFrame = frame;
        }
    }

    protected override void OnDispose() {
        lock (OpLock) {
            Flush();
        }
    }

    public override void Flush() {
        lock (OpLock) {
            currentFrame?.Dispose();
            currentFrame = null;

            frameCache.ForEach(frame => {
                frame?.Dispose();
            });

            frameCache.Clear();
        }
    }

    private FrameData currentFrame = null;
    private readonly List<FrameData> frameCache = new List<FrameData>();

    public (FrameData frameData, int frameCount) TakeImage() {
        lock (OpLock) {
            if (currentFrame != null)
            {
                FrameData frameData = currentFrame.Clone();
                // The returned clone is the same object stored in the cache, which owns it, and
                // Flush or OutputFileAsync disposes it.
                frameCache.Add(frameData);

                return (frameData, frameCache.Count);
            }
        }

        return (default, 0);
    }

    public async Task<string> OutputFileAsync(string folder, string fileName, int fps, FileRecorder.VideoQuality quality, System.Action<double> progressCallback) {
        List<FrameData> workCopy;

        if (!frameCache.Any()) {
            throw new InvalidOperationException("Cannot output file without taking any image");
        }

        lock (OpLock) {
            // The cache is moved out under the lock, so TakeImage calls made during encoding start
            // a new cache.
            workCopy = frameCache.ToList();
            frameCache.Clear();
        }

        int width = workCopy.First().Image.Width;
        int height = workCopy.First().Image.Height;
        // Each frame lasts one period of the requested rate, so fps 10 gives 1,000,000 ticks,
        // while the recorder is given a rate of at least 30.
        long duration = TimeSpan.FromMilliseconds(1000d / fps).Ticks;
        FileRecorder fileRecorder = null;
        int disposedCount = 0;
        try {
            fileRecorder = new ImageFlow.WMF.FileRecorder(folder, fileName, width, height, fps < 30 ? 30 : fps, 1, quality);
            await fileRecorder.InitAsync();

            await Task.Run(() => {
                DateTime timeStamp = DateTime.Now;

                foreach ((FrameData image, int imageIndex) in workCopy.Select((frame, index) => (frame, index))) {
                    image.RewriteTime(timeStamp, duration);
                    fileRecorder.WriteVideo(image, 0);
                    image.Dispose();
                    disposedCount++;

                    timeStamp = timeStamp.AddTicks(duration);
                    // Progress reports the share done before this frame, so four frames report 0,
                    // 25, 50 and 75, and 100 is sent after the recorder closes.
                    progressCallback?.Invoke(imageIndex * 100d / workCopy.Count);
                }
            });

            string result = fileRecorder.OutputFileName;
            fileRecorder.Dispose();
            fileRecorder = null;
            progressCallback?.Invoke(100);
            return result;
        } finally {
            fileRecorder?.Dispose();
            // disposedCount skips the frames already written and disposed, so only those left
            // after a failure are released here.
            workCopy.Skip(disposedCount).ToList().ForEach(frame => {
                frame?.Dispose();
            });
        }
    }
}
