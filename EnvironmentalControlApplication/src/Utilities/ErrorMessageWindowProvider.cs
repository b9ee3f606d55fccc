using System.Windows;
using EnvironmentalControlApplication.Utilities.Interfaces;
using TobiiDynavox.SharedComponents.Localization;

namespace EnvironmentalControlApplication.Utilities
{
    /// <summary>
    /// Shows message boxes whose header and text are looked up by resource key in the current language.
    /// </summary>
    public class ErrorMessageWindowProvider : IErrorMessageWindowProvider
    {
        private readonly LocalizedResourceManager _resourceManager;

        public ErrorMessageWindowProvider(LocalizedResourceManager resourceManager)
        {
            _resourceManager = resourceManager;
        }

        public void DisplayWarning(string headerKey, string messageKey)
        {
            MessageBox.Show(GetText(messageKey), GetText(headerKey), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public MessageBoxResult DisplayQuestion(string headerKey, string questionKey)
        {
            return MessageBox.Show(GetText(questionKey), GetText(headerKey), MessageBoxButton.YesNo, MessageBoxImage.Question);
        }

        /// <summary>
        /// The translations keep the backslashes and quotes of their source, which are removed here.
        /// </summary>
        private string GetText(string key)
        {
            return _resourceManager.GetTranslation(key).Replace("\\", string.Empty).Replace("\"", string.Empty);
        }
    }
}
