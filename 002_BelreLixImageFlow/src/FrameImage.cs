/*
 * Owns one unmanaged pixel buffer of width*height*channels bytes rented from a NativeBufferPool,
 * and gives it back to that pool once, through Dispose or, if Dispose never ran, from the
 * finalizer.
 */
namespace BelreLix.ImageFlow;

public sealed class FrameImage : IDisposable {
  private readonly NativeBufferPool pool;
  private nint buffer;
  /// <summary>
  /// The field is 0 while live and 1 once disposed; it is set with Interlocked so concurrent
  /// Dispose calls return the buffer only once.
  /// </summary>
  private int isDisposed;

  internal NativeBufferPool Pool => pool;

  public int Width { get; }

  public int Height { get; }

  public int NumberOfChannels { get; }

  public int ByteLength { get; }

  /// <summary>
  /// This throws after Dispose instead of handing out a pointer to memory the pool may already have
  /// given to another renter.
  /// </summary>
  public nint DataPointer => Volatile.Read( in isDisposed ) == 0
    ? buffer
    : throw new ObjectDisposedException( nameof( FrameImage ) );

  internal FrameImage( NativeBufferPool pool, int width, int height, int channels ) {
    if ( pool == null )
      throw new ArgumentNullException( nameof( pool ) );
    if ( width <= 0 )
      throw new ArgumentOutOfRangeException( nameof( width ) );
    if ( height <= 0 )
      throw new ArgumentOutOfRangeException( nameof( height ) );
    if ( channels <= 0 )
      throw new ArgumentOutOfRangeException( nameof( channels ) );

    this.pool = pool;
    Width = width;
    Height = height;
    NumberOfChannels = channels;
    // For example, 1920x1080 with 4 channels gives 8,294,400 bytes; the pool may supply a larger
    // reused block, but only ByteLength bytes are used.
    ByteLength = width * height * channels;
    buffer = pool.Rent( ByteLength );
  }

  internal unsafe FrameImage Clone() {
    if ( Volatile.Read( in isDisposed ) != 0 )
      throw new ObjectDisposedException( nameof( FrameImage ) );

    // The copy rents from the same pool, so it counts against the same byte budget.
    var clone = new FrameImage( pool, Width, Height, NumberOfChannels);
    Buffer.MemoryCopy( (void*)buffer, (void*)clone.buffer, ByteLength, ByteLength );
    return clone;
  }

  public void Dispose() {
    if ( Interlocked.Exchange( ref isDisposed, 1 ) != 0 )
      return;

    if ( buffer != IntPtr.Zero ) {
      pool.Return( buffer );
      buffer = IntPtr.Zero;
    }

    GC.SuppressFinalize( this );
  }

  ~FrameImage() {
    if ( buffer != IntPtr.Zero )
      pool.Return( buffer );
  }
}
