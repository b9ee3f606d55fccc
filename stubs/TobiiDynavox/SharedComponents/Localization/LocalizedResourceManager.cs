// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows;

namespace TobiiDynavox.SharedComponents.Localization
{
    /// <summary>
    /// Looks up the program's translations. They are a .resx compiled into the program assembly
    /// as the embedded resource whose name ends with ".Translations.resources" (English), with
    /// other cultures in satellite resources of the same base name. Only
    /// <see cref="ApplyResources"/> touches WPF types.
    /// </summary>
    public class LocalizedResourceManager
    {
        private const string TranslationsSuffix = ".Translations.resources";
        private const string ResourcesExtension = ".resources";

        private ResourceManager _resourceManager;
        private CultureInfo _culture = CultureInfo.InvariantCulture;

        /// <summary>Uses the translations embedded in that assembly; none if it has none.</summary>
        public void SetSourceAssembly(Assembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException(nameof(assembly));
            }

            var resourceName = assembly.GetManifestResourceNames()
                .FirstOrDefault(name => name.EndsWith(TranslationsSuffix, StringComparison.Ordinal));

            _resourceManager = resourceName == null
                ? null
                : new ResourceManager(resourceName.Substring(0, resourceName.Length - ResourcesExtension.Length), assembly);
        }

        /// <summary>
        /// Selects the culture for <see cref="GetTranslation"/> and copies every translation of
        /// that culture, English where it lacks one, into the dictionary.
        /// </summary>
        public void ApplyResources(CultureInfo culture, ResourceDictionary resources)
        {
            _culture = culture ?? CultureInfo.InvariantCulture;
            if (resources == null)
            {
                return;
            }

            foreach (var translation in GetTranslations(_culture))
            {
                resources[translation.Key] = translation.Value;
            }
        }

        /// <summary>The text for the key in the applied culture, else in English, else the key.</summary>
        public string GetTranslation(string key)
        {
            if (key == null)
            {
                return string.Empty;
            }

            if (_resourceManager == null)
            {
                return key;
            }

            try
            {
                return _resourceManager.GetString(key, _culture) ?? key;
            }
            catch (Exception exception) when (IsLookupError(exception))
            {
                return key;
            }
        }

        private Dictionary<string, string> GetTranslations(CultureInfo culture)
        {
            var translations = new Dictionary<string, string>();
            if (_resourceManager == null)
            {
                return translations;
            }

            // The neutral set first, then each culture from the most general to the most
            // specific, so that the most specific text wins.
            var cultures = new List<CultureInfo>();
            for (var current = culture; !current.Equals(CultureInfo.InvariantCulture); current = current.Parent)
            {
                cultures.Add(current);
            }

            cultures.Add(CultureInfo.InvariantCulture);
            cultures.Reverse();

            foreach (var current in cultures)
            {
                ResourceSet set;
                try
                {
                    set = _resourceManager.GetResourceSet(current, true, false);
                }
                catch (Exception exception) when (IsLookupError(exception))
                {
                    continue;
                }

                if (set == null)
                {
                    continue;
                }

                foreach (DictionaryEntry entry in set)
                {
                    if (entry.Key is string key && entry.Value is string value)
                    {
                        translations[key] = value;
                    }
                }
            }

            return translations;
        }

        private static bool IsLookupError(Exception exception)
        {
            return exception is MissingManifestResourceException
                || exception is MissingSatelliteAssemblyException
                || exception is InvalidOperationException;
        }
    }
}
