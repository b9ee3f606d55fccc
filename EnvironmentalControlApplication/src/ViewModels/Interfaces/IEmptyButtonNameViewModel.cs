/*
 * Names an empty button: the view writes ButtonLabel, and NameGhostButton acts on an untyped
 * argument.
 */
using System.Windows.Input;

namespace EnvironmentalControlApplication.ViewModels.Interfaces
{
    public interface IEmptyButtonNameViewModel
    {
        ICommand NameGhostButtonCommand { get; }

        string ButtonLabel { get; set; }

        void NameGhostButton(object args);
    }
}
