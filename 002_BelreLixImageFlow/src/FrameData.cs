/*
 * Wraps one captured frame: either a video frame whose pixels are converted into a pooled
 * 4-channel BGRA FrameImage, or an audio frame that holds a Media Foundation IMFSample. The
 * Channel number decides the kind: values below 30000 are video and values of 30000 or above are
 * audio. Each public constructor that takes a channel throws when the channel does not match its
 * kind. Video constructors rent the image buffer from the given NativeBufferPool and convert the
 * source pixels into it. The internal Dispose returns that buffer and releases the audio COM
 * object.
 */
using BelreLix.Core; using BelreLix.Core.ToolKit; using BelreLix.ImageFlow.Transform; using MediaFoundation; using System.Runtime.InteropServices;

namespace BelreLix.ImageFlow;

/// <summary>
/// 畫面資料格式
/// </summary>
public class FrameData {
  public const ushort DefaultVideoChannel = 0;
  /// <summary>
  /// This is the lowest audio channel, and IsVideoFrame and IsAudioFrame split on this same value,
  /// so channels 0 to 29999 are video.
  /// </summary>
  public const ushort DefaultAudioChannel = 30000;

  /// <summary>
  /// 來源攝影機
  /// </summary>
  public IcCamera? Camera { get; }

  /// <summary>
  /// 資料類別
  /// </summary>
  public ushort Channel { get; }

  /// <summary>
  /// 是視訊畫面
  /// </summary>
  public bool IsVideoFrame => Channel < 30000;

  /// <summary>
  /// 是聲音幀
  /// </summary>
  public bool IsAudioFrame => Channel >= 30000;

  /// <summary>
  /// 畫面顏色
  /// </summary>
  public FrameImage? Image { get; internal set; }

  /// <summary>
  /// 原始來源的寬度
  /// </summary>
  public int SrcWidth { get; }

  /// <summary>
  /// 原始來源的高度
  /// </summary>
  public int SrcHeight { get; }

  /// <summary>
  /// 聲音採樣
  /// </summary>
  public IMFSample? Audio { get; private set; }

  /// <summary>
  /// 採樣時間
  /// </summary>
  public DateTime TimeStamp { get; internal set; } = DateTime.Now;

  /// <summary>
  /// 本格播放時間
  /// </summary>
  public long Duration { get; private set; }

  /// <summary>
  /// The three-channel overload treats pBgrData as packed BGR, three bytes per pixel.
  /// </summary>
  public FrameData( NativeBufferPool pool, IcCamera camera, nint pBgrData, int width, int height, ushort channel, long duration )
    : this( pool, camera, pBgrData, width, height, 3, channel, duration ) {
  }

  public FrameData( NativeBufferPool pool, IcCamera? camera, nint pixelData, int width, int height, int srcChannels, ushort channel, long duration ) {
    Camera = camera;
    SrcWidth = width;
    SrcHeight = height;
    Channel = channel;
    Duration = duration;
    // These checks run before the FrameImage is created, so a bad channel or channel count throws
    // without renting a buffer from the pool.
    if ( !IsVideoFrame )
      throw new ArgumentOutOfRangeException( nameof( channel ) );
    if ( srcChannels is < 3 or > 4 )
      throw new ArgumentOutOfRangeException( nameof( srcChannels ) );

    // The stored image is 4-channel BGRA whatever the source layout; for example, 640x480 rents
    // 640*480*4 = 1,228,800 bytes.
    Image = new FrameImage( pool, width, height, 4 );

    // Four source channels use the BGRX conversion and three use the BGR one; other counts were
    // already rejected above.
    if ( srcChannels == 4 )
      pixelData.ConvertBgrxToBgra( Image.DataPointer, width, height );
    else
      pixelData.ConvertBgrToBgra( Image.DataPointer, width, height );
  }

  /// <summary>
  /// 依來源格式將像素資料轉為 BGRA 並建立影格
  /// </summary>
  public FrameData( NativeBufferPool pool, IcCamera? camera, nint pixelData, int width, int height, FrameSourceFormat srcFormat, ushort channel, long duration = 0 ) {
    Camera = camera;
    SrcWidth = width;
    SrcHeight = height;
    Channel = channel;
    Duration = duration;
    if ( !IsVideoFrame )
      throw new ArgumentOutOfRangeException( nameof( channel ) );

    Image = new FrameImage( pool, width, height, 4 );

    switch ( srcFormat ) {
      // Bgra input goes through the same BGRX conversion as a 4-channel source in the constructor
      // above.
      case FrameSourceFormat.Bgra:
        pixelData.ConvertBgrxToBgra( Image.DataPointer, width, height );
        break;
      case FrameSourceFormat.Bgr24:
        pixelData.ConvertBgrToBgra( Image.DataPointer, width, height );
        break;
      case FrameSourceFormat.Nv12:
        BgraConverter.Nv12ToBgra( pixelData, Image.DataPointer, width, height );
        break;
      case FrameSourceFormat.Yuy2:
        BgraConverter.Yuy2ToBgra( pixelData, Image.DataPointer, width, height );
        break;
      case FrameSourceFormat.Yuv420:
        BgraConverter.I420ToBgra( pixelData, Image.DataPointer, width, height );
        break;
      // The compressed data is decoded straight into the BGRA buffer, which holds width*height*4
      // bytes.
      case FrameSourceFormat.Jpeg:
        JpegDecoder.DecodeToBgra( pixelData, Image.DataPointer, width, height );
        break;
      default:
        throw new ArgumentOutOfRangeException( nameof( srcFormat ), srcFormat, null );
    }
  }

  /// <summary>
  /// 由 BGRA 像素資料建立無來源攝影機的影格
  /// </summary>
  public FrameData( NativeBufferPool pool, nint pBgraData, int width, int height ) {
    Camera = null;
    SrcWidth = width;
    SrcHeight = height;
    // This is a video frame on channel 0 with zero duration, and the bytes are copied as is with
    // no conversion; for example, a 2x2 frame copies 16 bytes.
    Channel = DefaultVideoChannel;
    Duration = 0;

    Image = new FrameImage( pool, width, height, 4 );
    pBgraData.CopyTo( Image.DataPointer, width * height * 4 );
  }

  /// <summary>
  /// An audio frame has no image. The sample is kept as given and later released by Dispose through
  /// ReleaseComObject, and sampleTime replaces the default DateTime.Now stamp.
  /// </summary>
  public FrameData( IMFSample audioSample, ushort channel, DateTime sampleTime, long duration ) {
    Channel = channel;
    Audio = audioSample;
    TimeStamp = sampleTime;
    Duration = duration;
    if ( !IsAudioFrame )
      throw new ArgumentOutOfRangeException( nameof( channel ) );
  }

  /// <summary>
  /// Clone calls this constructor; the image is copied into a new buffer rented from the same pool,
  /// so the copy is disposed independently.
  /// </summary>
  FrameData( IcCamera? camera, FrameImage? imageMat, IMFSample? audio, int srcWidth, int srcHeight, ushort channel, long duration ) {
    Camera = camera;
    SrcWidth = srcWidth;
    SrcHeight = srcHeight;
    Channel = channel;
    Duration = duration;
    if ( imageMat != null )
      Image = imageMat.Clone();
    if ( audio != null )
      throw new NotImplementedException( "聲音採樣的 clone 還沒處理" );
  }

  /// <summary>
  /// Both payloads are released and set to null, so a second call does no further work.
  /// </summary>
  internal void Dispose() {
    Image?.Dispose();
    Image = null;

    if ( Audio != null )
      Marshal.ReleaseComObject( Audio );
    Audio = null;
  }

  /// <summary>
  /// Replaces timestamp and duration together, while RewriteDuration below leaves TimeStamp
  /// unchanged.
  /// </summary>
  internal void RewriteTime( DateTime sampleTime, long duration ) {
    TimeStamp = sampleTime;
    Duration = duration;
  }

  public void RewriteDuration( long duration ) {
    Duration = duration;
  }

  /// <summary>
  /// 創建帶有本資料的本影格，但內容區域是獨立使用的
  /// </summary>
  public FrameData Clone() {
    // TimeStamp is set through the initializer because the private constructor does not take it;
    // Camera is shared by reference.
    return new FrameData( Camera, Image, Audio, SrcWidth, SrcHeight, Channel, Duration) { TimeStamp = TimeStamp };
  }

  /// <summary>
  /// 轉換為系統的圖片資料
  /// </summary>
  public System.Drawing.Bitmap ToBitmap() {
    if ( !IsVideoFrame )
      throw new InvalidOperationException( "Cannot output bitmap on non-video frame" );

    // This relies on Image being set, which every video constructor does, and passes the image's
    // own channel count to the bitmap builder.
    return CommonExtension.CreateBitmapFromRawBytes( Image!.DataPointer, Image.Width, Image.Height, Image.NumberOfChannels );
  }
}
