using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels.Interfaces
{
    /// <summary>
    /// A pad of remote buttons: its name and place on the remote, building and refreshing its
    /// buttons, and where a button sits in it.
    /// </summary>
    public interface IButtonPad
    {
        PadName Name { get; set; }

        PadPosition PadPosition { get; set; }

        void CreateButtonSet();

        void UpdateButtons();

        ButtonPosition GetButtonPosition(IButtonId buttonId);
    }
}
