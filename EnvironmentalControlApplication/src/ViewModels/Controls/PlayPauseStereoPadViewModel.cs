/*
 * Builds the stereo variant of the media transport pad. It has the same buttons and icons as the
 * plain play and pause pad except subtitles, and it holds three ghost slots instead of two.
 * CreateButtonSet creates the buttons, registers them in CurrentRemote under this pad's Name and
 * copies that list into Buttons. The constructor must set Name first because it keys both steps.
 */
#region

using System.Collections.Generic;
using System.Collections.ObjectModel;
using EnvironmentalControlApplication.Interop;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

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
            // PadName.PlayPauseStereo keeps this pad's buttons in CurrentRemote apart from the
            // plain play and pause pad, even though both use the same PadButton IDs.
            Name = PadName.PlayPauseStereo;
        }

        #region Public Methods

        /// <summary>
        /// Each call creates new, unprogrammed buttons and replaces Buttons. The order of the
        /// AddButton calls, not the order of creation, sets the order in the pad.
        /// </summary>
        public override void CreateButtonSet()
        {
            var rewindButtonId = new ButtonId(PadButton.Rew);
            var playButtonId = new ButtonId(PadButton.Play);
            var forwardButtonId = new ButtonId(PadButton.KeyFf);
            // As in the plain play and pause pad, skip back is keyed by PadButton.Pgdn and skip
            // forward by PadButton.Pgup.
            var previousButtonId = new ButtonId(PadButton.Pgdn);
            var stopButtonId = new ButtonId(PadButton.Stop);
            var skipButtonId = new ButtonId(PadButton.Pgup);
            var shuffleButtonId = new ButtonId(PadButton.Shuffle);
            var pauseButtonId = new ButtonId(PadButton.Pause);
            var recordButtonId = new ButtonId(PadButton.Record);

            // Three ghost IDs are used here, PlayPauseGhost0 to PlayPauseGhost2. Nine visible
            // buttons plus three ghosts gives 12 entries, the same total as the plain pad's ten
            // plus two.
            var empty1ButtonId = new ButtonId(PadButton.PlayPauseGhost0);
            var empty2ButtonId = new ButtonId(PadButton.PlayPauseGhost1);
            var empty3ButtonId = new ButtonId(PadButton.PlayPauseGhost2);


            // Each visible button is constructed self-learned, unprogrammed and with the flag
            // true. Its IconName is then set before GetIcon resolves IconGeometry from it.
            var rewindButton = new RemoteButton(rewindButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed);
            rewindButton.IconName = "RewindIcon";
            rewindButton.IconGeometry = GetIcon(rewindButton.IconName);
            var playButton = new RemoteButton(playButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed);
            playButton.IconName = "PlayIcon";
            playButton.IconGeometry = GetIcon(playButton.IconName);
            var forwardButton = new RemoteButton(forwardButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed);
            forwardButton.IconName = "ForwardIcon";
            forwardButton.IconGeometry = GetIcon(forwardButton.IconName);

            var backButton = new RemoteButton(previousButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed);
            backButton.IconName = "SkipBackIcon";
            backButton.IconGeometry = GetIcon(backButton.IconName);
            var pauseButton = new RemoteButton(pauseButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed);
            pauseButton.IconName = "PauseIcon";
            pauseButton.IconGeometry = GetIcon(pauseButton.IconName);
            var skipButton = new RemoteButton(skipButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed);
            skipButton.IconName = "SkipForwardIcon";
            skipButton.IconGeometry = GetIcon(skipButton.IconName);

            var shuffleButton = new RemoteButton(shuffleButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed);
            shuffleButton.IconName = "ShuffleIcon";
            shuffleButton.IconGeometry = GetIcon(shuffleButton.IconName);
            var stopButton = new RemoteButton(stopButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed);
            stopButton.IconName = "StopIcon";
            stopButton.IconGeometry = GetIcon(stopButton.IconName);
            var recordButton = new RemoteButton(recordButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed);
            recordButton.IconName = "RecordIcon";
            recordButton.IconGeometry = GetIcon(recordButton.IconName);

            // The empty list comes first so that the single adds below belong to this pad's entry
            // under Name.
            CurrentRemote.AddButtons(Name, new List<IRemoteButton>());
            // Registration order: rewind, play, forward, back, stop, skip, shuffle, pause, record,
            // then the three ghosts, which take false and carry no icon.
            CurrentRemote.AddButton(Name, rewindButton);
            CurrentRemote.AddButton(Name, playButton);
            CurrentRemote.AddButton(Name, forwardButton);
            CurrentRemote.AddButton(Name, backButton);
            CurrentRemote.AddButton(Name, stopButton);
            CurrentRemote.AddButton(Name, skipButton);
            CurrentRemote.AddButton(Name, shuffleButton);
            CurrentRemote.AddButton(Name, pauseButton);
            CurrentRemote.AddButton(Name, recordButton);
            CurrentRemote.AddButton(Name, new RemoteButton(empty1ButtonId, ButtonType.SelfLearned, false, ButtonState.Unprogrammed));
            CurrentRemote.AddButton(Name, new RemoteButton(empty2ButtonId, ButtonType.SelfLearned, false, ButtonState.Unprogrammed));
            CurrentRemote.AddButton(Name, new RemoteButton(empty3ButtonId, ButtonType.SelfLearned, false, ButtonState.Unprogrammed));
            // Copies the registered list into a new ObservableCollection. Later changes to
            // CurrentRemote's list for this Name are not reflected in Buttons.
            Buttons = new ObservableCollection<IRemoteButton>(CurrentRemote.Buttons[Name]);
        }

        #endregion
    }
}
