/*
 * Button-programming contract, consisting solely of a handler that receives a
 * ProgramButtonMessage.
 */
using EnvironmentalControlApplication.Interop.Messages;

namespace EnvironmentalControlApplication.ViewModels.Interfaces
{
    public interface IProgramButtonViewModel
    {
        void Handle(ProgramButtonMessage message);
    }
}
