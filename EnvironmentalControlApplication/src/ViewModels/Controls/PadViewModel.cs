/*
 * Provides the shared base for button pads. It holds the pad's buttons in an observable
 * collection, maps each button to a row and column, and publishes click and stop messages through
 * the event aggregator. Continuous buttons can be driven by gaze. Gaining focus starts a 500 ms
 * timer, and when it elapses StartContinuousSending publishes the button. Losing focus stops the
 * timer and publishes a stop. The _isSending flag is shared by click, timer and stop paths so that
 * a continuous send is started once and stopped once. Subclasses must fill the buttons through
 * CreateButtonSet.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;
using System.Windows.Controls;
using System.Windows.Input;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels.Controls
{
    public abstract class PadViewModel : RemoteAppBaseViewModel, IButtonPad
    {

        #region Constants

        /// <summary>
        /// The grid width used by GetButtonPosition.
        /// </summary>
        private const int ButtonsPerRow = 3;

        /// <summary>
        /// Used as the System.Timers.Timer interval, so it is in milliseconds.
        /// </summary>
        private const int WaitBeforeSending = 500;

        protected const SignalLength defaultSignalLength = SignalLength.Normal;

        #endregion

        #region Fields

        private readonly Timer _waitBeforeSendingTimer;
        private ObservableCollection<IRemoteButton> _buttons;
        /// <summary>
        /// True while a continuous button is being sent. It blocks a second start in
        /// StartContinuousSending and makes StopSending publish only when something is sending.
        /// </summary>
        private bool _isSending;
        /// <summary>
        /// Holds the command parameter of the button that last changed gaze focus. The timer
        /// handler later sends it.
        /// </summary>
        private object _button;

        #endregion

        #region PublicProperties

        public PadPosition PadPosition { get; set; }

        public ICommand ButtonActivatedCommand { get; set; }

        public ObservableCollection<IRemoteButton> Buttons
        {
            get { return _buttons; }
            protected set
            {
                _buttons = value;
                NotifyOfPropertyChange("Buttons");
            }
        }

        /// <summary>
        /// Both properties only read through to other state, so UpdateButtons raises their change
        /// notifications by hand.
        /// </summary>
        public bool IsInTestMode
        {
            get { return CurrentRemote.IsInTestMode; }
        }

        public bool IsInEditingMode
        {
            get { return IsInEditMode; }
        }

        public PadName Name { get; set; }

        #endregion

        #region PublicMethods

        public abstract void CreateButtonSet();

        public virtual void ButtonClicked(object sender)
        {
            IRemoteButton button = (IRemoteButton)sender;
            // Only a programmed continuous button marks the pad as sending. A click is published
            // either way.
            if (button.SignalLength == SignalLength.Continuous && button.IsProgrammed == ButtonState.Programmed)
            {
                _isSending = true;
            }
            EventAggregatorWrapper.PublishOnUIThread(new ButtonPadMessage(Name,PadPosition,button,GetButtonPosition(button.ButtonId)));
        }

        public void StartContinuousSending(object sender)
        {
            IRemoteButton button = (IRemoteButton)sender;
            if ((button.SignalLength == SignalLength.Continuous) && !_isSending && button.IsProgrammed==ButtonState.Programmed)
            {

                _isSending = true;
                EventAggregatorWrapper.PublishOnUIThread(new ButtonPadMessage(Name, PadPosition, button, GetButtonPosition(button.ButtonId)));
            }
        }

        public void StopSending()
        {
            if (_isSending)
            {
                DoStopSending();
            }
        }

        private void DoStopSending()
        {
            _isSending = false;
            EventAggregatorWrapper.PublishOnUIThread(new StopSendingMessage());
        }

        /// <summary>
        /// Casts the event source to a WPF Button, so the source must be one. Gaze changes are
        /// ignored in editing mode or when the parameter is not a remote button.
        /// </summary>
        public void GazeChanged(HasGazeFocusChangedEventArgs eventArgs)
        {
            bool hasGaze = eventArgs.HasGaze;
            Button btn = (Button)eventArgs.Source;
            _button = btn.CommandParameter;
            if ((_button is IRemoteButton) && !IsInEditingMode)
            {
                if (!hasGaze)
                {
                    _waitBeforeSendingTimer.Stop();
                    // Publishes a stop whenever gaze leaves, without checking _isSending the way
                    // StopSending does.
                    DoStopSending();
                        
                }
                if (hasGaze)
                {
                    _waitBeforeSendingTimer.Start();
                }

            }
        }

        /// <summary>
        /// Updates all buttons to the corresponding button in the current remote
        /// </summary>
        public void UpdateButtons()
        {
            // Rebuilds first so the notifications that follow reflect the new state.
            UpdateButtonsImpl();
            NotifyOfPropertyChange("IsInTestMode");
            NotifyOfPropertyChange("IsInEditingMode");
        }

        /// <summary>
        /// Updates the button with the specified id to the corresponding button in the current remote
        /// </summary>
        public virtual void UpdateButton(IButtonId id)
        {
            IRemoteButton newButton = CurrentRemote.GetButton(Name, id);
            int index = Buttons.ToList().FindIndex(b => b.ButtonId.Id == id.Id);
            Buttons.RemoveAt(index);
            Buttons.Insert(index, newButton);
        }

        public virtual ButtonPosition GetButtonPosition(IButtonId buttonId)
        {

            // Uses row-major order: index 7 gives row 7/3 = 2 and column 7%3 = 1. An id that is
            // not found gives index -1, which yields row 0 and column -1.
            int index = Buttons.ToList().FindIndex(b => b.ButtonId.Id == buttonId.Id);
            int row = index / ButtonsPerRow;
            int column = index % ButtonsPerRow;
            return new ButtonPosition(row,column);
        }

        #endregion

        #region PrivateMethods
        protected virtual void UpdateButtonsImpl()
        {
            Buttons = new ObservableCollection<IRemoteButton>(CurrentRemote.Buttons[Name]);
            foreach (IRemoteButton button in CurrentRemote.Buttons[Name])
            {
                // Loads the icon only where a button has one and its geometry is not yet set, so
                // earlier geometries are kept.
                if (button.HasIcon && null==button.IconGeometry)
                {
                    button.IconGeometry = GetIcon(button.IconName);
                }
            }
            // ToList takes a snapshot because UpdateButton removes and inserts items in Buttons.
            // Enumerating the ObservableCollection itself while it changes would throw. Each entry
            // is replaced by the remote's current button.
            Buttons.ToList().ForEach(b=>UpdateButton(b.ButtonId));
        }

        private void WaitBeforeSendingTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            // An elapse already queued when gaze left the button finds the timer stopped.
            if (!_waitBeforeSendingTimer.Enabled)
            {
                return;
            }

            // The timer auto-resets by default, so it is stopped here to send only once per gaze
            // dwell.
            _waitBeforeSendingTimer.Stop();
            StartContinuousSending(_button);
        }

        #endregion

        #region Constructors

        protected PadViewModel(IEventAggregatorWrapper eventAggregatorWrapper
                             , TobiiDynavox.SharedComponents.Localization.LocalizedResourceManager resourceManager
                             , IRemoteControllerCollection remoteControllerCollection
                             , TobiiDynavox.FrameworkAbstraction.Client.HostManager hostManager) :
                                base(eventAggregatorWrapper, resourceManager, remoteControllerCollection,hostManager)
        {
            _buttons = new ObservableCollection<IRemoteButton>();
            _waitBeforeSendingTimer = new Timer();
            _waitBeforeSendingTimer.Interval = WaitBeforeSending;
            _waitBeforeSendingTimer.Elapsed += WaitBeforeSendingTimerOnElapsed;

            // The can-execute predicate always returns true, so the command is always enabled.
            ButtonActivatedCommand = new Command(ButtonClicked, p => true);
        }

        #endregion


    }
}
