#region

using System.Collections.Generic;
using System.Collections.ObjectModel;
using EnvironmentalControlApplication.Interop;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;

#endregion

namespace EnvironmentalControlApplication.ViewModels.Controls
{
    public class PlayPauseStereoPadViewModel : PadViewModel
    {
        public PlayPauseStereoPadViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager resourceManager,
            VirtualRemote.Models.Interfaces.IRemoteControllerCollection remoteControllerCollection,
            HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            Name = PadName.PlayPauseStereoAudioRemote;
        }

        #region Public Methods

        public override void CreateButtonSet()
        {
            var rewindButtonId = new ButtonId(PadButton.MovieRewind);
            var playButtonId = new ButtonId(PadButton.MoviePlay);
            var forwardButtonId = new ButtonId(PadButton.MovieForward);
            var previousButtonId = new ButtonId(PadButton.MovieSkipBack);
            var stopButtonId = new ButtonId(PadButton.MovieStop);
            var skipButtonId = new ButtonId(PadButton.MovieSkipForward);
            var shuffleButtonId = new ButtonId(PadButton.StereoShuffle);
            var pauseButtonId = new ButtonId(PadButton.MoviePause);
            var repeatButtonId = new ButtonId(PadButton.StereoRecord);

            var empty1ButtonId = new ButtonId(PadButton.StereoRepeat);
            var empty2ButtonId = new ButtonId(PadButton.StereoFMTune);
            var empty3ButtonId = new ButtonId(PadButton.StereoTune);


            var rewindButton = new RemoteButton(rewindButtonId, ButtonType.Fixed, true, ButtonState.Normal);
            rewindButton.IconName = "RewindIcon";
            rewindButton.IconGeometry = GetIcon(rewindButton.IconName);
            var playButton = new RemoteButton(playButtonId, ButtonType.Fixed, true, ButtonState.Normal);
            playButton.IconName = "PlayIcon";
            playButton.IconGeometry = GetIcon(playButton.IconName);
            var forwardButton = new RemoteButton(forwardButtonId, ButtonType.Fixed, true, ButtonState.Normal);
            forwardButton.IconName = "ForwardIcon";
            forwardButton.IconGeometry = GetIcon(forwardButton.IconName);

            var backButton = new RemoteButton(previousButtonId, ButtonType.Fixed, true, ButtonState.Normal);
            backButton.IconName = "SkipBackIcon";
            backButton.IconGeometry = GetIcon(backButton.IconName);
            var pauseButton = new RemoteButton(pauseButtonId, ButtonType.Fixed, true, ButtonState.Normal);
            pauseButton.IconName = "PauseIcon";
            pauseButton.IconGeometry = GetIcon(pauseButton.IconName);
            var skipButton = new RemoteButton(skipButtonId, ButtonType.Fixed, true, ButtonState.Normal);
            skipButton.IconName = "SkipForwardIcon";
            skipButton.IconGeometry = GetIcon(skipButton.IconName);

            var shuffleButton = new RemoteButton(shuffleButtonId, ButtonType.Fixed, true, ButtonState.Normal);
            shuffleButton.IconName = "ShuffleIcon";
            shuffleButton.IconGeometry = GetIcon(shuffleButton.IconName);
            var stopButton = new RemoteButton(stopButtonId, ButtonType.Fixed, true, ButtonState.Normal);
            stopButton.IconName = "StopIcon";
            stopButton.IconGeometry = GetIcon(stopButton.IconName);
            var repeatButton = new RemoteButton(repeatButtonId, ButtonType.Fixed, true, ButtonState.Normal);
            repeatButton.IconName = "RecordIcon";
            repeatButton.IconGeometry = GetIcon(repeatButton.IconName);

            CurrentRemote.AddButtons(Name, new List<IRemoteButton>());
            CurrentRemote.AddButton(Name, rewindButton);
            CurrentRemote.AddButton(Name, playButton);
            CurrentRemote.AddButton(Name, forwardButton);
            CurrentRemote.AddButton(Name, backButton);
            CurrentRemote.AddButton(Name, stopButton);
            CurrentRemote.AddButton(Name, skipButton);
            CurrentRemote.AddButton(Name, shuffleButton);
            CurrentRemote.AddButton(Name, pauseButton);
            CurrentRemote.AddButton(Name, repeatButton);
            CurrentRemote.AddButton(Name, new RemoteButton(empty1ButtonId, ButtonType.Fixed, false, ButtonState.Normal));
            CurrentRemote.AddButton(Name, new RemoteButton(empty2ButtonId, ButtonType.Fixed, false, ButtonState.Normal));
            CurrentRemote.AddButton(Name, new RemoteButton(empty3ButtonId, ButtonType.Fixed, false, ButtonState.Normal));
            Buttons = new ObservableCollection<IRemoteButton>(CurrentRemote.Buttons[Name]);
        }

        #endregion
    }
}
