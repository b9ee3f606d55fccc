/*
 * Names a button: Handle keeps the EditButtonMessage that supplies the pad and button and clears
 * the label, and naming trims the text, stores it on that button, sets the button in the current
 * remote, calls GoAndUpdateMainView and publishes an update. The on-screen keyboard is closed on
 * each way out: naming, choosing an icon instead, or deactivation.
 */
using System.Windows.Input;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.ViewModels.Edit;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using VirtualRemote.Models.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;

namespace EnvironmentalControlApplication.ViewModels
{
    public class EmptyButtonNameViewModel : RemoteAppBaseViewModel, IEmptyButtonNameViewModel, IHandle<EditButtonMessage>
    {
        private readonly IEventAggregatorWrapper _eventAggregator;
        private Utilities.Interfaces.IOnScreenKeyboard _onScreenKeyboard;
        private EditButtonMessage _editButtonMessage;
        private string _buttonLabel;

        public EmptyButtonNameViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
                                        LocalizedResourceManager localizedResourceManager,
                                        IWindowManager windowManager,
                                        IRemoteControllerCollection remoteControllerCollection,
                                        HostManager hostManager, Utilities.Interfaces.IOnScreenKeyboard onScreenKeyboard
                                        )
            : base(eventAggregatorWrapper, localizedResourceManager, remoteControllerCollection, hostManager)
        {
            _eventAggregator = eventAggregatorWrapper;
            _onScreenKeyboard = onScreenKeyboard;
            WindowManager = windowManager;
            // Can-execute is always true; the label check lives in the actions, so a blank label
            // makes a click do nothing.
            NameGhostButtonCommand = new Command(NameGhostButton, p => true);
            ChooseIconCommand = new Command(ChangeIcon, p => true);
            EnterCommand  = new Command(Enter, p => true);
            Deactivated += OnDeactivated;
        }

        public ICommand NameGhostButtonCommand { get; }
        public ICommand ChooseIconCommand { get; private set; }
        public ICommand EnterCommand { get; private set; }

        public string ButtonLabel
        {
            get { return _buttonLabel; }
            set
            {
                _buttonLabel = value;
                NotifyOfPropertyChange("ButtonLabel");
            }
        }

        /// <summary>
        /// A blank label such as "   " does nothing and leaves the keyboard open; otherwise the
        /// keyboard is closed here and again in NameGhostButton.
        /// </summary>
        public void Enter(object args)
        {
            if (!string.IsNullOrWhiteSpace(ButtonLabel))
            {
                _onScreenKeyboard.CloseKeyboard();
                NameGhostButton(args);
            }
        }

        public void NameGhostButton(object args)
        {
            if (!string.IsNullOrWhiteSpace(ButtonLabel))
            {
                // Trimming goes through the property, so the bound text updates too: "  TV  "
                // becomes "TV".
                ButtonLabel = ButtonLabel.Trim();
                _editButtonMessage.Button.Label = ButtonLabel;
                CurrentRemote.SetButton(_editButtonMessage.PadName, _editButtonMessage.Button);
                GoAndUpdateMainView();
                // Published after SetButton, so handlers see the stored label.
                _eventAggregator.PublishOnUIThread(new UpdateButtonMessage());
                _onScreenKeyboard.CloseKeyboard();
            }
        }

        public void Handle(EditButtonMessage message)
        {
            // Each edit starts from an empty label, so text typed for the previous button does not
            // carry over.
            ButtonLabel = string.Empty;
            _editButtonMessage = message;
        }

        public void ChangeIcon(object args)
        {
            _onScreenKeyboard.CloseKeyboard();
            // The page change goes out first and the same EditButtonMessage second, unchanged; any
            // label typed so far is not stored on the button.
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(IconLibraryViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(_editButtonMessage);
        }

        private void OnDeactivated(object sender, DeactivationEventArgs deactivationEventArgs)
        {
            _onScreenKeyboard.CloseKeyboard();
        }
    }
}
