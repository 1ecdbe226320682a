/*
 * Hands out unmanaged blocks from AllocHGlobal under a total byte budget, and keeps returned
 * blocks in a free list for reuse. Rent takes the smallest free block that fits; otherwise it
 * frees cached blocks until a fresh allocation fits. If it still does not fit, Rent forces at most
 * one full garbage collection per five seconds, so finalized FrameImage objects can return their
 * buffers, and then retries once. Blocks idle for trimIdleTime or longer are freed whenever Rent
 * or Return touches the list.
 */
using BelreLix.ImageFlow.Diagnostics;
using System.Runtime.InteropServices;

namespace BelreLix.ImageFlow;

public sealed class NativeBufferPool : IDisposable {
  private readonly record struct FreeEntry( nint Pointer, int Length, DateTime FreedAt );

  private static readonly TimeSpan EmergencyGcCooldown = TimeSpan.FromSeconds(5);

  private readonly object poolLock = new();
  private readonly List<FreeEntry> freeBlocks = [];
  /// <summary>
  /// Maps each rented pointer to the block's real length, which can exceed the request when a
  /// larger free block is reused; Return needs that length to keep allocatedBytes exact.
  /// </summary>
  private readonly Dictionary<nint, int> rentedBlocks = [];
  private readonly TimeSpan trimIdleTime;
  /// <summary>
  /// This counts rented bytes plus cached free bytes.
  /// </summary>
  private long allocatedBytes;
  private bool isDisposed;
  private DateTime lastEmergencyGcTime = DateTime.MinValue;

  public long MaxTotalBytes { get; }

  public long AllocatedBytes {
    get {
      lock ( poolLock )
        return allocatedBytes;
    }
  }

  public NativeBufferPool( long maxTotalBytes, int trimIdleSeconds = 10 ) {
    if ( maxTotalBytes <= 0 )
      throw new ArgumentOutOfRangeException( nameof( maxTotalBytes ) );
    if ( trimIdleSeconds <= 0 )
      throw new ArgumentOutOfRangeException( nameof( trimIdleSeconds ) );

    MaxTotalBytes = maxTotalBytes;
    trimIdleTime = TimeSpan.FromSeconds( trimIdleSeconds );
  }

  public nint Rent( int byteLength ) {
    if ( byteLength <= 0 )
      throw new ArgumentOutOfRangeException( nameof( byteLength ) );

    if ( TryRent( byteLength, out var result ) )
      return result;

    var shouldForceGc = false;
    lock ( poolLock ) {
      // Only the first failing caller in each five-second window forces a collection; other
      // callers go straight to the exception.
      if ( DateTime.Now.Subtract( lastEmergencyGcTime ) >= EmergencyGcCooldown ) {
        lastEmergencyGcTime = DateTime.Now;
        shouldForceGc = true;
      }
    }

    // The collection runs outside poolLock because WaitForPendingFinalizers waits for FrameImage
    // finalizers, and those call Return, which takes the same lock.
    if ( shouldForceGc ) {
      GC.Collect( 2, GCCollectionMode.Forced, blocking: true, compacting: false );
      GC.WaitForPendingFinalizers();

      if ( TryRent( byteLength, out result ) )
        return result;
    }

    lock ( poolLock )
      throw new InsufficientMemoryException( $"{nameof( NativeBufferPool )} exhausted: request={byteLength}, allocated={allocatedBytes}, max={MaxTotalBytes}" );
  }

  public void Return( nint ptr ) {
    if ( ptr == IntPtr.Zero )
      return;

    lock ( poolLock ) {
      // A pointer the pool did not rent, or one already returned, is not found here and is
      // reported below rather than thrown.
      if ( rentedBlocks.Remove( ptr, out var length ) ) {
        // After Dispose, returned blocks are freed at once instead of being cached.
        if ( isDisposed ) {
          Marshal.FreeHGlobal( ptr );
          allocatedBytes -= length;
          return;
        }
        freeBlocks.Add( new FreeEntry( ptr, length, DateTime.Now ) );
        TrimIdleBlocks();
        return;
      }
    }

    FlowDiagnostics.Report( nameof( NativeBufferPool ), new InvalidOperationException( $"Returned block is not rented from this pool: 0x{ptr.ToInt64():X}" ), "return" );
  }

  private bool TryRent( int byteLength, out nint ptr ) {
    lock ( poolLock ) {
      if ( isDisposed )
        throw new ObjectDisposedException( nameof( NativeBufferPool ) );

      TrimIdleBlocks();

      var bestIndex = -1;
      for ( var i = freeBlocks.Count - 1; i >= 0; i-- ) {
        var entry = freeBlocks[i];
        if ( entry.Length < byteLength )
          continue;

        // This is a best-fit search with ties going to the highest index, which is the most
        // recently returned block; for a 1000-byte request with free blocks of 4000 and 1500
        // bytes, the 1500-byte block is taken.
        if ( bestIndex < 0 || entry.Length < freeBlocks[bestIndex].Length )
          bestIndex = i;
      }

      if ( bestIndex >= 0 ) {
        var target = freeBlocks[bestIndex];
        freeBlocks.RemoveAt( bestIndex );
        rentedBlocks[target.Pointer] = target.Length;
        ptr = target.Pointer;
        return true;
      }

      // Cached blocks are freed newest first until the request fits. For example, with a 10 MB max
      // and 9 MB allocated, including a 2 MB free block, a 3 MB request frees that block (7 + 3 =
      // 10, not above max) and then allocates.
      while ( allocatedBytes + byteLength > MaxTotalBytes && freeBlocks.Count > 0 ) {
        var candidate = freeBlocks[^1];
        freeBlocks.RemoveAt( freeBlocks.Count - 1 );
        Marshal.FreeHGlobal( candidate.Pointer );
        allocatedBytes -= candidate.Length;
      }

      if ( allocatedBytes + byteLength > MaxTotalBytes ) {
        ptr = IntPtr.Zero;
        return false;
      }

      ptr = Marshal.AllocHGlobal( byteLength );
      allocatedBytes += byteLength;
      rentedBlocks[ptr] = byteLength;
      return true;
    }
  }

  /// <summary>
  /// There is no timer, so idle blocks are freed only when Rent or Return runs; the backward loop
  /// keeps RemoveAt from shifting entries not yet visited.
  /// </summary>
  private void TrimIdleBlocks() {
    if ( freeBlocks.Count == 0 )
      return;

    var now = DateTime.Now;

    for ( var i = freeBlocks.Count - 1; i >= 0; i-- ) {
      if ( now.Subtract( freeBlocks[i].FreedAt ) < trimIdleTime )
        continue;

      Marshal.FreeHGlobal( freeBlocks[i].Pointer );
      allocatedBytes -= freeBlocks[i].Length;
      freeBlocks.RemoveAt( i );
    }
  }

  /// <summary>
  /// Only cached blocks are freed here; blocks still rented are freed one by one as Return sees
  /// isDisposed.
  /// </summary>
  public void Dispose() {
    lock ( poolLock ) {
      if ( isDisposed )
        return;

      isDisposed = true;
      ReleaseFreeBlocks();
    }

    GC.SuppressFinalize( this );
  }

  ~NativeBufferPool() {
    lock ( poolLock ) {
      if ( isDisposed )
        return;

      isDisposed = true;
      ReleaseFreeBlocks();
    }
  }

  private void ReleaseFreeBlocks() {
    foreach ( var block in freeBlocks ) {
      Marshal.FreeHGlobal( block.Pointer );
      allocatedBytes -= block.Length;
    }

    freeBlocks.Clear();
  }
}
