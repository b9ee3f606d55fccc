/*
 * On-screen keyboard that can be shown, closed and asked whether it is showing.
 */
namespace EnvironmentalControlApplication.Utilities.Interfaces
{
    public interface IOnScreenKeyboard
    {
        KeyboardType KeyboardType { get; }

        bool IsShown { get; }

        void ShowKeyboard();

        void CloseKeyboard();
    }
}
