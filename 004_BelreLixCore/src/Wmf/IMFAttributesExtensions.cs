/*
 * Reading a Media Foundation attribute store by position: key and value of the item at an index.
 */
using System;
using MediaFoundation;

namespace BelreLix.Core.Wmf
{
    public static class IMFAttributesExtensions
    {
        public static HResult GetItemByIndex(IMFAttributes attributes, int index, ref Guid key, ref object value)
        {
            HResult hr = attributes.GetItemByIndex(index, out Guid itemKey, out object? itemValue);
            if (hr == HResult.S_OK)
            {
                key = itemKey;
                value = itemValue!;
            }
            return hr;
        }
    }
}
