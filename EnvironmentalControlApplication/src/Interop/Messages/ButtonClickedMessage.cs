/*
 * Message for a remote button press: the pad it came from, that pad's position and the button
 * itself, all set once in the constructor and read-only to everyone else.
 */
using EnvironmentalControlApplication.Interop.Interfaces;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class ButtonClickedMessage : IRemoteMessage
    {
        public ButtonClickedMessage(PadName padName, PadPosition padPosition, IRemoteButton remoteButton)
        {
            PadName = padName;
            PadPosition = padPosition;
            RemoteButton = remoteButton;
        }

        public PadName PadName { get; private set; }

        public PadPosition PadPosition { get; private set; }

        public IRemoteButton RemoteButton { get; private set; }
    }
}
