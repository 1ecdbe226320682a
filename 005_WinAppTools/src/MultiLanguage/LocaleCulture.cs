/*
 * Lists the supported UI languages. Each EnumMember value gives the culture code that serializers
 * honouring this attribute write for the member, such as "zh-CN" for Chinese.
 */
using System.Runtime.Serialization;

namespace WinAppTools.MultiLanguage {
  /// <summary>
  /// Numeric values follow declaration order from 0, so English is the default value, and
  /// reordering members changes any stored numbers.
  /// </summary>
  public enum LocaleCulture {
    [EnumMember(Value = "en")]
    English,
    [EnumMember(Value = "de")]
    German,
    [EnumMember(Value = "es")]
    Spanish,
    [EnumMember(Value = "fi")]
    Finnish,
    [EnumMember(Value = "fr")]
    French,
    [EnumMember(Value = "it")]
    Italian,
    [EnumMember(Value = "ja")]
    Japanese,
    [EnumMember(Value = "ko")]
    Korean,
    [EnumMember(Value = "nl")]
    Dutch,
    [EnumMember(Value = "ru")]
    Russian,
    [EnumMember(Value = "th")]
    Thai,
    [EnumMember(Value = "zh-CN")]
    Chinese,
    [EnumMember(Value = "zh-TW")]
    Taiwan,
    [EnumMember(Value = "uk")]
    Ukrainian,
    [EnumMember(Value = "pl")]
    Polish,
    [EnumMember(Value = "ro")]
    Romanian,
    [EnumMember(Value = "el")]
    Greece,
    [EnumMember(Value = "vi")]
    Vietnamese
  }
}
