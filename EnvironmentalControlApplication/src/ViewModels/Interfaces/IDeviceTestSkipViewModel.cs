/*
 * Skip-screen contract: a bindable command and the parameterless BlankRemote action.
 */
using System.Windows.Input;

namespace EnvironmentalControlApplication.ViewModels.Interfaces
{
    public interface IDeviceTestSkipViewModel
    {
        ICommand BlankRemoteCommand { get; }

        void BlankRemote();
    }
}
