/*
 * Settable name and brand of the current remote device for the edit navigation bar.
 */
namespace EnvironmentalControlApplication.ViewModels.Edit.Interfaces
{
    public interface IEditNavigationBarViewModel
    {
        string CurrentRemoteDeviceName { get; set; }

        string CurrentRemoteDeviceBrand { get; set; }
    }
}
