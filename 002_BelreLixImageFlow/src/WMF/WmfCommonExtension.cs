/*
 * Debug helpers over Media Foundation objects: ToName turns a GUID into a readable name through
 * WmfGuidHelper, and the other two walk media type attributes. DebugReader asks the source reader
 * for the native media type at index 0 of stream indexes 0 to 99, and for each one returned reads
 * its major type and every attribute by index; DebugMediaType does the same attribute walk for a
 * single media type.
 */
using MediaFoundation;
using System;
using BelreLix.Core.Wmf;

namespace BelreLix.ImageFlow.WMF
{
    internal static class WmfCommonExtension
    {
        public static string ToName(this Guid guid)
        {
            return WmfGuidHelper.ConvertGuidToName(guid);
        }

        public static void DebugReader(this MediaFoundation.ReadWrite.IMFSourceReader audioReader)
        {
            for (int index = 0; index < 100; index++)
            {
                // Stays null when no media type comes back for an index, and the null check below
                // then skips that index.
                IMFMediaType mediaType = default!;
                audioReader.GetNativeMediaType(index, 0, out mediaType);

                if (mediaType != null)
                {
                    mediaType.GetMajorType(out Guid t);
                    mediaType.GetCount(out int c);

                    for (int i = 0; i < c; i++)
                    {
                        Guid key = default;
                        Object value = default!;
                        IMFAttributesExtensions.GetItemByIndex(mediaType, i, ref key, ref value);
                    }
                }
            }
        }

        public static void DebugMediaType(this MediaFoundation.IMFMediaType mediaType)
        {
            mediaType.GetCount(out int count);

            for (int i = 0; i < count; i++)
            {
                Guid key = default;
                Object value = default!;
                IMFAttributesExtensions.GetItemByIndex(mediaType, i, ref key, ref value);
            }
        }
    }
}
