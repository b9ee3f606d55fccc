/*
 * Success-screen contract: a command and a GotoRemote action taking an untyped argument.
 */
using System.Windows.Input;

namespace EnvironmentalControlApplication.ViewModels.Interfaces
{
    public interface IDeviceTestSuccessViewModel
    {
        ICommand GotoRemoteCommand { get; }

        void GotoRemote(object args);
    }
}
