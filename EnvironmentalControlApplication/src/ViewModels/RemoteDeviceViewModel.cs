/*
 * Drives the main remote screen by reacting to event-aggregator messages for button presses,
 * device naming, removal, edit mode, the tutorial and IR sending. On each message it selects three
 * pads for the current device type from a shared pool, refreshes them, sends infrared signals
 * through the HabeyIrClient, or publishes page-change messages. SetPadsForDevice fills
 * CurrentButtonPads, so it must run before any loop that refreshes or creates pad buttons. The
 * visibility flags follow whether RemoteControllerCollection is empty. The last pad press is
 * stored so a later UpdateButtonMessage can inspect it, and most state changes end with
 * SaveApplicationState.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Interop.StatisticsMessages;
using EnvironmentalControlApplication.Utilities;
using EnvironmentalControlApplication.ViewModels.Edit;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using EnvironmentalControlApplication.ViewModels.Tutorial;
using Tobii.HgbIRLibrary;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

#endregion

namespace EnvironmentalControlApplication.ViewModels
{
    /// <summary>
    /// Each Handle overload runs when a message of that type is published to an aggregator this
    /// instance is subscribed to.
    /// </summary>
    public class RemoteDeviceViewModel : RemoteAppBaseViewModel,
                        IHandle<ButtonPadMessage>,
                        IHandle<ButtonSequenceMessage>,
                        IHandle<NameDeviceMessage>,
                        IHandle<UpdateButtonMessage>,
                        IHandle<ChangeDeviceMessage>,
                        IHandle<EditMessage>,
                        IHandle<RemoveDeviceMessage>,
                        IHandle<StartTutorialMessage>,
                        IHandle<UpdateMainViewMessage>,
                        IHandle<StopSendingMessage>
    {
        /// <summary>
        /// Its DataFilePath is checked in OnViewLoaded: a missing file is treated as a first run,
        /// which shows the tutorial introduction and the metrics popup.
        /// </summary>
        private readonly IRemoteSerializer _remoteSerializer;
        /// <summary>
        /// Kept so the IR client, host manager and remote collection can be read from it after
        /// construction.
        /// </summary>
        private readonly RemoteDeviceViewModelParams _remoteDeviceParams;

        private INavigationBarViewModel _navigationBar;
        /// <summary>
        /// Pool of every available pad; SetPadsForDevice picks three of them by PadName.
        /// </summary>
        private List<IButtonPad> _buttonPads;
        /// <summary>
        /// Holds the pads in use, in left, middle, right order after SetPadsForDevice; the refresh
        /// and create calls loop over this list.
        /// </summary>
        private List<IButtonPad> _currentButtonPads;
        /// <summary>
        /// The three bound pads raise change notifications, so the view swaps pads whenever a
        /// different device type is selected.
        /// </summary>
        private IButtonPad _leftPad;
        private IButtonPad _middlePad;
        private IButtonPad _rightPad;
        private bool _buttonPadsVisible;
        private bool _noRemoteTextVisible;
        private bool _testModeTextVisible;
        /// <summary>
        /// Set by the ButtonPadMessage handler and read by the UpdateButtonMessage handler to
        /// decide whether the unprogrammed-button popup opens.
        /// </summary>
        private ButtonClickedMessage _currentMessage;
        
        public RemoteDeviceViewModel( RemoteDeviceViewModelParams remoteDeviceViewModelParams ) : base( remoteDeviceViewModelParams )
        {
            // Both lists start empty so neither is null; ButtonPads is then replaced by the
            // injected pool below.
            ButtonPads = new List<IButtonPad>();
            CurrentButtonPads = new List<IButtonPad>();

            _remoteDeviceParams = remoteDeviceViewModelParams;
            LeftPad = remoteDeviceViewModelParams.LeftPad;
            MiddlePad = remoteDeviceViewModelParams.MiddlePad;
            RightPad = remoteDeviceViewModelParams.RightPad;

            // Each starting pad is told its slot; SetPadsForDevice repeats this whenever pads are
            // reselected.
            LeftPad.PadPosition = PadPosition.Left;
            MiddlePad.PadPosition = PadPosition.Middle;
            RightPad.PadPosition = PadPosition.Right;

            ButtonPads = remoteDeviceViewModelParams.ButtonPads;
            NavigationBar = remoteDeviceViewModelParams.NavigationBar;
            _remoteSerializer = remoteDeviceViewModelParams.RemoteSerializer;
            
            // With saved remotes the pads are shown and refreshed for the current remote; with
            // none, the empty-state text shows and the navigation bar pulses.
            if ( RemoteControllerCollection.Count > 0 )
            {
                ButtonPadsVisible = true;
                UpdateView();
            }
            else
            {
                NoRemoteTextVisible = true;
                NavigationBar.PlayPulsingAnimation = true;
            }

            // Always executable; ends test mode on the current remote.
            TestingDoneCommand = new Command( TestingDone, p => true );

	        // Starts outside edit mode; the EditMessage handler sets it to true.
	        IsInEditMode = false;
        }

        #region Properties
        public ICommand TestingDoneCommand { get; private set; }

        public INavigationBarViewModel NavigationBar
        {
            get { return _navigationBar; }
            set
            {
                _navigationBar = value;
                NotifyOfPropertyChange( () => NavigationBar );
            }
        }

        public IButtonPad LeftPad
        {
            get { return _leftPad; }
            set
            {
                _leftPad = value;
                NotifyOfPropertyChange( () => LeftPad );
            }
        }

        public IButtonPad MiddlePad
        {
            get { return _middlePad; }
            set
            {
                _middlePad = value;
                NotifyOfPropertyChange( () => MiddlePad );
            }
        }

        public IButtonPad RightPad
        {
            get { return _rightPad; }
            set
            {
                _rightPad = value;
                NotifyOfPropertyChange( () => RightPad );
            }
        }

        /// <summary>
        /// Neither list raises a change notification; the pads reach the view through LeftPad,
        /// MiddlePad and RightPad.
        /// </summary>
        public List<IButtonPad> ButtonPads
        {
            get { return _buttonPads; }
            set { _buttonPads = value; }
        }

        public List<IButtonPad> CurrentButtonPads
        {
            get { return _currentButtonPads; }
            set { _currentButtonPads = value; }
        }

        public bool ButtonPadsVisible
        {
            get { return _buttonPadsVisible; }
            private set
            {
                _buttonPadsVisible = value;
                NotifyOfPropertyChange( () => ButtonPadsVisible );
            }
        }

        public bool NoRemoteTextVisible
        {
            get { return _noRemoteTextVisible; }
            private set
            {
                _noRemoteTextVisible = value;
                NotifyOfPropertyChange( () => NoRemoteTextVisible );
            }
        }

        public bool TestModeTextVisible
        {
            get { return _testModeTextVisible; }
            private set
            {
                _testModeTextVisible = value;
                NotifyOfPropertyChange( () => TestModeTextVisible );
            }
        }

        /// <summary>
        /// Fetched from the resource manager on every read, with no change notification.
        /// </summary>
        public string TestModeText => LocalResourceManager.GetTranslation( "TestMode.Generic.Instructions" );

        #endregion

        #region Methods

        /// <summary>
        /// Pads are reselected for the new current remote's type before the existing buttons are
        /// refreshed, since different device types use different pads; UpdateView then also
        /// refreshes the navigation bar.
        /// </summary>
        public void Handle( ChangeDeviceMessage changeDeviceMessage )
        {
            SetPadsForDevice( CurrentRemote.DeviceType );

            CurrentButtonPads.ForEach(pad => pad.UpdateButtons());
            UpdateView();
        }

        /// <summary>
        /// Depends on _currentMessage having been set by an earlier pad press. If that button is
        /// still unprogrammed and edit mode is off, a popup opens with a copy of the stored press;
        /// the state is saved in both cases.
        /// </summary>
        public async void Handle( UpdateButtonMessage updateMessage )
        {
            if ( _currentMessage.RemoteButton.IsProgrammed == ButtonState.Unprogrammed && !IsInEditMode )
            {
                var message = new ButtonClickedMessage( _currentMessage.PadName, _currentMessage.PadPosition, _currentMessage.RemoteButton );
                
                this.ShowWindow<IUnprogrammedButtonPopUpViewModel>(message);
            }
			await SaveApplicationState();
        }

        /// <summary>
        /// The edit page is shown first and the UpdateEditModeViewMessage follows, both queued on
        /// the UI thread in that order.
        /// </summary>
        public void Handle( EditMessage message )
        {
	        IsInEditMode = true;
			EventAggregatorWrapper.PublishOnUIThread( new ChangePageMessage( typeof( EditModeViewModel ) ) );
			EventAggregatorWrapper.PublishOnUIThread(new UpdateEditModeViewMessage());
		}

        public void Handle( StartTutorialMessage message )
        {
	        StartTutorial();
        }

        /// <summary>
        /// With remotes left, the view refreshes for the current one; with none, the pads and test
        /// hint are hidden and the empty-state text shown. The collection is saved either way.
        /// </summary>
        public async void Handle( RemoveDeviceMessage message )
        {
            if ( RemoteControllerCollection.Count > 0 )
            {
                UpdateView();
                NoRemoteTextVisible = false;
            }
            else
            {
                UpdateNavigationBar();
                ButtonPadsVisible = false;
                NoRemoteTextVisible = true;
                TestModeTextVisible = false;
            }
            await SaveApplicationState();
        }

        public void Handle( ButtonPadMessage message )
        {
	        // Stored before anything else, so the UpdateButtonMessage handler can later inspect
	        // this press even when it leads to a popup.
	        _currentMessage = message;

            var remoteButton = message.RemoteButton;

            if ( !IsInEditMode )
            {
                // A button with no label and no icon opens the naming page instead of acting; the
                // EditButtonMessage is published after the page change so it follows it on the UI
                // thread.
                if ( IsEmptyButton( remoteButton ) )
                {
                    var editMessage = new EditButtonMessage( message.RemoteButton, message.PadName, message.PadPosition, message.ButtonPosition );
                    EventAggregatorWrapper.PublishOnUIThread( new ChangePageMessage( typeof( IEmptyButtonNameViewModel ) ) );
                    EventAggregatorWrapper.PublishOnUIThread( editMessage );
                }
                else
                {
                    ProcessButtonClick( message );   
                }
            }
            //if in edit mode, open remote device edit pages
            else
            {
                // Pads are reselected so LeftPad, MiddlePad and RightPad match the current device;
                // the edit page for the pressed slot then opens with the button's position in that
                // pad.
                SetPadsForDevice( CurrentRemote.DeviceType );

                switch ( message.PadPosition )
                {
                    case PadPosition.Left:
					    var editLeftMessage = new EditButtonMessage(remoteButton, LeftPad.Name, PadPosition.Left, LeftPad.GetButtonPosition(remoteButton.ButtonId));
					    EventAggregatorWrapper.PublishOnUIThread( new ChangePageMessage( typeof( LeftPadEditViewModel ) ) );
					    EventAggregatorWrapper.PublishOnUIThread(editLeftMessage);
						break;
                    case PadPosition.Middle:
					    var editMiddleMessage = new EditButtonMessage(remoteButton, MiddlePad.Name, PadPosition.Middle, MiddlePad.GetButtonPosition(remoteButton.ButtonId));
					    EventAggregatorWrapper.PublishOnUIThread( new ChangePageMessage( typeof( MiddlePadEditViewModel ) ) );
					    EventAggregatorWrapper.PublishOnUIThread(editMiddleMessage);
						break;
                    case PadPosition.Right:
                        // Presses from the VolumeChannel or CableBoxVolume pad open the volume and
                        // channel editor; any other pad in this slot opens the general right-pad
                        // editor. For example, the blank template's Generic3 pad goes to
                        // RightPadEditViewModel, while a TV's VolumeChannel pad goes to
                        // VolumeChannelPadEditViewModel.
                        if (message.PadName!=PadName.VolumeChannel && message.PadName!=PadName.CableBoxVolume)
                        {
					        var editRightMessage = new EditButtonMessage(remoteButton, RightPad.Name, PadPosition.Right, RightPad.GetButtonPosition(remoteButton.ButtonId));
							EventAggregatorWrapper.PublishOnUIThread( new ChangePageMessage( typeof( RightPadEditViewModel ) ) );
							EventAggregatorWrapper.PublishOnUIThread(editRightMessage);
                        }
                        else
                        {
                            var editRightMessage = new EditButtonMessage(remoteButton, RightPad.Name, PadPosition.Right, RightPad.GetButtonPosition(remoteButton.ButtonId));
							EventAggregatorWrapper.PublishOnUIThread( new ChangePageMessage( typeof( VolumeChannelPadEditViewModel ) ) );
							EventAggregatorWrapper.PublishOnUIThread(editRightMessage);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Sends a whole sequence in one call. Any exception from building or sending the signals
        /// is caught and dropped, so the handler itself never reports a failure.
        /// </summary>
        public async void Handle( ButtonSequenceMessage message )
        {
            try
            {
                int modelIndex = CurrentRemote.ModelIndex; 
                int deviceTypeIndex = (int)CurrentRemote.DeviceType;
           
                // Preprogrammed buttons are rebuilt from the current remote's model index, the
                // button's index and the device type number; other buttons use their stored
                // signal. Select is deferred, so these signals are built only when enumerated.
                var signals = message.Sequence.Select( button => button.ButtonType == ButtonType.LibraryLearned ? new HabeySignal( modelIndex, button.ButtonIndex, deviceTypeIndex ) : new HabeySignal(button.Signal) );
                await _remoteDeviceParams.HabeyIrClient.Send(signals);
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// Adds a remote from the naming result, then sets the model index and brand on
        /// CurrentRemote, creates button sets for the chosen pads, reports the addition to
        /// statistics and saves.
        /// </summary>
        public async void Handle( NameDeviceMessage message )
        {
           var remoteController = new RemoteController( message.Name, message.DeviceType, true );
            RemoteControllerCollection.Add( remoteController );

            NoRemoteTextVisible = false;

            CurrentRemote.ModelIndex = message.ModelIndex;

            if ( message.Branded )
            { 
                CurrentRemote.Brand = message.Name;
            }

            // Test mode is switched off only for a branded device with a nonzero model index; for
            // example, Branded with ModelIndex 0 leaves the remote's test-mode state unchanged.
            if ( message.Branded && message.ModelIndex != 0 )
            {
                CurrentRemote.IsInTestMode = false;
            }

            SetPadsForDevice( message.DeviceType );

            // New button sets are created here, while the other paths only call UpdateButtons on
            // existing ones.
            CurrentButtonPads.ForEach(pad => pad.CreateButtonSet());
            UpdateView();

			// Brand for statistics is "OTHER" when the remote is neither preprogrammed nor
			// branded, otherwise the stored Brand, which can be empty for an unbranded
			// preprogrammed remote. Type falls back to "GENERIC" when TypeText is blank.
			string deviceBrand = (!CurrentRemote.IsPreprogrammed && !message.Branded)
                ? "OTHER"
                : CurrentRemote.Brand;

            string deviceType = (string.IsNullOrWhiteSpace(CurrentRemote.TypeText))
                ? "GENERIC"
                : CurrentRemote.TypeText;

            var deviceAdded = new DeviceAdded(deviceType, deviceBrand, CurrentRemote.ModelIndex, message.NrOfTries, message.TotalNrInLibrary);
            // Published on a background thread so that reporting does not run on the UI thread.
            EventAggregatorWrapper.PublishOnBackgroundThread( deviceAdded );

			await SaveApplicationState();
        }

        /// <summary>
        /// Ends a continuous send, such as one started by ProcessButtonClick for a button of
        /// Continuous length.
        /// </summary>
        public async void Handle( StopSendingMessage message )
        {
            await _remoteDeviceParams.HabeyIrClient.StopSending();
        }

        public void Handle( UpdateMainViewMessage message )
        {
            UpdateView();
        }
        #endregion

        /// <summary>
        /// Makes the startup popups appear only on the first view load of this instance, not on
        /// later reloads.
        /// </summary>
        bool _messagesShown;
        protected override void OnViewLoaded( object view )
        {
            base.OnViewLoaded( view );

            if ( !_messagesShown )
            {
                // On a first run the tutorial introduction is invoked at ApplicationIdle priority,
                // so higher-priority dispatcher work is processed before it opens.
                if ( !File.Exists( _remoteSerializer.DataFilePath ) )
                {
                    System.Action showTutorialIntroduction = this.ShowWindow<TutorialIntroductionViewModel>;
                    System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(showTutorialIntroduction, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
                }

                // The eye-tracking notice shows when no eye tracker runs (the NullEngine fallback),
                // and only while an Application is running.
                if ( _remoteDeviceParams.HostManager.EyeTrackingHost.EngineType == EngineType.NullEngine
                     && Application.Current != null )
                {
                    this.ShowWindow<EyeTrackingMessageViewModel>();
                }

                // The metrics popup appears only on a first run where data collection has not yet
                // been accepted.
                if ( !AppSettings.DataCollectingAccepted && !File.Exists( _remoteSerializer.DataFilePath ) )
                {
                    this.ShowWindow<MetricsMessageViewModel>();
                }
                // Setting Topmost on and then off brings the main window in front of other windows
                // without leaving it pinned above them.
                Application.Current.MainWindow.Topmost = true;

                // Tells the gaze bar state provider that the startup popups have been handled.
                IoC.Get<GazeBarStateProvider>().WerePopupsShown = true;
                _messagesShown = true;
                Application.Current.MainWindow.Topmost = false;
            }
        }

        /// <summary>
        /// The tutorial runs on a real TV remote added to the collection with a translated name;
        /// the pads are shown and given new button sets before the tutorial window opens.
        /// </summary>
        private void StartTutorial()
        {
            var deviceName = LocalResourceManager.GetTranslation( "Tutorial.YourDevice" );
            _remoteDeviceParams.RemoteControllerCollection.Add( new RemoteController( deviceName, DeviceType.TV, string.Empty, 10, false ) );

            ButtonPadsVisible = true;
            NoRemoteTextVisible = false;
            NavigationBar.PlayPulsingAnimation = false;

            SetPadsForDevice( DeviceType.TV );

            CurrentButtonPads.ForEach(pad => pad.CreateButtonSet());
            UpdateView();
            this.ShowWindow<TutorialMainWindowViewModel>();
        }

        /// <summary>
        /// Unprogrammed buttons start programming, and programmed ones publish the click and send
        /// their signal; any other state does nothing.
        /// </summary>
        private void ProcessButtonClick( ButtonClickedMessage remoteMessage )
        {
            var button = remoteMessage.RemoteButton;
            switch ( button.IsProgrammed )
            {
                case ButtonState.Unprogrammed:
                {
					ProgramButton( remoteMessage );
                    break;
                }
                case ButtonState.Programmed:
                {
					int modelIndex = RemoteControllerCollection.Current.ModelIndex;
					int deviceTypeIndex = (int)CurrentRemote.DeviceType;

					PublishButtonClicked(remoteMessage);

					// A blank stored signal means the code comes from the library, built from the
					// model index, button index, device type number and length; otherwise the
					// stored signal string is sent with its length.
					var signalToSend = string.IsNullOrWhiteSpace( button.Signal )
						? new HabeySignal( modelIndex, button.ButtonIndex, deviceTypeIndex, (int)button.SignalLength)
						: new HabeySignal( button.Signal, (int)button.SignalLength );

                    // Continuous-length buttons keep sending until a StopSendingMessage arrives.
                    // Neither call is awaited, so the handler returns at once.
                    if ( button.SignalLength == SignalLength.Continuous )
                        _remoteDeviceParams.HabeyIrClient.SendContinuously( signalToSend );
                    else
                        _remoteDeviceParams.HabeyIrClient.Send( signalToSend );
                    break;
                }
            }
        }

        private async void ProgramButton( ButtonClickedMessage remoteMessage )
        {
            // The programming popup opens only if CheckConnection(true) succeeds; otherwise
            // nothing further happens.
            if ( await _remoteDeviceParams.HabeyIrClient.CheckConnection( true ) )
            {
                var message = new ProgramButtonMessage( remoteMessage.PadName, remoteMessage.PadPosition, remoteMessage.RemoteButton, WasEyeTrackerRunning(),false );

                this.ShowWindow<IProgramButtonViewModel>(message);
            }
        }

        /// <summary>
        /// The central refresh. An empty collection hides the pads, shows the empty-state text and
        /// pulses the bar. Otherwise the test hint follows the current remote, pads are chosen for
        /// its type, preprogrammed buttons are mapped, and the pads and bar are refreshed.
        /// </summary>
        private void UpdateView()
        {
            if ( RemoteControllerCollection.Count == 0 )
            {
                ButtonPadsVisible = false;
                NoRemoteTextVisible = true;
                NavigationBar.PlayPulsingAnimation = true;
                UpdateNavigationBar();
            }
            else
            {
                DeviceType deviceType = CurrentRemote.DeviceType;
                TestModeTextVisible = CurrentRemote.IsInTestMode;

                SetPadsForDevice( deviceType );

                // Mapping runs before the pads refresh, so the refreshed pads reflect it.
                if ( CurrentRemote.IsPreprogrammed )
                {
                    CurrentRemote.MapButtons();
                }

                CurrentButtonPads.ForEach(pad => pad.UpdateButtons());
                UpdateNavigationBar();
            }
        }

        /// <summary>
        /// A branded remote shows its TypeText as the name next to its brand, and its Name is
        /// overwritten with TypeText. An unbranded remote shows its own name. The bar pulses only
        /// when no remotes exist.
        /// </summary>
        private void UpdateNavigationBar()
        {
            if ( !string.IsNullOrEmpty( CurrentRemote.Brand ) )
            {
                NavigationBar.CurrentRemoteDeviceName = CurrentRemote.TypeText; 
                NavigationBar.CurrentRemoteDeviceBrand = CurrentRemote.Brand;
                CurrentRemote.Name = CurrentRemote.TypeText;
            }
            else
            {
                NavigationBar.CurrentRemoteDeviceName = CurrentRemote.Name;
                NavigationBar.CurrentRemoteDeviceBrand = CurrentRemote.Brand;
            }

            NavigationBar.PlayPulsingAnimation = RemoteControllerCollection.Count == 0;
        }

        /// <summary>
        /// For example, a label of " " with no icon counts as empty, while an icon with no label
        /// does not.
        /// </summary>
        private bool IsEmptyButton( IRemoteButton button )
        {
            if ( string.IsNullOrWhiteSpace( button.Label ) && !button.HasIcon )
            {
                return true;
            }
            return false;
        }
       
        /// <summary>
        /// Every pad named for a type must exist in ButtonPads, or First throws. TV and any
        /// unlisted type use Number, Direction and VolumeChannel. Dvd and Audio swap only the left
        /// pad, CableBox swaps the middle and right pads, and Unsupported uses the three generic pads.
        /// </summary>
        private void SetPadsForDevice( DeviceType deviceType )
        {
            switch ( deviceType )
            {
                case DeviceType.TV:
                    LeftPad = ButtonPads.First( p => p.Name == PadName.Number );
                    MiddlePad = ButtonPads.First( p => p.Name == PadName.Direction );
                    RightPad = ButtonPads.First( p => p.Name == PadName.VolumeChannel );
                    break;
                case DeviceType.Dvd:
                    LeftPad = ButtonPads.First( p => p.Name == PadName.PlayPause );
                    MiddlePad = ButtonPads.First( p => p.Name == PadName.Direction );
                    RightPad = ButtonPads.First( p => p.Name == PadName.VolumeChannel );
                    break;
                case DeviceType.CableBox:
                    LeftPad = ButtonPads.First( p => p.Name == PadName.Number );
                    MiddlePad = ButtonPads.First( p => p.Name == PadName.CableBoxMiddle );
                    RightPad = ButtonPads.First( p => p.Name == PadName.CableBoxVolume );
                    break;
                case DeviceType.Audio:
                    LeftPad = ButtonPads.First( p => p.Name == PadName.PlayPauseStereo );
                    MiddlePad = ButtonPads.First( p => p.Name == PadName.Direction );
                    RightPad = ButtonPads.First( p => p.Name == PadName.VolumeChannel );
                    break;
                case DeviceType.Unsupported:
                    LeftPad = ButtonPads.First( p => p.Name == PadName.Generic1 );
                    MiddlePad = ButtonPads.First( p => p.Name == PadName.Generic2 );
                    RightPad = ButtonPads.First( p => p.Name == PadName.Generic3 );
                    break;
                default:
                    LeftPad = ButtonPads.First( p => p.Name == PadName.Number );
                    MiddlePad = ButtonPads.First( p => p.Name == PadName.Direction );
                    RightPad = ButtonPads.First( p => p.Name == PadName.VolumeChannel );
                    break;
            }

            // Positions are set again after each selection, because one pad object, such as
            // Direction, can serve several device types.
            LeftPad.PadPosition = PadPosition.Left;
            MiddlePad.PadPosition = PadPosition.Middle;
            RightPad.PadPosition = PadPosition.Right;

            // Cleared and refilled in place, so anyone holding this list sees the new pads, in
            // left, middle, right order.
            CurrentButtonPads.Clear();
            CurrentButtonPads.Add( LeftPad );
            CurrentButtonPads.Add( MiddlePad );
            CurrentButtonPads.Add( RightPad );

            ButtonPadsVisible = true;
        }

        #region Test mode methods

        /// <summary>
        /// UpdateView reads IsInTestMode, so the refresh after clearing it hides the test hint.
        /// </summary>
        private async void TestingDone( object args )
        {
            CurrentRemote.IsInTestMode = false;
            UpdateView();
            await SaveApplicationState();
        }
           
        #endregion
    }
}
