/*
 * Shows a short toast message with a header and a text.
 */
namespace EnvironmentalControlApplication.Utilities.Interfaces
{
    public interface IWindowService
    {
        void ShowToastMessage(string header, string text);
    }
}
