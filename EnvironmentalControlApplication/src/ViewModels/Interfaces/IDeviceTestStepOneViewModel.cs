/*
 * First device-test step: a start command, plus a handler that receives a DeviceBrandMessage.
 */
using System.Windows.Input;
using EnvironmentalControlApplication.Interop.Messages;

namespace EnvironmentalControlApplication.ViewModels.Interfaces
{
    public interface IDeviceTestStepOneViewModel
    {
        ICommand StartCommand { get; }

        void Handle(DeviceBrandMessage message);
    }
}
