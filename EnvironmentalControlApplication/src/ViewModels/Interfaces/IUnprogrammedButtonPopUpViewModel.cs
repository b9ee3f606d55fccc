/*
 * Popup for an unprogrammed button: a handler that receives a ButtonClickedMessage, and a command
 * paired with a ProgramButton action.
 */
using System.Windows.Input;
using EnvironmentalControlApplication.Interop.Messages;

namespace EnvironmentalControlApplication.ViewModels.Interfaces
{
    public interface IUnprogrammedButtonPopUpViewModel
    {
        ICommand ProgramButtonCommand { get; }

        void ProgramButton(object args);

        void Handle(ButtonClickedMessage message);
    }
}
