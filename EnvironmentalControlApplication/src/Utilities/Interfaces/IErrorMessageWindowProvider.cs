using System.Windows;

namespace EnvironmentalControlApplication.Utilities.Interfaces
{
    /// <summary>
    /// Message boxes whose header and text are given as resource keys.
    /// </summary>
    public interface IErrorMessageWindowProvider
    {
        void DisplayWarning(string headerKey, string messageKey);

        MessageBoxResult DisplayQuestion(string headerKey, string questionKey);
    }
}
