/*
 * Readable names for Media Foundation GUIDs (attribute keys, media types, categories), for logs
 * and debugging.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MediaFoundation;

namespace BelreLix.Core.Wmf
{
    public static class WmfGuidHelper
    {
        private static readonly Lazy<Dictionary<Guid, string>> Names = new(CollectNames);

        /// <summary>The name of a known GUID (e.g. "MF_MT_SUBTYPE", "MFMediaType.NV12"), else its text form.</summary>
        public static string ConvertGuidToName(Guid guid)
        {
            return Names.Value.TryGetValue(guid, out var name) ? name : guid.ToString("B");
        }

        private static Dictionary<Guid, string> CollectNames()
        {
            var names = new Dictionary<Guid, string>();
            // Attribute keys go by their own name; the value GUIDs carry their class as prefix.
            Add(names, typeof(MFAttributesClsid), false);
            Add(names, typeof(MFMediaType), true);
            Add(names, typeof(CLSID), true);
            Add(names, typeof(MFTranscodeContainerType), true);
            Add(names, typeof(MFTransformCategory), true);
            return names;
        }

        private static void Add(Dictionary<Guid, string> names, Type holder, bool isPrefixed)
        {
            foreach (var field in holder.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (field.FieldType == typeof(Guid) && field.GetValue(null) is Guid value)
                {
                    names.TryAdd(value, isPrefixed ? holder.Name + "." + field.Name : field.Name);
                }
            }
        }
    }
}
