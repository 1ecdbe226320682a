using System.Globalization;

namespace WinAppTools.MultiLanguage {
  public interface ILocalizationHelper {
    LocaleCulture CurrentCulture { get; }
    LocaleCulture[] SupportedCultures { get; }
    event EventHandler OnCultureChanged;
    // return false when culture is not supported
    bool SetCulture(LocaleCulture culture);
    // support get resource string from index
    string this[string index] { get; }
    string GetResourceString(string index);
    // get string from target locale, don't change system language property
    string GetResourceString(string index, LocaleCulture culture);
    // get supported culture from system
    LocaleCulture GetValidCulture(CultureInfo culture);
    string GetCultureText(LocaleCulture culture);

  }
}
