/*
 * Names a remote button together with the pad and the position where it sits, as an
 * IRemoteMessage.
 */
using EnvironmentalControlApplication.Interop.Interfaces;
using EnvironmentalControlApplication.ViewModels;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class EditButtonMessage : IRemoteMessage
    {
        /// <summary>
        /// The constructor takes pad name and pad position before the button position; the setters
        /// are private, so all four values are fixed once built.
        /// </summary>
        public EditButtonMessage(IRemoteButton button, PadName padName, PadPosition padPosition, ButtonPosition position)
        {
            Button = button;
            ButtonPosition = position;
            PadName = padName;
            PadPosition = padPosition;
        }

        public IRemoteButton Button { get; private set; }

        public ButtonPosition ButtonPosition { get; private set; }

        public PadName PadName { get; private set; }

        public PadPosition PadPosition { get; private set; }
    }
}
