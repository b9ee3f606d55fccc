/*
 * Builds the cable-box middle pad by supplying the pad-specific buttons that
 * DirectionPadBaseViewModel.CreateButtonSet places around the shared direction keys. The
 * constructor sets Name, which the base uses as the key for storing and reading this pad's buttons
 * on the current remote. GetCustomizedButtons creates self-learned, unprogrammed buttons with the
 * default signal length and resolves each one's icon from its icon name through GetIcon.
 */
using System.Collections.Generic;
using EnvironmentalControlApplication.Interop;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;

namespace EnvironmentalControlApplication.ViewModels.Controls
{
    public class CableBoxPadViewModel : DirectionPadBaseViewModel
    {
        public CableBoxPadViewModel(IEventAggregatorWrapper eventAggregatorWrapper, LocalizedResourceManager resourceManager, IRemoteControllerCollection remoteControllerCollection, HostManager hostManager) : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            // Name must be set before CreateButtonSet runs, because the base registers and reads
            // back the buttons under this key.
            Name = PadName.CableBoxMiddle;
        }

        protected override List<IRemoteButton> GetCustomizedButtons()
        {
            var playButtonId = new ButtonId(PadButton.Play);
            var downButtonId = new ButtonId(PadButton.Down);
            var stopButtonId = new ButtonId(PadButton.Stop);
            var rewindButtonId = new ButtonId(PadButton.Rew);
            var menuButtonId = new ButtonId(PadButton.Menu);
            var forwardButtonId = new ButtonId(PadButton.KeyFf);

            var downButton = new RemoteButton(downButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, defaultSignalLength)
            {
                IconName = IconNames.ArrowDownRemoteIcon,                
            };

            // IconGeometry is assigned after the initializer because GetIcon needs the IconName
            // that the initializer has just set.
            downButton.IconGeometry = GetIcon(downButton.IconName);

            var rewindButton = new RemoteButton(rewindButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, defaultSignalLength)
            {
                IconName = "RewindIcon",                
            };
            // Rewind and forward use literal icon names, so GetIcon receives exactly these
            // strings.
            rewindButton.IconGeometry = GetIcon(rewindButton.IconName);

            var playButton = new RemoteButton(playButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, defaultSignalLength)
            {                
                IconName = IconNames.PlayIcon
            };

            playButton.IconGeometry = GetIcon(playButton.IconName);

            var forwardButton = new RemoteButton(forwardButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, defaultSignalLength)
            {
                IconName = "ForwardIcon",                
            };

            forwardButton.IconGeometry = GetIcon(forwardButton.IconName);

            var menuButton = new RemoteButton(menuButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, defaultSignalLength)
            {
                IconName = IconNames.MenuIcon
            };

            menuButton.IconGeometry = GetIcon(menuButton.IconName);

            var stopButton = new RemoteButton(stopButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed, defaultSignalLength)
            {
                IconName = IconNames.StopIcon
            };

            stopButton.IconGeometry = GetIcon(stopButton.IconName);

            // The base reads this list by position: index 0 goes just before Down and indices 1 to
            // 4 go after it. With this order the sequence is Play, Down, Stop, Rew, Menu, KeyFf. A
            // list with fewer than five items makes the base throw on indexing, and any items past
            // the fifth are ignored.
            return new List<IRemoteButton> { playButton, stopButton, rewindButton, menuButton, forwardButton };
        }
    }
}
