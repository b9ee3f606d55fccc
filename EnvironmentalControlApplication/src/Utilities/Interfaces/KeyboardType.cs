namespace EnvironmentalControlApplication.Utilities.Interfaces
{
    /// <summary>
    /// Which on-screen keyboard is used: the one of the Windows-control applet, or TabTip.
    /// </summary>
    public enum KeyboardType
    {
        WindowsControlKeyboard,
        TabTip
    }
}
