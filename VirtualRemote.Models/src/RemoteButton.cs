/*
 * Models one remote button. The id it is built from sets its label, and SetIndex asks a
 * ButtonMapper for the library command index for a device type, marking the button library-learned
 * and programmed when the index is non-zero. The default constructor gives a blank, self-learned
 * Generic1 placeholder, which RemoteController.GetButton returns when nothing matches.
 */
using System.Windows.Media;
using Tobii.HgbIRLibrary;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace VirtualRemote.Models
{
    /// <summary>
    /// SelfLearned is the constructors' default; SetIndex switches a button to LibraryLearned.
    /// </summary>
    public enum ButtonType
    {
        LibraryLearned = 0,
        SelfLearned,
    }

    public enum ButtonState
    {
        Unprogrammed = 0,
        Programmed
    }

    public class RemoteButton : IRemoteButton
    {
        private readonly IButtonMapper _buttonMapper;

        public RemoteButton()
        {
            Label = string.Empty;
            IconGeometry = new PathGeometry();
            Signal = string.Empty;
            ButtonIndex = 0;
            HasIcon = false;
            SignalRemoved = false;
            IsProgrammed = ButtonState.Unprogrammed;
            ButtonId = new ButtonId(PadButton.Generic1);
            ButtonType = ButtonType.SelfLearned;
            _buttonMapper = new ButtonMapper();
        }

        public RemoteButton(IButtonId buttonId)
            : this(buttonId, ButtonType.SelfLearned)
        {
        }

        public RemoteButton(IButtonId buttonId, ButtonType buttonType, bool hasIcon, ButtonState isProgrammed, string iconName, string label, string signal, SignalLength signalLength)
            : this(buttonId, buttonType, hasIcon, isProgrammed, signalLength)
        {
            IconName = iconName;
            Label = label;
            Signal = signal;
        }

        /// <summary>
        /// Label is derived from the id only when the button has no icon; with an icon it stays
        /// null until set. Signal and IconGeometry aren't set here, so they stay null unless the
        /// caller sets them or the overload above sets Signal.
        /// </summary>
        public RemoteButton(IButtonId buttonId, ButtonType buttonType, bool hasIcon = false, ButtonState isProgrammed = ButtonState.Unprogrammed, SignalLength signalLength = SignalLength.Normal)
        {
            ButtonId = buttonId;

            if (!hasIcon)
            {
                // Examples: "Key5" gives "5", "KeyFf" gives "Ff", "DirectionGhost0" and "Generic3"
                // give an empty label, "Enter" gives "Send", and "Volup" stays "Volup".
                if (buttonId.Id.StartsWith("Key"))
                {
                    Label = buttonId.Id.Substring(3);
                }
                else if (buttonId.Id.Contains("Ghost") || buttonId.Id.Contains("Generic"))
                {
                    Label = string.Empty;
                }
                else if (buttonId.Id.Equals("Enter"))
                {
                    Label = "Send";
                }
                else
                {
                    Label = buttonId.Id;
                }
            }

            ButtonType = buttonType;
            IsProgrammed = isProgrammed;
            HasIcon = hasIcon;
            _buttonMapper = new ButtonMapper();
            SignalLength = signalLength;
        }

        public string Label { get; set; }

        public string IconName { get; set; }

        public Geometry IconGeometry { get; set; }

        public string Signal { get; set; }

        public int ButtonIndex { get; set; }

        public IButtonId ButtonId { get; set; }

        public ButtonType ButtonType { get; set; }

        public bool HasIcon { get; set; }

        public bool SignalRemoved { get; set; }

        public ButtonState IsProgrammed { get; set; }

        public SignalLength SignalLength { get; set; }

        public void SetIndex(DeviceType deviceType)
        {
            ButtonIndex = _buttonMapper.GetIndex(deviceType, ButtonId);
            // An index of 0 means the library had no command for this id, so the state is left as
            // it was; a signal the user removed also keeps the button from being marked
            // library-learned.
            if (ButtonIndex != 0 && !SignalRemoved)
            {
                ButtonType = ButtonType.LibraryLearned;
                IsProgrammed = ButtonState.Programmed;
            }
        }

        public void ButtonClicked()
        {
            System.Console.WriteLine("ButtonClicked");
        }
    }
}
