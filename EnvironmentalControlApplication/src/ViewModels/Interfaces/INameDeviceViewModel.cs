/*
 * Device-naming contract: a settable DeviceName for two-way binding and a NameDevice action with
 * an untyped argument.
 */
using System.Windows.Input;
// ReSharper disable InconsistentNaming

namespace EnvironmentalControlApplication.ViewModels.Interfaces
{
    public interface INameDeviceViewModel
    {
        ICommand NameDeviceCommand { get; }

        string DeviceName { get; set; }

        void NameDevice(object args);
    }
}
