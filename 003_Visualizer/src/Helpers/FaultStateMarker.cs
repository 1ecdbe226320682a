/*
 * Keeps two 512-byte native buffers, allocated zeroed once and never freed. They hold the latest
 * state text and step text, each as a 4-byte length followed by up to 508 UTF-8 bytes, and are
 * exposed internally as raw pointers.
 */
using System.Runtime.InteropServices;

namespace Visualizer.Helpers;

public static unsafe class FaultStateMarker {
    public const int Capacity = 512;
    static readonly byte* stateBuffer = (byte*)NativeMemory.AllocZeroed(Capacity);

    static readonly byte* stepBuffer = (byte*)NativeMemory.AllocZeroed(Capacity);

    internal static byte* StateBuffer => stateBuffer;
    internal static byte* StepBuffer => stepBuffer;

    public static unsafe void SetState(ReadOnlySpan<byte> utf8) => Overwrite(stateBuffer, utf8);

    public static unsafe void SetStep(ReadOnlySpan<byte> utf8) => Overwrite(stepBuffer, utf8);

    static unsafe void Overwrite(byte* buffer, ReadOnlySpan<byte> utf8) {
        // Text over 508 bytes is cut at 508, even mid-character. The bytes are copied first and
        // the length prefix is stored last.
        int safeLength = Math.Min(utf8.Length, Capacity - 4);
        utf8[..safeLength].CopyTo(new Span<byte>(buffer + 4, safeLength));
        *(int*)buffer = safeLength;
    }
}
