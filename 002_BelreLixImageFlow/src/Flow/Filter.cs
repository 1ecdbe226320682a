/*
 * Applies a per-pixel colour filter in place to video frames and forwards every frame to the next
 * flow. OnFrame checks IsEnabled and the selected FilterType under OpLock and runs one static
 * pixel routine before it releases the frame downstream, so FilterType cannot change partway
 * through an image. Each routine walks the buffer as B, G, R bytes per pixel, steps by
 * NumberOfChannels and leaves any further byte untouched.
 */
namespace BelreLix.ImageFlow.Flow;

using System;
using BelreLix.Core;

public class Filter : BaseFlow {
    public Filter(bool isAutoDropEnabled) : base(isAutoDropEnabled) {
    }

    protected override void OnFrame(FrameData frame) {
        lock (OpLock) {
            // The FPS counter ticks only when a filter actually ran, so non-video frames, a
            // disabled flow or FilterType.None leave the reading unchanged.
            if (IsEnabled && filterType != FilterType.None && frame.IsVideoFrame) {
                ModifyByFilter(frame.Image, FilterType);
                FpsCounter.Tick();
            }
        }

        // Forwarding happens outside the lock, so a slow downstream flow does not hold up
        // FilterType changes.
        NextFlow?.AddFrame(frame);
    }

    public override void Flush() {
    }

    protected override void OnDispose() {
    }

    private FilterType filterType = FilterType.None;
    public FilterType FilterType {
        get {
            lock (OpLock) {
                return filterType;
            }
        }
        set {
            lock (OpLock) {
                // PropertyChanged is raised only when the value really changes, and it is raised
                // while OpLock is still held.
                if (filterType == value) {
                    return;
                }

                filterType = value;
                OnPropertyChanged();
            }
        }
    }

    private static void ModifyByFilter(FrameImage image, FilterType filterType) {
        switch (filterType) {
            case FilterType.None:
                break;
            case FilterType.BlackWhite:
                ModifyBlackWhite(image);
                break;
            case FilterType.InvertBlackWhite:
                ModifyInvertBlackWhite(image);
                break;
            case FilterType.RedBlack:
                ModifyRedBlack(image);
                break;
            case FilterType.YellowBlack:
                ModifyYellowBlack(image);
                break;
            case FilterType.YellowBlue:
                ModifyYellowBlue(image);
                break;
            case FilterType.WhiteBlue:
                ModifyWhiteBlue(image);
                break;
            case FilterType.Invert:
                ModifyInvert(image);
                break;
            case FilterType.GrayScale:
                ModifyGrayScale(image);
                break;
            case FilterType.Sepia:
                ModifySepia(image);
                break;
        }
    }

    private static unsafe void ModifyBlackWhite(FrameImage image) {
        byte* data = (byte*)image.DataPointer;
        if (data == null) {
            return;
        }

        int channels = image.NumberOfChannels;
        // The buffer is treated as packed rows with no padding: for 640x480 with 4 channels the
        // loop covers 1,228,800 bytes, stepping 4 at a time.
        int length = image.Width * image.Height * channels;

        // https://en.wikipedia.org/wiki/Grayscale
        // You can adjust the contrast point by changing the value of the condition, whether '>=' or '<'

        for (int i = 0; i < length; i += channels) {
            // The B, G, R weights sum to 1.0, so the result stays within 0..255. For example, pure
            // red (0, 0, 255) gives 76.
            byte gray = (byte)(data[i] * 0.114 + data[i + 1] * 0.587 + data[i + 2] * 0.299);
            // Gray values of 128 and above turn white and 127 and below turn black, so pure red
            // (76) becomes black.
            gray = (byte)(gray > 127 ? 255 : 0); //< By changing the second number here, you can adjust the contrast point

            data[i] = gray;
            data[i + 1] = gray;
            data[i + 2] = gray;
        }
    }

    private static unsafe void ModifyInvertBlackWhite(FrameImage image) {
        byte* data = (byte*)image.DataPointer;
        if (data == null) {
            return;
        }

        int channels = image.NumberOfChannels;
        int length = image.Width * image.Height * channels;

        // https://en.wikipedia.org/wiki/Grayscale

        for (int i = 0; i < length; i += channels) {
            // Weights B 0.114, G 0.587, R 0.299, as in the other filters.
            byte gray = (byte)(data[i] * 0.114 + data[i + 1] * 0.587 + data[i + 2] * 0.299);
            // This reverses the black-white threshold. A gray of exactly 127 becomes black in both
            // filters.
            gray = (byte)(gray < 127 ? 255 : 0);

            data[i] = gray;
            data[i + 1] = gray;
            data[i + 2] = gray;
        }
    }

    private static unsafe void ModifyInvert(FrameImage image) {
        byte* data = (byte*)image.DataPointer;
        if (data == null) {
            return;
        }

        int channels = image.NumberOfChannels;
        int length = image.Width * image.Height * channels;

        // Each of B, G and R is replaced by 255 minus itself, so (10, 200, 255) becomes (245, 55,
        // 0).
        for (int i = 0; i < length; i += channels) {
            data[i] = (byte)(255 - data[i]);
            data[i + 1] = (byte)(255 - data[i + 1]);
            data[i + 2] = (byte)(255 - data[i + 2]);
        }
    }

    private static unsafe void ModifyGrayScale(FrameImage image) {
        byte* data = (byte*)image.DataPointer;
        if (data == null) {
            return;
        }

        int channels = image.NumberOfChannels;
        int length = image.Width * image.Height * channels;

        // https://en.wikipedia.org/wiki/Grayscale
        for (int i = 0; i < length; i += channels) {
            // Writing one value to all three colour bytes gives a neutral gray, and any fourth
            // byte is kept.
            byte gray = (byte)(data[i] * 0.114 + data[i + 1] * 0.587 + data[i + 2] * 0.299);

            data[i] = gray;
            data[i + 1] = gray;
            data[i + 2] = gray;
        }
    }

    private static unsafe void ModifyWhiteBlue(FrameImage image) {
        byte* data = (byte*)image.DataPointer;
        if (data == null) {
            return;
        }

        int channels = image.NumberOfChannels;
        int length = image.Width * image.Height * channels;

        for (int i = 0; i < length; i += channels) {
            byte gray = (byte)(data[i] * 0.114 + data[i + 1] * 0.587 + data[i + 2] * 0.299);
            // For a value in 0..255, bitwise NOT cast back to byte equals 255 minus the value, so
            // gray 200 gives 55.
            gray = (byte)~Math.Min(255, (int)gray);

            // Blue is fixed at full, so bright sources end deep blue and dark sources end near
            // white.
            data[i] = 255;
            data[i + 1] = gray;
            data[i + 2] = gray;
        }
    }

    private static unsafe void ModifyYellowBlue(FrameImage image) {
        byte* data = (byte*)image.DataPointer;
        if (data == null) {
            return;
        }

        int channels = image.NumberOfChannels;
        int length = image.Width * image.Height * channels;

        for (int i = 0; i < length; i += channels) {
            byte gray = (byte)(data[i] * 0.114 + data[i + 1] * 0.587 + data[i + 2] * 0.299);
            // Brightness is lifted by 30 and capped at 255 before the inversion. Gray 100 gives
            // 255-130 = 125, and any gray of 225 or more gives 0.
            gray = (byte)~Math.Min(255, gray + 30);

            // Blue is held at 90 while G and R share the inverted gray, so dark sources turn
            // yellowish and bright ones turn dark blue.
            data[i] = 90;
            data[i + 1] = gray;
            data[i + 2] = gray;
        }
    }

    private static unsafe void ModifyYellowBlack(FrameImage image) {
        byte* data = (byte*)image.DataPointer;
        if (data == null) {
            return;
        }

        int channels = image.NumberOfChannels;
        int length = image.Width * image.Height * channels;

        for (int i = 0; i < length; i += channels) {
            byte gray = (byte)(data[i] * 0.114 + data[i + 1] * 0.587 + data[i + 2] * 0.299);
            gray = (byte)~Math.Min(255, gray + 30);

            // With blue zeroed, dark sources become yellow from equal G and R, and bright ones
            // become black. Because of the +30 lift, the brightest yellow is 225.
            data[i] = 0;
            data[i + 1] = gray;
            data[i + 2] = gray;
        }
    }

    private static unsafe void ModifyRedBlack(FrameImage image) {
        byte* data = (byte*)image.DataPointer;
        if (data == null) {
            return;
        }

        int channels = image.NumberOfChannels;
        int length = image.Width * image.Height * channels;

        for (int i = 0; i < length; i += channels) {
            byte gray = (byte)(data[i] * 0.114 + data[i + 1] * 0.587 + data[i + 2] * 0.299);
            // The larger lift of 90 darkens the output: gray 0 gives red 165, and any gray of 165
            // or more gives black.
            gray = (byte)~Math.Min(255, gray + 90);

            data[i] = 0;
            data[i + 1] = 0;
            data[i + 2] = gray;
        }
    }

    private static unsafe void ModifySepia(FrameImage image) {
        byte* data = (byte*)image.DataPointer;
        if (data == null) {
            return;
        }

        int channels = image.NumberOfChannels;
        int length = image.Width * image.Height * channels;

        // https://stackoverflow.com/questions/1061093/how-is-a-sepia-tone-created
        for (int i = 0; i < length; i += channels) {
            // B, G and R are read into locals first because each output byte uses all three
            // originals, and writing data[i] first would corrupt the next two sums.
            byte b = data[i];
            byte g = data[i + 1];
            byte r = data[i + 2];

            // The G and R weights sum above 1, so Min clamps before the cast. Pure white gives B
            // 238, while G and R both clamp to 255.
            data[i] = (byte)Math.Min(b * 0.131 + g * 0.534 + r * 0.272, 255d);
            data[i + 1] = (byte)Math.Min(b * 0.168 + g * 0.686 + r * 0.349, 255d);
            data[i + 2] = (byte)Math.Min(b * 0.189 + g * 0.769 + r * 0.393, 255d);
        }
    }
}
