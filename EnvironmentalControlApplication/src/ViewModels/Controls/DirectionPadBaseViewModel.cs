/*
 * Template for direction-style pads. CreateButtonSet builds seven shared keys (power, up, source,
 * left, OK, right, down) and asks the subclass for five more through GetCustomizedButtons. It
 * registers all twelve on CurrentRemote under Name in a fixed interleaved sequence, then copies
 * that list into Buttons for the view. CurrentRemote and Name must both be set before
 * CreateButtonSet is called. A Panasonic TV gets a longer power signal than every other brand.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EnvironmentalControlApplication.Interop;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;

namespace EnvironmentalControlApplication.ViewModels.Controls
{
    public abstract class DirectionPadBaseViewModel : PadViewModel
    {
        /// <summary>
        /// Returns the pad-specific buttons in layout order. CreateButtonSet reads exactly indices
        /// 0 through 4, so the list needs at least five entries.
        /// </summary>
        protected abstract List<IRemoteButton> GetCustomizedButtons();

        public DirectionPadBaseViewModel(IEventAggregatorWrapper eventAggregatorWrapper, LocalizedResourceManager resourceManager, IRemoteControllerCollection remoteControllerCollection, HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
        }

        /// <summary>
        /// Every button starts as SelfLearned and Unprogrammed with defaultSignalLength. Power is
        /// the only button whose signal length can change afterwards.
        /// </summary>
        public override void CreateButtonSet()
        {
            var upButtonId = new ButtonId(PadButton.Up);
            var powerButtonId = new ButtonId(PadButton.Power);
            var leftButtonId = new ButtonId(PadButton.Left);
            var downButtonId = new ButtonId(PadButton.Down);
            var okButtonId = new ButtonId(PadButton.Ok);
            var sourceButtonId = new ButtonId(PadButton.Input);
            var rightButtonId = new ButtonId(PadButton.Right);

            var powerButton = new RemoteButton(powerButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, defaultSignalLength)
            {
                IconName = IconNames.PowerIcon
            };

            powerButton.IconGeometry = GetIcon(powerButton.IconName);

            // The brand comparison ignores case under the current culture, so "PANASONIC" also
            // matches. Only a device that is both this brand and DeviceType.TV gets ExtraLong, and
            // it applies only to power. CurrentRemote and its Brand must be non-null here, because
            // Equals is called on Brand.
            if (CurrentRemote.Brand.Equals("Panasonic", System.StringComparison.CurrentCultureIgnoreCase) && CurrentRemote.DeviceType == Tobii.HgbIRLibrary.DeviceType.TV)
            {
                powerButton.SignalLength = SignalLength.ExtraLong;
            }

            var sourceButton = new RemoteButton(sourceButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, defaultSignalLength)
            {
                IconName = IconNames.SourceIcon
            };

            sourceButton.IconGeometry = GetIcon(sourceButton.IconName);

            var upButton = new RemoteButton(upButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, defaultSignalLength)
            {
                IconName = IconNames.ArrowUpRemoteIcon,                
            };

            upButton.IconGeometry = GetIcon(upButton.IconName);

            var leftButton = new RemoteButton(leftButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, defaultSignalLength)
            {
                IconName = IconNames.ArrowLeftRemoteIcon,                
            };

            leftButton.IconGeometry = GetIcon(leftButton.IconName);

            var rightButton = new RemoteButton(rightButtonId,ButtonType.SelfLearned, true, ButtonState.Unprogrammed, defaultSignalLength)
            {
                IconName = IconNames.ArrowRightRemoteIcon,                
            };

            rightButton.IconGeometry = GetIcon(rightButton.IconName);

            var downButton = new RemoteButton(downButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, defaultSignalLength)
            {
                IconName = IconNames.ArrowDownRemoteIcon,                
            };

            downButton.IconGeometry = GetIcon(downButton.IconName);

            // OK passes false where every other button passes true. It shows a text Label instead
            // of an icon, so GetIcon is never called for it.
            var okButton = new RemoteButton(okButtonId, ButtonType.SelfLearned, false, ButtonState.Unprogrammed, defaultSignalLength)
            {
                Label = "OK"
            };

            var customizedButtons = GetCustomizedButtons();

            // An empty list is registered under Name before any single AddButton call.
            // Buttons[Name] is read at the end, so the entry for Name must exist by then.
            CurrentRemote.AddButtons(Name, new List<IRemoteButton>());

            CurrentRemote.AddButton(Name, powerButton);
            CurrentRemote.AddButton(Name, upButton);
            CurrentRemote.AddButton(Name, sourceButton);
            CurrentRemote.AddButton(Name, leftButton);            
            CurrentRemote.AddButton(Name, okButton);            
            CurrentRemote.AddButton(Name, rightButton);

            // The sequence is power, up, source, left, OK, right, custom 0, down, then custom 1 to
            // 4. The custom buttons are interleaved by index, not appended as a block.
            CurrentRemote.AddButton(Name, customizedButtons[0]);            
            CurrentRemote.AddButton(Name, downButton);            
            CurrentRemote.AddButton(Name, customizedButtons[1]);
            CurrentRemote.AddButton(Name, customizedButtons[2]);
            CurrentRemote.AddButton(Name, customizedButtons[3]);
            CurrentRemote.AddButton(Name, customizedButtons[4]);
            // Buttons is a new ObservableCollection filled from the remote's list at this moment.
            // Items added to that list later show up in Buttons only after CreateButtonSet runs
            // again.
            Buttons = new ObservableCollection<IRemoteButton>(CurrentRemote.Buttons[Name]);
        }
    }
}
