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
            Name = PadName.Controller;
        }

        protected override List<IRemoteButton> GetCustomizedButtons()
        {
            var playButtonId = new ButtonId(PadButton.PlayButton);
            var downButtonId = new ButtonId(PadButton.DownButton);
            var stopButtonId = new ButtonId(PadButton.StopButton);
            var rewindButtonId = new ButtonId(PadButton.RewindButton);
            var menuButtonId = new ButtonId(PadButton.MenuButton);
            var forwardButtonId = new ButtonId(PadButton.ForwardButton);

            var downButton = new RemoteButton(downButtonId, ButtonType.Push, true, ButtonState.Normal, defaultSignalLength)
            {
                IconName = IconNames.ArrowDownRemoteIcon,                
            };

            downButton.IconGeometry = GetIcon(downButton.IconName);

            var rewindButton = new RemoteButton(rewindButtonId, ButtonType.Push, true, ButtonState.Normal, defaultSignalLength)
            {
                IconName = "RewindIcon",                
            };
            rewindButton.IconGeometry = GetIcon(rewindButton.IconName);

            var playButton = new RemoteButton(playButtonId, ButtonType.Push, true, ButtonState.Normal, defaultSignalLength)
            {                
                IconName = IconNames.PlayIcon
            };

            playButton.IconGeometry = GetIcon(playButton.IconName);

            var forwardButton = new RemoteButton(forwardButtonId, ButtonType.Push, true, ButtonState.Normal, defaultSignalLength)
            {
                IconName = "ForwardIcon",                
            };

            forwardButton.IconGeometry = GetIcon(forwardButton.IconName);

            var menuButton = new RemoteButton(menuButtonId, ButtonType.Push, true, ButtonState.Normal, defaultSignalLength)
            {
                IconName = IconNames.MenuIcon
            };

            menuButton.IconGeometry = GetIcon(menuButton.IconName);

            var stopButton = new RemoteButton(stopButtonId, ButtonType.Push, true, ButtonState.Normal, defaultSignalLength)
            {
                IconName = IconNames.StopIcon
            };

            stopButton.IconGeometry = GetIcon(stopButton.IconName);

            return new List<IRemoteButton> { playButton, stopButton, rewindButton, menuButton, forwardButton };
        }
    }
}
