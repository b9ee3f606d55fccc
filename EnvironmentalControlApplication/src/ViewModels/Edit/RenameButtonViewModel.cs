/*
 * Lets the user type a new label for the button carried by an EditButtonMessage and saves it as a
 * text-only button on the current remote. Handle must arrive before the rename commands run,
 * because saving reads the stored message's pad and button. The on-screen keyboard is closed when
 * leaving through Enter or GoAndUpdateMainView.
 */
using System.Windows.Input;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Utilities.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels.Edit
{
    public class RenameButtonViewModel : RemoteAppBaseViewModel, IHandle<EditButtonMessage>
    {
        private IOnScreenKeyboard _onScreenKeyboard;
        private EditButtonMessage _editButtonMessage;
        private string _buttonName;

        public RenameButtonViewModel(IEventAggregatorWrapper eventAggregatorWrapper, LocalizedResourceManager resourceManager, IRemoteControllerCollection remoteControllerCollection, IWindowManager windowManager, HostManager hostManager, IOnScreenKeyboard onScreenKeyboard) 
            : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            _onScreenKeyboard = onScreenKeyboard;
            WindowManager = windowManager;
            RenameButtonCommand = new Command(NameButton, p => true);
            EnterCommand = new Command(Enter, p => true);
        }

        public ICommand RenameButtonCommand { get; private set; }
        public ICommand EnterCommand { get; private set; }

        public string ButtonName
        {
            get { return _buttonName; }
            set
            {
                _buttonName = value;
                NotifyOfPropertyChange(() => ButtonName);
            }
        }

        /// <summary>
        /// Blank input is ignored and the keyboard stays open; otherwise the keyboard is closed and
        /// the name saved.
        /// </summary>
        public void Enter(object args)
        {
            if (!string.IsNullOrWhiteSpace(ButtonName))
            {
                _onScreenKeyboard.CloseKeyboard();
                NameButton(args);
            }
        }

        /// <summary>
        /// Blank or whitespace-only names are ignored, and the name is trimmed, so "  TV  " is
        /// saved as "TV". The button object from the message is changed in place and its icon
        /// cleared, so a renamed button keeps no icon, then it is stored with SetButton.
        /// </summary>
        public void NameButton(object args)
        {
            if (!string.IsNullOrWhiteSpace(ButtonName))
            {
                ButtonName = ButtonName.Trim();
                var newButton = _editButtonMessage.Button;
                newButton.IconGeometry = null;
                newButton.IconName = string.Empty;
                newButton.HasIcon = false;
                newButton.Label = ButtonName;
                CurrentRemote.SetButton(_editButtonMessage.PadName, newButton);
                EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditModeViewModel)));
                EventAggregatorWrapper.PublishOnUIThread(new UpdateEditModeViewMessage());
            }
        }

        /// <summary>
        /// Leaves without saving: the typed name is dropped and the edit mode page is told to
        /// update.
        /// </summary>
        public override void GoAndUpdateMainView()
        {
            _onScreenKeyboard.CloseKeyboard();
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditModeViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(new UpdateEditModeViewMessage());
        }

        /// <summary>
        /// Prefills the name only for buttons without an icon; for an icon button, ButtonName keeps
        /// whatever it held before.
        /// </summary>
        public void Handle(EditButtonMessage message)
        {
            _editButtonMessage = message;
            if (!message.Button.HasIcon)
            {
                ButtonName = message.Button.Label;
            }
        }
    }
}
