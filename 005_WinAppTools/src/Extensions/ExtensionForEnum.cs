/*
 * Returns the Value of an enum member's EnumMemberAttribute, falling back to the plain name when
 * the attribute is absent or the value matches no single declared member.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace WinAppTools.Extensions;

public static class ExtensionForEnum
{
    public static string ToEnumMemberAttrValue(this Enum tarEnum)
    {
        var enumType = tarEnum.GetType();
        var memInfo  = enumType.GetMember(tarEnum.ToString()).FirstOrDefault();
        var attr     = memInfo?.GetCustomAttributes(false).OfType<EnumMemberAttribute>().FirstOrDefault();
        return attr != null ? attr.Value : tarEnum.ToString();
    }
}
