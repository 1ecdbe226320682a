/*
 * Bindable item for a UI culture, labelled through Localization.GetCultureText.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Visualizer.Languages;
using WinAppTools.MultiLanguage;

namespace Visualizer.Model
{
    public class LangModel : BaseEnumModel<LocaleCulture>
    {
        public LocaleCulture Culture => EnumValue;

        public LangModel(LocaleCulture culture)
            : base(culture)
        {
            DisplayText = GetDisplayText(culture);
        }

        protected sealed override string GetDisplayText(LocaleCulture eValue)
        {
            return Locale.GetCultureText(eValue);
        }

        /// <summary>
        /// Items follow the order of the given locale's SupportedCultures. Each item's label comes
        /// from the Locale it resolves through the service provider, not from this argument.
        /// </summary>
        public static ObservableCollection<LangModel> GetLangModelBinding(Localization locale)
        {
            return new ObservableCollection<LangModel>(
                locale.SupportedCultures.Select(c => new LangModel(c))
            );
        }
    }
}
