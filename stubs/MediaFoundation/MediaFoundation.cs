/*
 * Stand-in for the Media Foundation .NET wrapper (namespaces MediaFoundation, .ReadWrite, .Misc,
 * .Transform): Windows' media API, not to be had here. A plain stand-in: attribute stores, media
 * types and memory buffers hold what they are given, samples their buffers; the sink writer keeps
 * the streams and checks the order of calls (no file is encoded); there are no capture devices and
 * no encoder transforms. The GUIDs are the stand-in's own (one per name), not the system's values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using MediaFoundation.ReadWrite;

namespace MediaFoundation
{
    public enum HResult
    {
        S_OK = 0,
        S_FALSE = 1,
        E_FAIL = unchecked((int)0x80004005),
        E_INVALIDARG = unchecked((int)0x80070057),
        MF_E_INVALIDMEDIATYPE = unchecked((int)0xC00D36B4),
        MF_E_INVALIDINDEX = unchecked((int)0xC00D36BF),
        MF_E_ATTRIBUTENOTFOUND = unchecked((int)0xC00D36E6),
        MF_E_NOT_INITIALIZED = unchecked((int)0xC00D36B6),
    }

    public enum MFStartup
    {
        Full = 0,
        Lite = 1,
    }

    public enum MFVideoInterlaceMode
    {
        Unknown = 0,
        FieldInterleavedUpperFirst = 3,
        Progressive = 2,
    }

    internal static class StandInGuid
    {
        /// <summary>A fixed GUID for a name, so every stand-in constant is distinct and stable.</summary>
        internal static Guid Of(string name) => new(MD5.HashData(Encoding.UTF8.GetBytes("MediaFoundation." + name)));
    }

    public static class MFAttributesClsid
    {
        public static readonly Guid MFT_ENUM_HARDWARE_URL_Attribute = StandInGuid.Of(nameof(MFT_ENUM_HARDWARE_URL_Attribute));
        public static readonly Guid MFT_FRIENDLY_NAME_Attribute = StandInGuid.Of(nameof(MFT_FRIENDLY_NAME_Attribute));
        public static readonly Guid MF_DEVSOURCE_ATTRIBUTE_FRIENDLY_NAME = StandInGuid.Of(nameof(MF_DEVSOURCE_ATTRIBUTE_FRIENDLY_NAME));
        public static readonly Guid MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE = StandInGuid.Of(nameof(MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE));
        public static readonly Guid MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_AUDCAP_ENDPOINT_ID = StandInGuid.Of(nameof(MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_AUDCAP_ENDPOINT_ID));
        public static readonly Guid MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_VIDCAP_SYMBOLIC_LINK = StandInGuid.Of(nameof(MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_VIDCAP_SYMBOLIC_LINK));
        public static readonly Guid MF_MT_AAC_AUDIO_PROFILE_LEVEL_INDICATION = StandInGuid.Of(nameof(MF_MT_AAC_AUDIO_PROFILE_LEVEL_INDICATION));
        public static readonly Guid MF_MT_AUDIO_BITS_PER_SAMPLE = StandInGuid.Of(nameof(MF_MT_AUDIO_BITS_PER_SAMPLE));
        public static readonly Guid MF_MT_AUDIO_NUM_CHANNELS = StandInGuid.Of(nameof(MF_MT_AUDIO_NUM_CHANNELS));
        public static readonly Guid MF_MT_AUDIO_SAMPLES_PER_SECOND = StandInGuid.Of(nameof(MF_MT_AUDIO_SAMPLES_PER_SECOND));
        public static readonly Guid MF_MT_AVG_BITRATE = StandInGuid.Of(nameof(MF_MT_AVG_BITRATE));
        public static readonly Guid MF_MT_FRAME_RATE = StandInGuid.Of(nameof(MF_MT_FRAME_RATE));
        public static readonly Guid MF_MT_FRAME_SIZE = StandInGuid.Of(nameof(MF_MT_FRAME_SIZE));
        public static readonly Guid MF_MT_INTERLACE_MODE = StandInGuid.Of(nameof(MF_MT_INTERLACE_MODE));
        public static readonly Guid MF_MT_MAJOR_TYPE = StandInGuid.Of(nameof(MF_MT_MAJOR_TYPE));
        public static readonly Guid MF_MT_MPEG2_PROFILE = StandInGuid.Of(nameof(MF_MT_MPEG2_PROFILE));
        public static readonly Guid MF_MT_PIXEL_ASPECT_RATIO = StandInGuid.Of(nameof(MF_MT_PIXEL_ASPECT_RATIO));
        public static readonly Guid MF_MT_SUBTYPE = StandInGuid.Of(nameof(MF_MT_SUBTYPE));
        public static readonly Guid MF_READWRITE_ENABLE_HARDWARE_TRANSFORMS = StandInGuid.Of(nameof(MF_READWRITE_ENABLE_HARDWARE_TRANSFORMS));
        public static readonly Guid MF_TRANSCODE_CONTAINERTYPE = StandInGuid.Of(nameof(MF_TRANSCODE_CONTAINERTYPE));
    }

    public static class CLSID
    {
        public static readonly Guid MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_AUDCAP_GUID = StandInGuid.Of(nameof(MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_AUDCAP_GUID));
        public static readonly Guid MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_VIDCAP_GUID = StandInGuid.Of(nameof(MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_VIDCAP_GUID));
    }

    public static class MFMediaType
    {
        public static readonly Guid Video = StandInGuid.Of(nameof(Video));
        public static readonly Guid Audio = StandInGuid.Of(nameof(Audio));
        public static readonly Guid H264 = StandInGuid.Of(nameof(H264));
        public static readonly Guid NV12 = StandInGuid.Of(nameof(NV12));
        public static readonly Guid AAC = StandInGuid.Of(nameof(AAC));
    }

    public static class MFTranscodeContainerType
    {
        public static readonly Guid MPEG4 = StandInGuid.Of("MFTranscodeContainerType." + nameof(MPEG4));
    }

    public static class MFTransformCategory
    {
        public static readonly Guid MFT_CATEGORY_VIDEO_ENCODER = StandInGuid.Of(nameof(MFT_CATEGORY_VIDEO_ENCODER));
    }

    public interface IMFAttributes
    {
        HResult SetGUID(Guid guidKey, Guid guidValue);
        HResult SetString(Guid guidKey, string wszValue);
        HResult SetUINT32(Guid guidKey, int unValue);
        HResult SetUINT64(Guid guidKey, long unValue);
        HResult GetGUID(Guid guidKey, out Guid pguidValue);
        HResult GetUINT32(Guid guidKey, out int punValue);
        HResult GetAllocatedString(Guid guidKey, out string ppwszValue, out int pcchLength);
        HResult GetCount(out int pcItems);
        HResult GetItemByIndex(int unIndex, out Guid pguidKey, out object? pValue);
    }

    public interface IMFMediaType : IMFAttributes
    {
        HResult GetMajorType(out Guid pguidMajorType);
    }

    public interface IMFActivate : IMFAttributes
    {
    }

    public interface IMFMediaSource
    {
    }

    public interface IMFMediaBuffer
    {
        HResult Lock(out IntPtr ppbBuffer, out int pcbMaxLength, out int pcbCurrentLength);
        HResult Unlock();
        HResult SetCurrentLength(int cbCurrentLength);
    }

    public interface IMFSample : IMFAttributes
    {
        HResult AddBuffer(IMFMediaBuffer pBuffer);
        HResult RemoveAllBuffers();
        HResult SetSampleTime(long hnsSampleTime);
        HResult SetSampleDuration(long hnsSampleDuration);
        HResult GetBufferByIndex(int dwIndex, out IMFMediaBuffer ppBuffer);
    }

    internal class AttributeStore : IMFAttributes
    {
        private readonly List<KeyValuePair<Guid, object>> items = new();

        private HResult Set(Guid key, object value)
        {
            int index = items.FindIndex(p => p.Key == key);
            if (index >= 0)
                items[index] = new(key, value);
            else
                items.Add(new(key, value));
            return HResult.S_OK;
        }

        /// <summary>
        /// A key held with a value of another type reads as not found here
        /// (MF_E_ATTRIBUTENOTFOUND), whereas the real IMFAttributes returns MF_E_INVALIDTYPE. For
        /// example, GetUINT32 on a key stored by SetUINT64, as MFSetAttributeSize and
        /// MFSetAttributeRatio do, fails as missing.
        /// </summary>
        private bool TryGet<T>(Guid key, out T value)
        {
            foreach (var pair in items)
            {
                if (pair.Key == key && pair.Value is T typed)
                {
                    value = typed;
                    return true;
                }
            }
            value = default!;
            return false;
        }

        public HResult SetGUID(Guid guidKey, Guid guidValue) => Set(guidKey, guidValue);
        public HResult SetString(Guid guidKey, string wszValue) => Set(guidKey, wszValue);
        public HResult SetUINT32(Guid guidKey, int unValue) => Set(guidKey, unValue);
        public HResult SetUINT64(Guid guidKey, long unValue) => Set(guidKey, unValue);

        public HResult GetGUID(Guid guidKey, out Guid pguidValue) =>
            TryGet(guidKey, out pguidValue) ? HResult.S_OK : HResult.MF_E_ATTRIBUTENOTFOUND;

        public HResult GetUINT32(Guid guidKey, out int punValue) =>
            TryGet(guidKey, out punValue) ? HResult.S_OK : HResult.MF_E_ATTRIBUTENOTFOUND;

        public HResult GetAllocatedString(Guid guidKey, out string ppwszValue, out int pcchLength)
        {
            bool found = TryGet(guidKey, out ppwszValue);
            pcchLength = found ? ppwszValue.Length : 0;
            return found ? HResult.S_OK : HResult.MF_E_ATTRIBUTENOTFOUND;
        }

        public HResult GetCount(out int pcItems)
        {
            pcItems = items.Count;
            return HResult.S_OK;
        }

        public HResult GetItemByIndex(int unIndex, out Guid pguidKey, out object? pValue)
        {
            if (unIndex < 0 || unIndex >= items.Count)
            {
                pguidKey = Guid.Empty;
                pValue = null;
                return HResult.E_INVALIDARG;
            }
            pguidKey = items[unIndex].Key;
            pValue = items[unIndex].Value;
            return HResult.S_OK;
        }
    }

    internal sealed class MediaType : AttributeStore, IMFMediaType
    {
        public HResult GetMajorType(out Guid pguidMajorType) => GetGUID(MFAttributesClsid.MF_MT_MAJOR_TYPE, out pguidMajorType);
    }

    /// <summary>Native memory of a fixed maximum length; freed when released (COMBase.SafeRelease).</summary>
    internal sealed class MemoryBuffer : IMFMediaBuffer, IDisposable
    {
        private readonly int maxLength;
        private IntPtr data;
        private int currentLength;

        public MemoryBuffer(int maxLength)
        {
            this.maxLength = maxLength;
            data = Marshal.AllocHGlobal(Math.Max(1, maxLength));
        }

        public HResult Lock(out IntPtr ppbBuffer, out int pcbMaxLength, out int pcbCurrentLength)
        {
            ppbBuffer = data;
            pcbMaxLength = maxLength;
            pcbCurrentLength = currentLength;
            return data == IntPtr.Zero ? HResult.E_FAIL : HResult.S_OK;
        }

        public HResult Unlock() => HResult.S_OK;

        public HResult SetCurrentLength(int cbCurrentLength)
        {
            if (cbCurrentLength < 0 || cbCurrentLength > maxLength)
                return HResult.E_INVALIDARG;
            currentLength = cbCurrentLength;
            return HResult.S_OK;
        }

        public void Dispose()
        {
            if (data != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(data);
                data = IntPtr.Zero;
            }
        }
    }

    internal sealed class Sample : AttributeStore, IMFSample
    {
        private readonly List<IMFMediaBuffer> buffers = new();

        public HResult AddBuffer(IMFMediaBuffer pBuffer)
        {
            buffers.Add(pBuffer);
            return HResult.S_OK;
        }

        public HResult RemoveAllBuffers()
        {
            buffers.Clear();
            return HResult.S_OK;
        }

        /// <summary>
        /// The time and duration are dropped here, whereas a real sample keeps them so that
        /// GetSampleTime and GetSampleDuration return them and the sink writer can stamp its
        /// output.
        /// </summary>
        public HResult SetSampleTime(long hnsSampleTime) => HResult.S_OK;

        public HResult SetSampleDuration(long hnsSampleDuration) => HResult.S_OK;

        public HResult GetBufferByIndex(int dwIndex, out IMFMediaBuffer ppBuffer)
        {
            ppBuffer = dwIndex >= 0 && dwIndex < buffers.Count ? buffers[dwIndex] : null!;
            return ppBuffer is null ? HResult.MF_E_INVALIDINDEX : HResult.S_OK;
        }
    }

    public static class MFExtern
    {
        private static int startups;

        /// <summary>
        /// The version and flags are ignored here and the call always succeeds, whereas the real
        /// MFStartup fails on a version it does not support.
        /// </summary>
        public static HResult MFStartup(int version, MFStartup dwFlags)
        {
            System.Threading.Interlocked.Increment(ref startups);
            return HResult.S_OK;
        }

        public static HResult MFShutdown()
        {
            return System.Threading.Interlocked.Decrement(ref startups) >= 0 ? HResult.S_OK : HResult.MF_E_NOT_INITIALIZED;
        }

        public static HResult MFCreateAttributes(out IMFAttributes ppMFAttributes, int cInitialSize)
        {
            ppMFAttributes = new AttributeStore();
            return HResult.S_OK;
        }

        public static HResult MFCreateMediaType(out IMFMediaType ppMFType)
        {
            ppMFType = new MediaType();
            return HResult.S_OK;
        }

        public static HResult MFCreateMemoryBuffer(int cbMaxLength, out IMFMediaBuffer ppBuffer)
        {
            ppBuffer = new MemoryBuffer(cbMaxLength);
            return HResult.S_OK;
        }

        public static HResult MFCreateSample(out IMFSample ppIMFSample)
        {
            ppIMFSample = new Sample();
            return HResult.S_OK;
        }

        /// <summary>Packs width into the high and height into the low 32 bits, stored as UINT64.</summary>
        public static HResult MFSetAttributeSize(IMFAttributes pAttributes, Guid guidKey, int unWidth, int unHeight) =>
            pAttributes.SetUINT64(guidKey, ((long)unWidth << 32) | (uint)unHeight);

        public static HResult MFSetAttributeRatio(IMFAttributes pAttributes, Guid guidKey, int unNumerator, int unDenominator) =>
            pAttributes.SetUINT64(guidKey, ((long)unNumerator << 32) | (uint)unDenominator);

        /// <summary>This machine has no capture devices: the list is empty.</summary>
        public static HResult MFEnumDeviceSources(IMFAttributes pAttributes, out IMFActivate[] pppSourceActivate, out int pcSourceActivate)
        {
            pppSourceActivate = Array.Empty<IMFActivate>();
            pcSourceActivate = 0;
            return HResult.S_OK;
        }

        /// <summary>
        /// This always fails here, whereas the real call builds a media source from the device
        /// attributes, such as the video symbolic link or the audio endpoint ID.
        /// </summary>
        public static HResult MFCreateDeviceSource(IMFAttributes pAttributes, out IMFMediaSource ppSource)
        {
            ppSource = null!;
            return HResult.E_FAIL;
        }

        /// <summary>
        /// This always fails here, whereas the real call wraps the media source in a reader.
        /// </summary>
        public static HResult MFCreateSourceReaderFromMediaSource(IMFMediaSource pMediaSource, IMFAttributes? pAttributes, out IMFSourceReader ppSourceReader)
        {
            ppSourceReader = null!;
            return HResult.E_FAIL;
        }

        /// <summary>
        /// The byte stream and attributes are ignored here, so settings such as
        /// MF_TRANSCODE_CONTAINERTYPE or MF_READWRITE_ENABLE_HARDWARE_TRANSFORMS have no effect,
        /// whereas the real writer uses them to choose the container and the encoders.
        /// </summary>
        public static HResult MFCreateSinkWriterFromURL(string pwszOutputURL, object? pByteStream, IMFAttributes? pAttributes, out IMFSinkWriter ppSinkWriter)
        {
            ppSinkWriter = new SinkWriter(pwszOutputURL);
            return HResult.S_OK;
        }
    }
}

namespace MediaFoundation.Transform
{
    public interface IMFTransform
    {
        HResult GetAttributes(out IMFAttributes pAttributes);
    }
}

namespace MediaFoundation.ReadWrite
{
    using MediaFoundation.Transform;

    public enum MF_SOURCE_READER
    {
        InvalidStreamIndex = unchecked((int)0xFFFFFFFF),
        AnyStream = unchecked((int)0xFFFFFFFE),
        FirstAudioStream = unchecked((int)0xFFFFFFFD),
        FirstVideoStream = unchecked((int)0xFFFFFFFC),
        MediaSource = unchecked((int)0xFFFFFFFF),
    }

    [Flags]
    public enum MF_SOURCE_READER_FLAG
    {
        None = 0,
        Error = 1,
        EndOfStream = 2,
        StreamTick = 0x100,
    }

    public interface IMFSinkWriter
    {
        HResult AddStream(IMFMediaType pTargetMediaType, out int pdwStreamIndex);
        HResult SetInputMediaType(int dwStreamIndex, IMFMediaType pInputMediaType, IMFAttributes? pEncodingParameters);
        HResult BeginWriting();
        HResult WriteSample(int dwStreamIndex, IMFSample pSample);
        HResult SendStreamTick(int dwStreamIndex, long llTimestamp);
        HResult NotifyEndOfSegment(int dwStreamIndex);
        HResult Finalize_();
    }

    public interface IMFSinkWriterEx : IMFSinkWriter
    {
        HResult GetTransformForStream(int dwStreamIndex, int dwTransformIndex, ref Guid pGuidCategory, ref IMFTransform ppTransform);
    }

    public interface IMFSourceReader
    {
        HResult GetNativeMediaType(int dwStreamIndex, int dwMediaTypeIndex, out IMFMediaType ppMediaType);
        HResult ReadSample(int dwStreamIndex, int dwControlFlags, out int pdwActualStreamIndex, out MF_SOURCE_READER_FLAG pdwStreamFlags, out long pllTimestamp, out IMFSample ppSample);
    }

    /// <summary>
    /// Checks the order of calls as a sink writer does (streams before BeginWriting, samples after
    /// it and before Finalize_); no file is encoded.
    /// </summary>
    public sealed class SinkWriter : IMFSinkWriterEx
    {
        private readonly List<IMFMediaType> streams = new();
        private bool isWriting;
        private bool isFinalized;

        internal SinkWriter(string url)
        {
            Url = url;
        }

        public string Url { get; }

        public HResult AddStream(IMFMediaType pTargetMediaType, out int pdwStreamIndex)
        {
            pdwStreamIndex = streams.Count;
            if (isWriting)
                return HResult.E_FAIL;
            streams.Add(pTargetMediaType);
            return HResult.S_OK;
        }

        /// <summary>
        /// Any input type passes here and the encoding parameters are ignored, whereas the real
        /// writer fails when it finds no conversion from the input type to the stream's target
        /// type.
        /// </summary>
        public HResult SetInputMediaType(int dwStreamIndex, IMFMediaType pInputMediaType, IMFAttributes? pEncodingParameters) =>
            dwStreamIndex >= 0 && dwStreamIndex < streams.Count ? HResult.S_OK : HResult.MF_E_INVALIDINDEX;

        public HResult BeginWriting()
        {
            if (isWriting || streams.Count == 0)
                return HResult.E_FAIL;
            isWriting = true;
            return HResult.S_OK;
        }

        public HResult WriteSample(int dwStreamIndex, IMFSample pSample)
        {
            if (!isWriting || isFinalized)
                return HResult.E_FAIL;
            if (dwStreamIndex < 0 || dwStreamIndex >= streams.Count)
                return HResult.MF_E_INVALIDINDEX;
            return HResult.S_OK;
        }

        public HResult SendStreamTick(int dwStreamIndex, long llTimestamp)
        {
            if (!isWriting || isFinalized)
                return HResult.E_FAIL;
            return HResult.S_OK;
        }

        public HResult NotifyEndOfSegment(int dwStreamIndex) =>
            dwStreamIndex >= 0 && dwStreamIndex < streams.Count ? HResult.S_OK : HResult.MF_E_INVALIDINDEX;

        public HResult Finalize_()
        {
            if (!isWriting || isFinalized)
                return HResult.E_FAIL;
            isFinalized = true;
            return HResult.S_OK;
        }

        /// <summary>No encoder transforms here.</summary>
        public HResult GetTransformForStream(int dwStreamIndex, int dwTransformIndex, ref Guid pGuidCategory, ref IMFTransform ppTransform) =>
            HResult.MF_E_INVALIDINDEX;
    }
}

namespace MediaFoundation.Misc
{
    public static class COMBase
    {
        public static bool Succeeded(HResult hr) => (int)hr >= 0;

        public static bool Failed(HResult hr) => (int)hr < 0;

        /// <summary>Releases what the stand-in holds for the object (native memory of buffers).</summary>
        public static void SafeRelease(object? obj)
        {
            (obj as IDisposable)?.Dispose();
        }
    }
}
