// ReSharper disable InconsistentNaming
namespace EnvironmentalControlApplication.ViewModels.Tutorial
{
    /// <summary>
    /// The members take the values 0 to 5 in declaration order, so Devices is the default page.
    /// </summary>
    public enum TutorialPage
    {
        Devices,
        Buttons,
        EmptyButtons,
        EditMode,
        Minimize,
        AddDevice
    }
}
