/*
 * Picks a UI language code from the current UI culture, restricted to the supported list and
 * falling back to "en".
 */
using System.Globalization;
using System.Linq;

namespace VirtualRemote.Models
{
    public class DisplayLanguageProvider
    {
        private readonly string[] _availableCultures = { "en-GB", "da", "de", "es", "fr", "nl", "nb", "sv", "en", "el", "ja", "zh", "pt", "fi", "it" };

        public string[] AvailableCultures { get { return _availableCultures; } }

        public string GetDisplayLanguage()
        {
            var currentCulture = CultureInfo.CurrentUICulture;
            // Only British English keeps its full culture name; any other culture reduces to its
            // two-letter code, so en-US gives "en" and pt-BR gives "pt".
            var currentLanguage = currentCulture.Name.Equals("en-GB") ? "en-GB" : currentCulture.TwoLetterISOLanguageName.ToLower();
            // Norwegian Nynorsk is shown in the "nb" language.
            if (currentCulture.Name.Equals("nn-NO"))
            {
                currentLanguage = "nb";
            }

            // An unlisted code falls back to English, e.g. ko-KR gives "ko", which becomes "en".
            if (!_availableCultures.Contains(currentLanguage))
            {
                currentLanguage = "en";
            }
            return currentLanguage;
        }
    }
}
