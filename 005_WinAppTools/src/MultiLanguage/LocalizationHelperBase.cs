/*
 * Gives an app one bag of localized strings backed by one JSON table per culture. SetCulture runs
 * Apply, which loads the culture's table through the cache, writes each matching text into the
 * derived class's writable public string properties, and then sets CurrentCulture. Every lookup
 * that misses in the chosen table tries the English table and then returns an empty string.
 * CreateInstance must set the folder before the first load, because the folder is read only when a
 * culture's table is first loaded.
 */
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text.Json;

namespace WinAppTools.MultiLanguage {
  /// <summary>
  /// Base of an app's string bag. Each culture's texts live in one JSON file "{code}.json"
  /// (code = the culture's EnumMember value, e.g. "en", "zh-CN") holding "PropertyName": "text"
  /// pairs. SetCulture loads the file and writes every string property of the derived class
  /// whose name is a key; a key missing from the culture's file falls back to English.
  /// </summary>
  public class LocalizationHelperBase : ILocalizationHelper, INotifyPropertyChanged {
    public const string DefaultResourceFolder = "Languages";

    private string resourceFolder = Path.Combine(AppContext.BaseDirectory, DefaultResourceFolder);
    /// <summary>
    /// Each culture's table is read from disk once and kept for the life of the bag. A missing file
    /// is cached as an empty table, so a file added later is not picked up.
    /// </summary>
    private readonly Dictionary<LocaleCulture, IReadOnlyDictionary<string, string>> cache = new();
    /// <summary>
    /// Starts empty, so lookups made before any Apply are answered from English.
    /// </summary>
    private IReadOnlyDictionary<string, string> currentStrings = new Dictionary<string, string>();

    public event PropertyChangedEventHandler PropertyChanged;
    public event EventHandler OnCultureChanged;

    private LocaleCulture currentCulture = LocaleCulture.English;
    public LocaleCulture CurrentCulture {
      get => currentCulture;
      private set => SetProperty(ref currentCulture, value);
    }

    /// <summary>
    /// Holds every value of the enum, so SetCulture rejects only numbers cast to LocaleCulture that
    /// name no member.
    /// </summary>
    public LocaleCulture[] SupportedCultures { get; } = Enum.GetValues<LocaleCulture>();

    /// <summary>
    /// Creates the bag and loads English into it. An empty folder means "Languages" beside the
    /// program.
    /// </summary>
    public static T CreateInstance<T>(string resourceFolder) where T : LocalizationHelperBase, new() {
      var instance = new T();
      if (!string.IsNullOrEmpty(resourceFolder)) {
        instance.resourceFolder = resourceFolder;
      }
      instance.Apply(LocaleCulture.English);
      return instance;
    }

    public bool SetCulture(LocaleCulture culture) {
      if (!SupportedCultures.Contains(culture)) {
        return false;
      }
      Apply(culture);
      // Raised on every accepted call, even when the culture stays the same. PropertyChanged for
      // CurrentCulture is raised only on a real change.
      OnCultureChanged?.Invoke(this, EventArgs.Empty);
      return true;
    }

    public string this[string index] => GetResourceString(index);

    public string GetResourceString(string index) => Lookup(currentStrings, index);

    public string GetResourceString(string index, LocaleCulture culture) => Lookup(Load(culture), index);

    /// <summary>
    /// Exact code first (zh-CN, zh-TW), then Chinese by script or region, then the two-letter
    /// language; anything else is English.
    /// </summary>
    public LocaleCulture GetValidCulture(CultureInfo culture) {
      foreach (var supported in SupportedCultures) {
        if (string.Equals(GetCode(supported), culture.Name, StringComparison.OrdinalIgnoreCase)) {
          return supported;
        }
      }
      // Reached only when no culture's code equals the full name. For example, zh-HK ends in HK
      // and maps to Taiwan, and zh-SG maps to Chinese.
      if (culture.TwoLetterISOLanguageName == "zh") {
        var name = culture.Name;
        return name.Contains("Hant", StringComparison.OrdinalIgnoreCase) || name.EndsWith("TW", StringComparison.OrdinalIgnoreCase)
          || name.EndsWith("HK", StringComparison.OrdinalIgnoreCase) || name.EndsWith("MO", StringComparison.OrdinalIgnoreCase)
          ? LocaleCulture.Taiwan : LocaleCulture.Chinese;
      }
      foreach (var supported in SupportedCultures) {
        // Unlike the first loop, this comparison is ordinal and case-sensitive.
        if (GetCode(supported) == culture.TwoLetterISOLanguageName) {
          return supported;
        }
      }
      return LocaleCulture.English;
    }

    /// <summary>The language's own name, e.g. "Deutsch".</summary>
    public string GetCultureText(LocaleCulture culture) {
      try {
        var info = CultureInfo.GetCultureInfo(GetCode(culture));
        return string.IsNullOrEmpty(info.NativeName) || info.NativeName == info.Name ? culture.ToString() : info.NativeName;
      }
      catch (CultureNotFoundException) {
        return culture.ToString();
      }
    }

    public static string GetCode(LocaleCulture culture) {
      var member = typeof(LocaleCulture).GetField(culture.ToString())?.GetCustomAttribute<EnumMemberAttribute>();
      // With no EnumMember value, the member name itself becomes the code, and so the JSON file
      // name.
      return member?.Value ?? culture.ToString();
    }

    protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null) {
      if (EqualityComparer<T>.Default.Equals(field, value)) {
        return false;
      }
      field = value;
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      return true;
    }

    private void Apply(LocaleCulture culture) {
      currentStrings = Load(culture);
      foreach (var property in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)) {
        // Skips properties of this base class, indexers and properties without any setter. A
        // private setter still counts, because GetSetMethod is asked for non-public setters too.
        if (property.PropertyType != typeof(string) || property.DeclaringType == typeof(LocalizationHelperBase)
            || property.GetIndexParameters().Length > 0 || property.GetSetMethod(true) is null) {
          continue;
        }
        var text = Lookup(currentStrings, property.Name);
        // An empty text means neither table has the key, so the property keeps its previous
        // language's text.
        if (text.Length > 0) {
          property.SetValue(this, text);
        }
      }
      CurrentCulture = culture;
    }

    private string Lookup(IReadOnlyDictionary<string, string> strings, string key) {
      if (strings.TryGetValue(key, out var text) || Load(LocaleCulture.English).TryGetValue(key, out text)) {
        return text;
      }
      return string.Empty;
    }

    private IReadOnlyDictionary<string, string> Load(LocaleCulture culture) {
      // The check and the file read happen under the lock, so one culture's file is parsed at most
      // once.
      lock (cache) {
        if (cache.TryGetValue(culture, out var strings)) {
          return strings;
        }
        var file = Path.Combine(resourceFolder, GetCode(culture) + ".json");
        // A JSON null gives an empty table. Malformed JSON throws out of Load and caches nothing.
        strings = File.Exists(file)
          ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) ?? new Dictionary<string, string>()
          : new Dictionary<string, string>();
        cache[culture] = strings;
        return strings;
      }
    }
  }
}
