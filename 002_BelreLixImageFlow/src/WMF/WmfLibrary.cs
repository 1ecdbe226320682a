/*
 * Wraps Media Foundation to list audio and video capture devices, open a device as a media source,
 * and build an MP4 sink writer with an H.264 video stream and an optional AAC audio stream.
 * GetFileSinkWriterAsync runs InnerCreateFileSinkWriter on the thread pool. That method creates
 * the writer, configures video and then audio, starts writing and describes the chosen encoder.
 * Callers then push BGRA frames through WriteVideoSample, which converts them to NV12, using the
 * returned video stream index. Failed HRESULTs and null results are turned into exceptions by
 * AssertHr and AssertNullObject. Temporary COM objects are released in finally blocks, while the
 * returned writer and audio reader belong to the caller.
 */
namespace BelreLix.ImageFlow.WMF;

using BelreLix.ImageFlow.Transform;
using MediaFoundation;
using MediaFoundation.ReadWrite;
using MediaFoundation.Transform;
using MediaFoundation.Misc;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
// ReSharper disable InconsistentNaming

internal static class WmfLibrary
{
    /// <summary>
    /// Binds to the kernel32 RtlMoveMemory export, which copies Length bytes and also handles
    /// overlapping source and destination ranges.
    /// </summary>
    [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory")]
    internal static extern void CopyMemory(nint Destination, nint Source, int Length);
    
    /// <summary>
    /// Special stream index values that a source reader accepts in place of a real index. As
    /// unsigned 32-bit values, -4, -3 and -2 are 0xFFFFFFFC, 0xFFFFFFFD and 0xFFFFFFFE.
    /// </summary>
    public const int MF_SOURCE_READER_FIRST_VIDEO_STREAM = -4;

    public const int MF_SOURCE_READER_FIRST_AUDIO_STREAM = -3;

    public const int MF_SOURCE_READER_ANY_STREAM = -2;

    /// <summary>
    /// Upper bound on the stream indices that GetFirstAudio probes.
    /// </summary>
    public const int MAX_SOURCE_READER_STREAMS = 100;

    /// <summary>
    /// Builds a two-entry attribute store holding the device type and its identifier, then asks
    /// Media Foundation for a live source. The returned source belongs to the caller, and the
    /// attribute store is released in every case.
    /// </summary>
    public static IMFMediaSource GetMediaSourceFromDevice(DeviceInfo device)
    {
        IMFAttributes? pAttributes = null;

        try
        {
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }

            // The identifier is required because MFCreateDeviceSource has no other way to pick a
            // specific device.
            if (string.IsNullOrWhiteSpace(device.SymbolicLink))
            {
                throw new Exception("Empty SymbolicLink ");
            }

            if (device.DeviceType == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(nameof(device.DeviceType));
            }

            // The capacity of 2 matches the two attributes set below; it is only an initial size.
            HResult hr = MFExtern.MFCreateAttributes(out pAttributes, 2);

            AssertHr(nameof(MFExtern.MFCreateAttributes), hr);
            AssertNullObject(pAttributes);

            hr = pAttributes!.SetGUID(MFAttributesClsid.MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE, device.DeviceType);
            AssertHr(nameof(IMFAttributes.SetGUID), hr);

            // Audio capture devices are addressed by endpoint ID and all other types by video
            // symbolic link. For audio devices, SymbolicLink must therefore carry the endpoint ID,
            // as GetDevicesByCategory stores it.
            Guid attributeLink = device.DeviceType == CLSID.MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_AUDCAP_GUID
                ? MFAttributesClsid.MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_AUDCAP_ENDPOINT_ID
                : MFAttributesClsid.MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_VIDCAP_SYMBOLIC_LINK;
            hr = pAttributes.SetString(attributeLink, device.SymbolicLink);
            AssertHr(nameof(IMFAttributes.SetString), hr);

            hr = MFExtern.MFCreateDeviceSource(pAttributes, out IMFMediaSource mediaSource);
            AssertHr(nameof(MFExtern.MFCreateDeviceSource), hr);
            return mediaSource;
        }
        finally
        {
            if (pAttributes != null)
            {
                Marshal.ReleaseComObject(pAttributes);
            }
        }
    }

    /// <summary>
    /// Never throws for a missing attribute: a null activator, a failed HRESULT or a null string
    /// all yield an empty string. A device can therefore be listed with an empty name or id.
    /// </summary>
    public static string GetStringByKeyFromActivator(IMFActivate activator, Guid guidKey)
    {
        if (activator == null)
        {
            return string.Empty;
        }

        HResult hr = activator.GetAllocatedString(guidKey, out string ret, out int _);
        if (hr != HResult.S_OK || ret == null)
        {
            return "";
        }

        return ret;
    }

    public static List<DeviceInfo> EnumAllAudioDevice()
    {
        return GetDevicesByCategory(CLSID.MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_AUDCAP_GUID);
    }

    public static List<DeviceInfo> EnumAllVideoDevice()
    {
        return GetDevicesByCategory(CLSID.MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_VIDCAP_GUID);
    }

    /// <summary>
    /// Enumerates devices of one source type and copies each friendly name and id into a
    /// DeviceInfo, so the result holds no COM references.
    /// </summary>
    private static List<DeviceInfo> GetDevicesByCategory(Guid filterCategory)
    {
        var ret = new List<DeviceInfo>();

        IMFAttributes? attributes = null;
        IMFActivate[]? devices = null;

        try
        {
            var hr = MFExtern.MFCreateAttributes(out attributes, 1);
            AssertHr(nameof(MFExtern.MFCreateAttributes), hr);

            AssertNullObject(attributes);

            hr = attributes!.SetGUID(MFAttributesClsid.MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE, filterCategory);
            AssertHr(nameof(IMFAttributes.SetGUID), hr);

            // Returns an activator array plus its count; the loop below trusts deviceCount.
            hr = MFExtern.MFEnumDeviceSources(attributes, out devices, out int deviceCount);
            AssertHr(nameof(MFExtern.MFEnumDeviceSources), hr);

            if (devices == null)
            {
                devices = Array.Empty<IMFActivate>();
            }

            for (var i = 0; i < deviceCount; i++)
            {
                var name = GetStringByKeyFromActivator(devices[i], MFAttributesClsid.MF_DEVSOURCE_ATTRIBUTE_FRIENDLY_NAME);
                string id;

                // Only the audio and video capture categories are handled. Any other GUID throws
                // on the first device, but with zero devices the method returns an empty list
                // without throwing.
                if (filterCategory == CLSID.MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_AUDCAP_GUID)
                {
                    id = GetStringByKeyFromActivator(devices[i], MFAttributesClsid.MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_AUDCAP_ENDPOINT_ID);
                }
                else if (filterCategory == CLSID.MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_VIDCAP_GUID)
                {
                    id = GetStringByKeyFromActivator(devices[i], MFAttributesClsid.MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_VIDCAP_SYMBOLIC_LINK);
                }
                else
                {
                    throw new NotSupportedException($"Not Support：{filterCategory}");
                }

                ret.Add(new DeviceInfo(filterCategory, name, id));
            }
        }
        finally
        {
            if (attributes != null)
            {
                Marshal.ReleaseComObject(attributes);
            }

            // Every activator is released, including when the loop throws part way through.
            if (devices != null)
            {
                devices.ToList()
                    .ForEach(d => { Marshal.ReleaseComObject(d); });
            }
        }

        return ret;
    }

    /// <summary>
    /// COMBase.Succeeded accepts any non-negative HRESULT, so S_FALSE passes as well. On failure
    /// the message has the form "caller[n] (id) =&gt; hr", with the caller's member name and
    /// call-site position filled in by the compiler. The exception's HResult property also carries
    /// the raw code.
    /// </summary>
    internal static void AssertHr(string id, HResult hResult, [CallerMemberName] string? caller = null, [CallerLineNumber] int lineNum = 0)
    {
        if (COMBase.Succeeded(hResult))
        {
            return;
        }

        throw new Exception($"{caller}[{lineNum}] ({id}) => {hResult}")
        {
            HResult = (int)hResult
        };
    }

    /// <summary>
    /// Same call-site tagging as AssertHr, but for null results; it throws System.Data's
    /// NoNullAllowedException.
    /// </summary>
    internal static void AssertNullObject(object? tarObj, [CallerMemberName] string? caller = null, [CallerLineNumber] int lineNum = 0)
    {
        if (tarObj != null)
        {
            return;
        }

        throw new NoNullAllowedException($"{caller}[{lineNum}] Asser not null failed");
    }

    /// <summary>
    /// Media Foundation setup blocks, so it runs inside Task.Run. Lambdas cannot write the caller's
    /// out parameters, so the results are captured in locals and returned as a tuple. audioReader
    /// is null and audioIndex is int.MinValue when no audio stream was added.
    /// </summary>
    public static async Task<(IMFSinkWriter sinkWriter, int videoIndex, int audioIndex, IMFSourceReader audioReader, string outputFile, string encoder)> GetFileSinkWriterAsync(string folder, string fileName, int width, int height, int fps, double quality, DeviceInfo audioInfo)
    {
        int videoIndex = 0;
        int audioStreamIndex = 0;
        IMFSinkWriter result = null!;
        IMFSourceReader audioReader = null!;
        string outputFile = string.Empty;
        string encoder = string.Empty;

        await Task.Run(() => { result = InnerCreateFileSinkWriter(folder, fileName, width, height, fps, quality, audioInfo, out videoIndex, out audioStreamIndex, out audioReader, out outputFile, out encoder); });
        return (result, videoIndex, audioStreamIndex, audioReader, outputFile, encoder);
    }

    // quality ~ 0..1
    private static IMFSinkWriter InnerCreateFileSinkWriter(string folder, string fileName, int width, int height, int fps, double quality, DeviceInfo? audioDevice, out int videoStreamIndex, out int audioStreamIndex, out IMFSourceReader? audioReader, out string fullFilePath, out string encoderDescription)
    {
        // Creates the attribute store and the writer for path folder\fileName.mp4, adds both
        // streams, calls BeginWriting and returns the started writer. The attribute store is
        // released on every path.
        IMFAttributes? pAttributes = null;
        audioReader = null;
        encoderDescription = null!;

        try
        {
            MFExtern.MFCreateAttributes(out pAttributes, 2);


            // Allow hardware transforms for encoding and format conversion
            pAttributes.SetUINT32(MFAttributesClsid.MF_READWRITE_ENABLE_HARDWARE_TRANSFORMS, 1);

            // Output video and audio format
            var output = MFMediaType.H264;
            // The container is fixed to MPEG-4 and the extension to mp4, while the video stream is
            // encoded as H.264.
            var extendFileName = "mp4";
            pAttributes.SetGUID(MFAttributesClsid.MF_TRANSCODE_CONTAINERTYPE, MFTranscodeContainerType.MPEG4);

            // For example, folder "C:\out" and fileName "clip" give "C:\out\clip.mp4". Any
            // existing file at that path is deleted first so the writer starts from an empty file.
            fullFilePath = Path.Combine(folder, fileName + "." + extendFileName);
            if (File.Exists(fullFilePath))
            {
                File.Delete(fullFilePath);
            }

            HResult hr;

            // Passing null for the byte stream makes the writer open the file itself from the
            // path.
            hr = MFExtern.MFCreateSinkWriterFromURL(fullFilePath, null, pAttributes, out IMFSinkWriter sinkWriter);
            AssertHr(nameof(MFExtern.MFCreateSinkWriterFromURL), hr);

            try
            {
                // Configure the video stream before audio.
                ConfigVideoForFile(sinkWriter, output, width, height, fps, quality, out videoStreamIndex);
                // Errors while opening the audio device are absorbed inside ConfigAudioForFile,
                // leaving video only. Errors after the audio stream is added still reach the catch
                // below.
                ConfigAudioForFile(audioDevice, sinkWriter, out audioStreamIndex, out audioReader);

                // Tell the sink writer to start accepting data.
                sinkWriter.BeginWriting();

                // Queried after BeginWriting; DescribeVideoEncoder turns every failure into
                // "unknown", so a failed lookup cannot abort a writer that has already started.
                encoderDescription = DescribeVideoEncoder(sinkWriter, videoStreamIndex);
                return sinkWriter;
            }
            catch
            {
                // Any setup failure releases the reader and the writer and deletes the partial
                // file. Cleanup errors are swallowed, so the bare throw rethrows the original
                // exception with its stack intact.
                COMBase.SafeRelease(audioReader);
                COMBase.SafeRelease(sinkWriter);
                // Cleared so the out parameter never exposes a released object.
                audioReader = null;

                try
                {
                    if (File.Exists(fullFilePath))
                    {
                        File.Delete(fullFilePath);
                    }
                }
                catch (Exception)
                {
                    // Preserve the original setup failure; cleanup is best-effort.
                }

                throw;
            }
        }
        finally
        {
            COMBase.SafeRelease(pAttributes);
        }
    }

    // Describes the selected video encoder without extending the lifetime of
    // stream-specific transforms that the sink writer already owns.
    private static string DescribeVideoEncoder(IMFSinkWriter sinkWriter, int videoStreamIndex)
    {
        Guid category = default;
        IMFTransform? transform = default;

        // Transform enumeration exists only on the extended interface; other writers are reported
        // as "unknown".
        if (sinkWriter is not IMFSinkWriterEx sinkWriterEx)
        {
            return "unknown";
        }

        try
        {
            // Walks the transform chain of the video stream by index until the writer reports
            // MF_E_INVALIDINDEX, which is the normal end of the list.
            for (int transformIndex = 0; ; transformIndex++)
            {
                var actionHr = sinkWriterEx.GetTransformForStream(
                    videoStreamIndex, transformIndex, ref category, ref transform);

                if (actionHr == HResult.MF_E_INVALIDINDEX)
                {
                    break;
                }

                AssertHr(nameof(IMFSinkWriterEx.GetTransformForStream), actionHr);

                try
                {
                    // Non-encoder transforms, such as format converters, are skipped. The continue
                    // still runs the inner finally, so each transform is released.
                    if (category != MFTransformCategory.MFT_CATEGORY_VIDEO_ENCODER)
                    {
                        continue;
                    }

                    var hr = transform!.GetAttributes(out IMFAttributes? attributes);
                    if (hr != HResult.S_OK || attributes == null)
                    {
                        return "unknown encoder";
                    }

                    try
                    {
                        // A result looks like "<friendly name> (hardware)". If the name attribute
                        // is missing, "unnamed encoder" is used instead.
                        var name = attributes.GetAllocatedString(
                            MFAttributesClsid.MFT_FRIENDLY_NAME_Attribute, out string friendlyName, out int nameSize) == HResult.S_OK;

                        // The encoder counts as hardware only when it carries a hardware URL
                        // attribute; the value itself is discarded.
                        var hardware = attributes.GetAllocatedString(
                            MFAttributesClsid.MFT_ENUM_HARDWARE_URL_Attribute, out _, out int urlSize) == HResult.S_OK;

                        return (name ? friendlyName : "unnamed encoder") + " (" + (hardware ? "hardware" : "software") + ")";
                    }
                    finally
                    {
                        COMBase.SafeRelease(attributes);
                    }
                }
                finally
                {
                    COMBase.SafeRelease(transform);
                }
            }

            return "unknown";
        }
        catch (Exception)
        {
            // Any failure while inspecting the chain gives "unknown" instead of failing the
            // recording.
            return "unknown";
        }
    }

    /// <summary>
    /// Validates the arguments, then wraps one frame in a sample for the given stream. The frame is
    /// a BGRA image of videoWidth by videoHeight pixels, which InnerWrite converts to NV12 while
    /// copying.
    /// </summary>
    public static void WriteVideoSample(nint bgraData, int videoWidth, int videoHeight, long sampleTime, long duration, IMFSinkWriter sinkWriter, int streamIndex)
    {
        void InnerWrite(int size)
        {
            IMFMediaBuffer? buffer = null;
            IMFSample? sample = null;
            try
            {
                HResult hr;
                // A memory buffer sized for one NV12 frame; size comes from the call at the end of
                // WriteVideoSample.
                hr = MFExtern.MFCreateMemoryBuffer(size, out buffer);
                AssertHr(nameof(MFExtern.MFCreateMemoryBuffer), hr);

                // The current length is set before filling, so the encoder sees the whole buffer
                // as valid frame data.
                hr = buffer.SetCurrentLength(size);
                AssertHr(nameof(IMFMediaBuffer.SetCurrentLength), hr);

                // The locked pointer is valid only until Unlock; BgraToNv12 writes the converted
                // frame directly into it.
                hr = buffer.Lock(out IntPtr videoData, out var _, out var _);
                AssertHr(nameof(IMFMediaBuffer.Lock), hr);

                // convert BGRA to NV12
                BgraConverter.BgraToNv12(bgraData, videoData, videoWidth, videoHeight);

                hr = buffer.Unlock();
                AssertHr(nameof(IMFMediaBuffer.Unlock), hr);

                hr = MFExtern.MFCreateSample(out sample);
                AssertHr(nameof(MFExtern.MFCreateSample), hr);

                // The sample must hold exactly this one buffer before it is timestamped and handed
                // to the writer.
                hr = sample.RemoveAllBuffers();
                AssertHr(nameof(IMFSample.RemoveAllBuffers), hr);

                hr = sample.AddBuffer(buffer);
                AssertHr(nameof(IMFSample.AddBuffer), hr);

                // Media Foundation times are in 100-nanosecond units; a 30 fps frame, for example,
                // lasts about 333,333 units.
                hr = sample.SetSampleTime(sampleTime);
                AssertHr(nameof(IMFSample.SetSampleTime), hr);

                hr = sample.SetSampleDuration(duration);
                AssertHr(nameof(IMFSample.SetSampleDuration), hr);

                hr = sinkWriter.WriteSample(streamIndex, sample);
                AssertHr(nameof(IMFSinkWriter.WriteSample), hr);
            }
            finally
            {
                // The local references are released on success and on failure alike.
                COMBase.SafeRelease(buffer);
                COMBase.SafeRelease(sample);
            }
        }

        if (bgraData == IntPtr.Zero)
        {
            throw new ArgumentNullException(nameof(bgraData));
        }

        if (videoHeight <= 0 || videoWidth <= 0)
        {
            throw new ArgumentOutOfRangeException($"invalid width or height {videoWidth},{videoHeight}");
        }

        if (sampleTime < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(sampleTime));
        }

        if (duration <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(duration));
        }

        if (sinkWriter == null)
        {
            throw new ArgumentNullException(nameof(sinkWriter));
        }

        if (streamIndex < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(streamIndex));
        }

        // NV12 uses 1.5 bytes per pixel: a full-size Y plane plus an interleaved UV plane at
        // quarter resolution. For example, 1920x1080 gives 2,073,600 + 1,036,800 = 3,110,400
        // bytes.
        InnerWrite(videoWidth * videoHeight * 3 / 2);
    }

    // about 8 Mbps for 30 fps at 1080p
    private const double BaseBitsPerPixel = 0.13D;

    // 50% extra at 60 fps
    private const double FpsScalingExponent = 0.585D;

    // H.264 profile High
    private const int H264ProfileHigh = 100;

    /// <summary>
    /// The estimate is width × height × 30 × 0.13, scaled by (fps/30)^0.585 and by quality, then
    /// truncated to int. For example, 1920x1080 at 30 fps with quality 1 gives 8,087,040 bps. At 60
    /// fps the factor is 2^0.585 ≈ 1.5, giving about 12.13 Mbps, and quality 0.5 halves either
    /// result. An fps of 0 gives 0.
    /// </summary>
    private static int ComputeVideoBitRate(int videoWidth, int videoHeight, int fps, double quality = 1D)
    {
        double referenceBitsPerSecond30Fps = (double)videoWidth * videoHeight * 30 * BaseBitsPerPixel;
        double fpsRatio = Math.Pow((double)fps / 30, FpsScalingExponent);
        double estimateBitsPerSecond = (referenceBitsPerSecond30Fps * fpsRatio * quality);
        return (int)(estimateBitsPerSecond);
    }

    /// <summary>
    /// The output (encoded) type is added first, and AddStream returns the stream index. The NV12
    /// input type is then attached to that index, so the writer places an encoder between the two.
    /// Both types share frame size, frame rate, progressive scan and square pixels. The width and
    /// height must match what later calls pass to WriteVideoSample.
    /// </summary>
    private static void ConfigVideoForFile(IMFSinkWriter sinkWriter, Guid outputFormat, int width, int height, int fps, double quality, out int videoIndex)
    {
        IMFMediaType? videoTypeIn = null;
        IMFMediaType? videoTypeOut = null;

        var rate = ComputeVideoBitRate(width, height, fps, quality);

        try
        {
            // Separate Video and audio encoder configuration

            // Configure video ///////////////////////////////////////////////

            // Set video output format
            var hr = MFExtern.MFCreateMediaType(out videoTypeOut);
            AssertHr(nameof(MFExtern.MFCreateMediaType), hr);

            hr = videoTypeOut.SetGUID(MFAttributesClsid.MF_MT_MAJOR_TYPE, MFMediaType.Video);
            AssertHr("MF_MT_MAJOR_TYPE", hr);

            hr = videoTypeOut.SetGUID(MFAttributesClsid.MF_MT_SUBTYPE, outputFormat);
            AssertHr("MF_MT_SUBTYPE", hr);

            hr = videoTypeOut.SetUINT32(MFAttributesClsid.MF_MT_AVG_BITRATE, rate);
            AssertHr("MF_MT_AVG_BITRATE", hr);

            // Requests the H.264 High profile through the profile attribute.
            hr = videoTypeOut.SetUINT32(MFAttributesClsid.MF_MT_MPEG2_PROFILE, H264ProfileHigh);
            AssertHr("MF_MT_MPEG2_PROFILE", hr);

            hr = videoTypeOut.SetUINT32(MFAttributesClsid.MF_MT_INTERLACE_MODE, (int)MFVideoInterlaceMode.Progressive);
            AssertHr("MF_MT_INTERLACE_MODE", hr);

            hr = MFExtern.MFSetAttributeSize(videoTypeOut, MFAttributesClsid.MF_MT_FRAME_SIZE, width, height);
            AssertHr("MF_MT_FRAME_SIZE", hr);

            hr = MFExtern.MFSetAttributeRatio(videoTypeOut, MFAttributesClsid.MF_MT_FRAME_RATE, fps, 1);
            AssertHr("MF_MT_FRAME_RATE", hr);

            hr = MFExtern.MFSetAttributeRatio(videoTypeOut, MFAttributesClsid.MF_MT_PIXEL_ASPECT_RATIO, 1, 1);
            AssertHr("MF_MT_PIXEL_ASPECT_RATIO", hr);

            hr = sinkWriter.AddStream(videoTypeOut, out videoIndex);
            AssertHr(nameof(sinkWriter.AddStream), hr);

            // Each type is released and nulled once used, so the finally block releases only what
            // a failure left behind.
            COMBase.SafeRelease(videoTypeOut);
            videoTypeOut = null;

            // Set video input format /////////////////////////////////////
            hr = MFExtern.MFCreateMediaType(out videoTypeIn);
            AssertHr(nameof(MFExtern.MFCreateMediaType), hr);

            // NV12 is the format that WriteVideoSample produces from BGRA.
            hr = videoTypeIn!.SetGUID(MFAttributesClsid.MF_MT_MAJOR_TYPE, MFMediaType.Video);
            AssertHr("MF_MT_MAJOR_TYPE", hr);

            hr = videoTypeIn.SetGUID(MFAttributesClsid.MF_MT_SUBTYPE, MFMediaType.NV12);
            AssertHr("MF_MT_SUBTYPE", hr);

            hr = videoTypeIn.SetUINT32(MFAttributesClsid.MF_MT_INTERLACE_MODE, (int)MFVideoInterlaceMode.Progressive);
            AssertHr("MF_MT_INTERLACE_MODE", hr);

            hr = MFExtern.MFSetAttributeSize(videoTypeIn, MFAttributesClsid.MF_MT_FRAME_SIZE, width, height);
            AssertHr("MF_MT_FRAME_SIZE", hr);

            hr = MFExtern.MFSetAttributeRatio(videoTypeIn, MFAttributesClsid.MF_MT_FRAME_RATE, fps, 1);
            AssertHr("MF_MT_FRAME_RATE", hr);

            hr = MFExtern.MFSetAttributeRatio(videoTypeIn, MFAttributesClsid.MF_MT_PIXEL_ASPECT_RATIO, 1, 1);
            AssertHr("MF_MT_PIXEL_ASPECT_RATIO", hr);

            hr = sinkWriter.SetInputMediaType(videoIndex, videoTypeIn, null);
            AssertHr(nameof(sinkWriter.SetInputMediaType), hr);

            COMBase.SafeRelease(videoTypeIn);
            videoTypeIn = null;
        }
        finally
        {
            if (videoTypeIn != null)
            {
                COMBase.SafeRelease(videoTypeIn);
            }

            if (videoTypeOut != null)
            {
                COMBase.SafeRelease(videoTypeOut);
            }
        }
    }

    /// <summary>
    /// Tries to open the audio device and add a 48 kHz stereo AAC stream fed by the device's own
    /// native format. The sentinel int.MinValue in audioIndex means no audio stream was added.
    /// </summary>
    private static void ConfigAudioForFile(DeviceInfo? audioDeviceInfo, IMFSinkWriter sinkWriter, out int audioIndex, out IMFSourceReader? audioReader)
    {
        IMFMediaType? mediaTypeOut = null;
        IMFMediaType? audioType = null;

        audioReader = null;
        audioIndex = int.MinValue;

        // Create the audio reader
        try
        {
            // A null audioDeviceInfo makes GetAudioReader return null outputs, which leads to the
            // video-only return below.
            GetAudioReader(audioDeviceInfo!, out audioReader, out audioType);
        }
        catch (Exception)
        {
            // A device that cannot be opened is not fatal: partial results are released and
            // recording goes ahead without audio.
            COMBase.SafeRelease(audioReader);
            COMBase.SafeRelease(audioType);
            audioReader = null;
            // Will not use this PC audio stream
            audioType = null;
            audioIndex = int.MinValue;
        }

        // If all works... go ahead and setup the sink writer for audio
        if (audioReader is null || audioType is null)
        {
            // No audio stream is added to the writer in this case.
            return;
        }

        try
        {
            /////// SINKWRITER CONFIG ////////
            // Based on the audio source config we will configure the sink writer for transcode
            // Using 48 kHz, 16 bit, 2 channel AAC
            var audioOutChannels = 2;
            // Fixed AAC output parameters, whatever the device delivers.
            var audioOutSampleRate = 48000;
            var audioOutBitsPerSample = 16;

            HResult hr;
            hr = MFExtern.MFCreateMediaType(out mediaTypeOut);
            AssertHr(nameof(MFExtern.MFCreateMediaType), hr);
            AssertNullObject(mediaTypeOut);

            hr = mediaTypeOut!.SetGUID(MFAttributesClsid.MF_MT_MAJOR_TYPE, MFMediaType.Audio);
            AssertHr(nameof(mediaTypeOut.SetGUID), hr);

            hr = mediaTypeOut.SetGUID(MFAttributesClsid.MF_MT_SUBTYPE, MFMediaType.AAC);
            AssertHr(nameof(mediaTypeOut.SetGUID), hr);

            hr = mediaTypeOut.SetUINT32(MFAttributesClsid.MF_MT_AUDIO_SAMPLES_PER_SECOND, audioOutSampleRate);
            AssertHr(nameof(mediaTypeOut.SetUINT32), hr);

            hr = mediaTypeOut.SetUINT32(MFAttributesClsid.MF_MT_AUDIO_NUM_CHANNELS, audioOutChannels);
            AssertHr(nameof(mediaTypeOut.SetUINT32), hr);

            hr = mediaTypeOut.SetUINT32(MFAttributesClsid.MF_MT_AUDIO_BITS_PER_SAMPLE, audioOutBitsPerSample);
            AssertHr(nameof(mediaTypeOut.SetUINT32), hr);

            // AAC-LC level 2
            hr = mediaTypeOut.SetUINT32(MFAttributesClsid.MF_MT_AAC_AUDIO_PROFILE_LEVEL_INDICATION, 0x29);
            AssertHr(nameof(mediaTypeOut.SetUINT32), hr);

            hr = sinkWriter.AddStream(mediaTypeOut, out audioIndex);
            AssertHr(nameof(sinkWriter.AddStream), hr);

            // SET THE INPUT MEDIA TYPE ///////
            hr = sinkWriter.SetInputMediaType(audioIndex, audioType, null);
            AssertHr(nameof(sinkWriter.SetInputMediaType), hr);
        }
        finally
        {
            // Only the two media types are released here; the reader stays alive for the caller.
            COMBase.SafeRelease(audioType);
            COMBase.SafeRelease(mediaTypeOut);
        }
    }

    private static void GetAudioReader(DeviceInfo sourceDevice, out IMFSourceReader audioReader, out IMFMediaType audioType)
    {
        if (sourceDevice == null)
        {
            // A null device yields null outputs instead of an exception.
            audioReader = null!;
            audioType = null!;

            return;
        }

        IMFMediaSource? mediaSource = null;
        try
        {
            // get media source (eg: microphone)
            mediaSource = GetMediaSourceFromDevice(sourceDevice);
            AssertNullObject(mediaSource);

            // The reader is created over the device source and returned to the caller, while the
            // local source reference is released in finally.
            var hr = MFExtern.MFCreateSourceReaderFromMediaSource(mediaSource, null, out audioReader);
            AssertHr(nameof(MFExtern.MFCreateSourceReaderFromMediaSource), hr);

            audioType = GetFirstAudio(audioReader)!;
        }
        finally
        {
            COMBase.SafeRelease(mediaSource);
        }
    }

    /// <summary>
    /// Basic walk the list of streams and report the first audio one.
    /// The caller then configures that stream
    /// </summary>
    private static IMFMediaType? GetFirstAudio(IMFSourceReader audioReader)
    {
        // Probes stream indices 0 to 99 using native type index 0, the first type each stream
        // offers. A failed HRESULT, including the error for an index past the last stream, throws
        // instead of ending the loop. ConfigAudioForFile catches that and drops audio.
        int i;
        HResult hr;
        IMFMediaType mediaType = default!;

        for (i = 0; i < MAX_SOURCE_READER_STREAMS; i++)
        {
            hr = audioReader.GetNativeMediaType(i, 0, out mediaType);
            AssertHr(nameof(audioReader.GetNativeMediaType), hr);

            // is object valid
            if (mediaType is null)
            {
                continue;
            }

            hr = mediaType.GetMajorType(out Guid guid);
            AssertHr(nameof(mediaType.GetMajorType), hr);

            // The first stream whose major type is audio wins; its media type goes back to the
            // caller, who owns it.
            if (guid == MFMediaType.Audio)
            {
                return mediaType;
            }
        }

        return null;
    }

    /// <summary>
    /// Zeroes the current-length bytes of the sample's first buffer in place; other buffers, if
    /// any, are left untouched. For signed PCM or float audio, all-zero bytes are silence.
    /// </summary>
    internal static unsafe void MuteAudioSample(IMFSample sample)
    {
        IMFMediaBuffer? buffer = null;

        try
        {
            var hr = sample.GetBufferByIndex(0, out buffer);
            AssertHr(nameof(sample.GetBufferByIndex), hr);
            AssertNullObject(buffer);

            // The third Lock output is the current data length, so bytes past the valid data are
            // not touched.
            hr = buffer!.Lock(out IntPtr intPtr, out var _, out var cbBufferLength);
            AssertHr(nameof(buffer.Lock), hr);
            AssertNullObject(intPtr);

            for (var i = 0; i < cbBufferLength; i++)
            {
                var bytes = (byte*)intPtr;
                bytes[i] = 0;
            }

            buffer.Unlock();
        }
        finally
        {
            COMBase.SafeRelease(buffer);
        }
    }
}
