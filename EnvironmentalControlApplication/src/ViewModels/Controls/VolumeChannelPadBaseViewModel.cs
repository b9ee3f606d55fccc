/*
 * A base for remote-control pads that carry a channel rocker, a volume rocker, an info button, a
 * mute button and any extra buttons a subclass supplies. CreateButtonSet registers the built-in
 * buttons on CurrentRemote under this pad's Name. It then fills Buttons with info, mute and the
 * subclass buttons. The four rocker buttons are not placed in Buttons; they are exposed as
 * separate properties and refreshed together through UpdateBarButtons. UpdateButton and
 * UpdateButtonsImpl use that same split, and GetButtonPosition places every known id on the pad
 * grid.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using EnvironmentalControlApplication.Interop;
using TobiiDynavox.SharedComponents.Localization;
using TobiiDynavox.SharedComponents.Common;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;
using EnvironmentalControlApplication.Utilities;
using TobiiDynavox.FrameworkAbstraction.Client;
using EnvironmentalControlApplication.Interop.Messages;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.DataManagement;

namespace EnvironmentalControlApplication.ViewModels.Controls
{
    public abstract class VolumeChannelPadBaseViewModel : PadViewModel
    {
        /// <summary>
        /// Supplies the subclass's extra buttons. It is called by both CreateButtonSet and
        /// UpdateButtonsImpl, so it can run more than once for the same pad.
        /// </summary>
        protected abstract List<IRemoteButton> GetCustomizedButtons();

        public VolumeChannelPadBaseViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
                                             LocalizedResourceManager resourceManager,
                                             IRemoteControllerCollection remoteControllerCollection,
                                             HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
        }

        public IRemoteButton Chup
        {
            get { return CurrentRemote.GetButton(Name, new ButtonId(PadButton.Chup)); }
            // Writes the button back to CurrentRemote and then raises ChannelButtonState as well
            // as Chup, because the combined state depends on this button.
            set
            {
                CurrentRemote.SetButton(Name, value);
                NotifyOfPropertyChange("ChannelButtonState");
                NotifyOfPropertyChange("Chup");
            }
        }

        public IRemoteButton Chdn
        {
            get { return CurrentRemote.GetButton(Name, new ButtonId(PadButton.Chdn)); }
            set
            {
                CurrentRemote.SetButton(Name, value);
                NotifyOfPropertyChange("ChannelButtonState");
                NotifyOfPropertyChange("Chdn");
            }
        }

        public IRemoteButton Volup
        {
            get { return CurrentRemote.GetButton(Name, new ButtonId(PadButton.Volup)); }
            set
            {
                CurrentRemote.SetButton(Name, value);
                NotifyOfPropertyChange("VolumeButtonState");
                NotifyOfPropertyChange("Volup");
            }
        }

        public IRemoteButton Voldn
        {
            get { return CurrentRemote.GetButton(Name, new ButtonId(PadButton.Voldn)); }
            set
            {
                CurrentRemote.SetButton(Name, value);
                NotifyOfPropertyChange("VolumeButtonState");
                NotifyOfPropertyChange("Voldn");
            }
        }

        /// <summary>
        /// Reports Programmed only when both channel buttons are programmed; for example, Chup
        /// programmed with Chdn unprogrammed gives Unprogrammed.
        /// </summary>
        public ButtonState ChannelButtonState
        {
            get { return (Chup.IsProgrammed == ButtonState.Programmed && Chdn.IsProgrammed == ButtonState.Programmed) ? ButtonState.Programmed : ButtonState.Unprogrammed; }
        }

        /// <summary>
        /// Reports Programmed only when both volume buttons are programmed, in the same way as
        /// ChannelButtonState.
        /// </summary>
        public ButtonState VolumeButtonState
        {
            get { return (Voldn.IsProgrammed == ButtonState.Programmed && Volup.IsProgrammed == ButtonState.Programmed) ? ButtonState.Programmed : ButtonState.Unprogrammed; }
        }

        public override void ButtonClicked(object sender)
        {
            // The sender must be an IRemoteButton; any other object makes this cast throw
            // InvalidCastException.
            var button = (IRemoteButton)sender;
            // A programmed rocker button with a continuous signal is not passed on to the base
            // outside edit mode. Every other click goes to base.ButtonClicked, including clicks on
            // unprogrammed buttons and all clicks in edit mode.
            if (IsBarButton(button) && 
                button.IsProgrammed == ButtonState.Programmed &&
                !RemoteAppBaseViewModel.IsInEditMode && 
                button.SignalLength == SignalLength.Continuous)
            {
                return;
            }

            base.ButtonClicked(sender);
        }

        public override void CreateButtonSet()
        {
            var chup = new ButtonId(PadButton.Chup);
            var chdn = new ButtonId(PadButton.Chdn);
            var volup = new ButtonId(PadButton.Volup);
            var voldn = new ButtonId(PadButton.Voldn);
            var info = new ButtonId(PadButton.Info);
            var mute = new ButtonId(PadButton.Mute);

            // Create buttons
            var chupButton = new RemoteButton(chup, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, SignalLength.Normal)
            {
                IconName = "ArrowUpRemoteIcon",
                IconGeometry = GetIcon("ArrowUpRemoteIcon")
            };

            // Every built-in button starts as a self-learned, unprogrammed button whose icon
            // geometry is resolved from its icon name.
            var chdnButton = new RemoteButton(chdn, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, SignalLength.Normal)
            {
                IconName = "ArrowDownRemoteIcon",
                IconGeometry = GetIcon("ArrowDownRemoteIcon")
            };

            // The constructor argument sets Normal, but this initializer then overrides it with
            // Continuous. Only the two volume buttons end up continuous, and that makes them
            // subject to the click filter in ButtonClicked.
            var volupButton = new RemoteButton(volup, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, SignalLength.Normal)
            {
                IconName = "ArrowUpRemoteIcon",
                IconGeometry = GetIcon("ArrowUpRemoteIcon"),
                SignalLength = SignalLength.Continuous
            };

            var voldnButton = new RemoteButton(voldn, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, SignalLength.Normal)
            {
                IconName = "ArrowDownRemoteIcon",
                IconGeometry = GetIcon("ArrowDownRemoteIcon"),
                SignalLength = SignalLength.Continuous
            };

            var infoButton = new RemoteButton(info, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, SignalLength.Normal)
            {
                IconName = "InfoIcon",
                IconGeometry = GetIcon("InfoIcon")
            };

            var muteButton = new RemoteButton(mute, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, SignalLength.Normal)
            {
                IconName = "MuteIcon",
                IconGeometry = GetIcon("MuteIcon")
            };

            // Add buttons
            CurrentRemote.AddButtons(Name, new List<IRemoteButton>());

            // The six built-in buttons are added before any button is read back, because
            // UpdateBarButtons and the Buttons list below both fetch them from CurrentRemote.
            CurrentRemote.AddButton(Name, chupButton);
            CurrentRemote.AddButton(Name, chdnButton);
            CurrentRemote.AddButton(Name, volupButton);
            CurrentRemote.AddButton(Name, voldnButton);
            CurrentRemote.AddButton(Name, infoButton);
            CurrentRemote.AddButton(Name, muteButton);

            // Reads the four rocker buttons back and assigns them through their setters, which
            // stores them again and raises their property notifications.
            UpdateBarButtons();

            // Raised again here so the combined rocker states are refreshed once all four buttons
            // exist.
            NotifyOfPropertyChange("ChannelButtonState");
            NotifyOfPropertyChange("VolumeButtonState");

            // Buttons is rebuilt in a fixed order: info, then mute, then the subclass buttons in
            // the order they are returned. Each entry is the instance that CurrentRemote.GetButton
            // returns, not the local object.
            Buttons.Clear();
            Buttons.Add(CurrentRemote.GetButton(Name, info));
            Buttons.Add(CurrentRemote.GetButton(Name, mute));
            var customizedButtons = GetCustomizedButtons();
            foreach (var customizedButton in customizedButtons)
            {
                // Each subclass button is registered on the remote first, so the GetButton call
                // that follows can find it by its id.
                CurrentRemote.AddButton(Name, customizedButton);
                Buttons.Add(CurrentRemote.GetButton(Name, customizedButton.ButtonId));
            }
        }

        public override void UpdateButton(IButtonId id)
        {
            // A rocker id refreshes all four rocker properties and then returns, because those
            // buttons never appear in Buttons.
            switch (id.Id)
            {
                case "Chup":
                case "Chdn":
                case "Volup":
                case "Voldn":
                    UpdateBarButtons();
                    return;
            }

            var button = CurrentRemote.GetButton(Name, id);
            // The id must already be in Buttons; a missing id gives index -1, which RemoveAt
            // rejects with ArgumentOutOfRangeException.
            var index = Buttons.ToList().FindIndex(b => b.ButtonId.Id == id.Id);
            // Removing and inserting at the same index keeps the button's place in the list while
            // swapping in the current instance from CurrentRemote.
            Buttons.RemoveAt(index);
            Buttons.Insert(index, button);
        }

        public override ButtonPosition GetButtonPosition(IButtonId buttonId)
        {
            // Volume buttons sit at second value 0 and channel buttons at 4, while info, mute and
            // the extra buttons share the middle value 2. VolumeGhost1 and Guide share (2, 2), and
            // VolumeGhost2 and Exit share (3, 2). Any unknown id falls back to (0, 0), the same
            // position as Volup.
            switch (buttonId.Id)
            {
                case "Chup":
                    return new ButtonPosition(0, 4);
                case "Chdn":
                    return new ButtonPosition(3, 4);
                case "Volup":
                    return new ButtonPosition(0, 0);
                case "Voldn":
                    return new ButtonPosition(3, 0);
                case "Info":
                    return new ButtonPosition(0, 2);
                case "Mute":
                    return new ButtonPosition(1, 2);
                case "VolumeGhost1":
                    return new ButtonPosition(2, 2);
                case "VolumeGhost2":
                    return new ButtonPosition(3, 2);
                case "Guide":
                    return new ButtonPosition(2, 2);
                case "Exit":
                    return new ButtonPosition(3, 2);
                default:
                    return new ButtonPosition(0, 0);
            }
        }

        /// <summary>
        /// Replaces Buttons with a new collection holding info, mute and the subclass buttons. The
        /// subclass buttons go in as the objects GetCustomizedButtons returns and are swapped for
        /// CurrentRemote's instances by the UpdateButton pass at the end.
        /// </summary>
        protected override void UpdateButtonsImpl()
        {
            var info = new ButtonId(PadButton.Info);
            var mute = new ButtonId(PadButton.Mute);

            var buttons = new List<IRemoteButton>();
            buttons.Add(CurrentRemote.GetButton(Name, info));
            buttons.Add(CurrentRemote.GetButton(Name, mute));
            buttons.AddRange(GetCustomizedButtons());

            Buttons = new ObservableCollection<IRemoteButton>(buttons);

            UpdateBarButtons();

            // Fills in icon geometry for every button registered under this pad that has an icon
            // but no geometry yet, including the rocker buttons.
            foreach (var button in CurrentRemote.Buttons[Name])
            {
                if (button.HasIcon && button.IconGeometry == null)
                {
                    button.IconGeometry = GetIcon(button.IconName);
                }
            }

            // ToList takes a snapshot because UpdateButton removes and inserts entries in Buttons.
            // Enumerating the collection directly while it is changed would throw
            // InvalidOperationException.
            Buttons.ToList().ForEach(b => UpdateButton(b.ButtonId));
        }

        /// <summary>
        /// Assigning through the setters stores each rocker button on CurrentRemote again and
        /// raises both its own notification and the matching combined-state notification.
        /// </summary>
        private void UpdateBarButtons()
        {
            Chup = CurrentRemote.GetButton(Name, new ButtonId(PadButton.Chup));
            Chdn = CurrentRemote.GetButton(Name, new ButtonId(PadButton.Chdn));
            Volup = CurrentRemote.GetButton(Name, new ButtonId(PadButton.Volup));
            Voldn = CurrentRemote.GetButton(Name, new ButtonId(PadButton.Voldn));
        }

        /// <summary>
        /// Matches the four rocker ids by their string value, the same set that UpdateButton
        /// handles separately.
        /// </summary>
        private bool IsBarButton(IRemoteButton button)
        {
            switch (button.ButtonId.Id)
            {
                case "Chup":
                case "Chdn":
                case "Volup":
                case "Voldn":
                    return true;
                default:
                    return false;
            }
        }
    }
}
