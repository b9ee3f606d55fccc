using EnvironmentalControlApplication.ViewModels;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.Interop.Messages
{
    /// <summary>
    /// A button press on a pad, with the row and column of the button in that pad.
    /// </summary>
    public class ButtonPadMessage : ButtonClickedMessage
    {
        public ButtonPadMessage(PadName padName, PadPosition padPosition, IRemoteButton remoteButton, ButtonPosition buttonPosition)
            : base(padName, padPosition, remoteButton)
        {
            ButtonPosition = buttonPosition;
        }

        public ButtonPosition ButtonPosition { get; private set; }
    }
}
