/*
 * Unknown-brand screen: a command, a BlankRemote action taking an untyped argument, and a handler
 * for UnknownBrandMessage.
 */
using System.Windows.Input;
using EnvironmentalControlApplication.Interop.Messages;

namespace EnvironmentalControlApplication.ViewModels.Interfaces
{
    public interface IUnknownBrandViewModel
    {
        ICommand BlankRemoteCommand { get; }

        void BlankRemote(object args);

        void Handle(UnknownBrandMessage message);
    }
}
