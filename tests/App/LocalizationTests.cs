/*
 * Exercises Localization instances built through LocalizationHelperBase.CreateInstance. It covers
 * switching culture with a partial translation file, checks that the shipped English texts fill
 * every string property, and maps system cultures to the supported LocaleCulture values.
 */
using System.ComponentModel;
using System.Globalization;
using System.Text.Json;
using Visualizer.Languages;
using WinAppTools.MultiLanguage;

namespace Visualizer.Tests.App;

public class LocalizationTests
{
    [Fact]
    public void SwitchCulture_ReadsTranslatedStringsAndFallsBackToEnglish()
    {
        var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        // Only English is copied and German has a single key, so every other German text must fall
        // back to English.
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Languages", "en.json"), Path.Combine(folder, "en.json"));
        File.WriteAllText(Path.Combine(folder, "de.json"), "{ \"CamCamera\": \"Kamera\" }");
        var locale = LocalizationHelperBase.CreateInstance<Localization>(folder);
        var changed = new List<string?>();
        ((INotifyPropertyChanged)locale).PropertyChanged += (_, e) => changed.Add(e.PropertyName);
        var cultureChanged = 0;
        locale.OnCultureChanged += (_, _) => cultureChanged++;
        Assert.Equal("Camera", locale.CamCamera);

        // After the switch, CamCamera comes from de.json and CamFocus falls back to English. The
        // indexer agrees with the property, an explicit English lookup still works, and
        // OnCultureChanged fires exactly once.
        Assert.True(locale.SetCulture(LocaleCulture.German));

        Assert.Equal(LocaleCulture.German, locale.CurrentCulture);
        Assert.Equal("Kamera", locale.CamCamera);
        Assert.Equal("Focus", locale.CamFocus);
        Assert.Equal("Kamera", locale["CamCamera"]);
        Assert.Equal("Camera", locale.GetResourceString("CamCamera", LocaleCulture.English));
        Assert.Contains(nameof(Localization.CamCamera), changed);
        Assert.Equal(1, cultureChanged);
        Directory.Delete(folder, true);
    }

    [Fact]
    public void ShippedEnglish_FillsEveryText()
    {
        var locale = LocalizationHelperBase.CreateInstance<Localization>(string.Empty);
        // Reflection takes the string properties declared on Localization itself, so inherited
        // members are skipped, and keeps the names of those whose value is null or empty.
        var empty = typeof(Localization).GetProperties()
            .Where(p => p.PropertyType == typeof(string) && p.DeclaringType == typeof(Localization))
            .Where(p => string.IsNullOrEmpty((string?)p.GetValue(locale)))
            .Select(p => p.Name).ToList();
        Assert.Empty(empty);
    }

    /// <summary>
    /// Regional variants map to their base language, Hong Kong Chinese maps to Taiwan, and
    /// Brazilian Portuguese falls back to English.
    /// </summary>
    [Theory]
    [InlineData("de-AT", LocaleCulture.German)]
    [InlineData("zh-CN", LocaleCulture.Chinese)]
    [InlineData("zh-HK", LocaleCulture.Taiwan)]
    [InlineData("pt-BR", LocaleCulture.English)]
    public void ValidCulture_MapsSystemCultures(string name, LocaleCulture expected)
    {
        var locale = LocalizationHelperBase.CreateInstance<Localization>(string.Empty);
        Assert.Equal(expected, locale.GetValidCulture(new CultureInfo(name)));
    }
}
