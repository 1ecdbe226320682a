/*
 * Two zeroed 512-byte native buffers, allocated once in the static initializer, hold the latest
 * state and step texts. SetState and SetStep overwrite them, and the internal pointers expose the
 * raw buffers to readers.
 */
using System;
using System.Runtime.InteropServices;

namespace Visualizer.Helpers;

/// Crash-state breadcrumbs kept in native memory: a 4-byte length followed by UTF-8 text,
/// written without allocating.
public static class FaultStateMarker
{
    public const int Capacity = 512;

    private static readonly unsafe byte* stateBuffer = (byte*)NativeMemory.AllocZeroed(Capacity);
    private static readonly unsafe byte* stepBuffer = (byte*)NativeMemory.AllocZeroed(Capacity);

    internal static unsafe byte* StateBuffer => stateBuffer;
    internal static unsafe byte* StepBuffer => stepBuffer;

    public static unsafe void SetState(ReadOnlySpan<byte> utf8) => Overwrite(stateBuffer, utf8);
    public static unsafe void SetStep(ReadOnlySpan<byte> utf8) => Overwrite(stepBuffer, utf8);

    private static unsafe void Overwrite(byte* buffer, ReadOnlySpan<byte> utf8)
    {
        // Text longer than 508 bytes is cut, so 600 input bytes store 508 and a length of 508.
        var n = Math.Min(utf8.Length, Capacity - 4);
        utf8[..n].CopyTo(new Span<byte>(buffer + 4, n));
        *(int*)buffer = n;
    }
}
