/*
 * Drives the edit popup for one remote button. The popup loads from an EditButtonMessage, places
 * its action buttons and captions on a grid relative to the edited button, and decides which
 * actions appear. Handle must run first, since nearly every layout and visibility getter reads
 * RemoteButton or the stored position and pad. The commands do one of two things: rewrite the
 * button on the current remote and return to edit mode, or switch pages and re-publish the same
 * message to the page that continues the edit. Program and NewSignal first check the IR connection
 * and open the programming window only when that check succeeds.
 */
using System.Windows.Input;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Models;
using EnvironmentalControlApplication.Utilities.Interfaces;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels.Edit
{
    public abstract class PadEditViewModelBase : RemoteAppBaseViewModel
    {
        protected const int LastRow = 3;
        /// <summary>
        /// Client for the IR hardware; used here only to check the connection before programming.
        /// </summary>
        private readonly IHabeyIrClient _habeyIrClient;
        /// <summary>
        /// These captions are translated once in the constructor and reused for every button
        /// handled afterwards.
        /// </summary>
        private readonly string _relabelButKeepSignal;
        private readonly string _label;
        private readonly string _text;
        private readonly string _changeText;
        private readonly string _icon;
        private readonly string _changeIcon;
        private readonly string _normalText;
        private readonly string _longText;
        private readonly string _extraLongText;
        private readonly string _continuousText;
        /// <summary>
        /// Last message received by Handle; RenameButton, ChangeIcon and SignalLength re-publish it
        /// unchanged.
        /// </summary>
        private EditButtonMessage _editButtonMessage;
        private IRemoteButton _button;
        private PadName _padName;
        private ButtonPosition _buttonPosition;
        private PadPosition _padPosition;
        private string _signalLengthText;

        protected PadEditViewModelBase(IEventAggregatorWrapper eventAggregatorWrapper, LocalizedResourceManager localizedResourceManager, IWindowManager windowManager, IRemoteControllerCollection remoteControllerCollection, HostManager hostManager, IHabeyIrClient habeyIrClient)
            : base(eventAggregatorWrapper, localizedResourceManager, windowManager, remoteControllerCollection, hostManager)
        {
            _habeyIrClient = habeyIrClient;
            _relabelButKeepSignal = LocalResourceManager.GetTranslation("KeepsSignal");
            _label = LocalResourceManager.GetTranslation("LabelButton");
            _text = LocalResourceManager.GetTranslation("Text");
            _changeText = LocalResourceManager.GetTranslation("ChangeText");
            _icon = LocalResourceManager.GetTranslation("Icon");
            _changeIcon = LocalResourceManager.GetTranslation("ChangeIcon");
            _normalText = LocalResourceManager.GetTranslation("SignalLength.Normal");
            _longText = LocalResourceManager.GetTranslation("SignalLength.Long");
            _extraLongText = LocalResourceManager.GetTranslation("SignalLength.ExtraLong");
            _continuousText = LocalResourceManager.GetTranslation("SignalLength.Continuous");
            // Each command's can-execute predicate always returns true.
            RemoveSignalCommand = new Command(ClearButton, p => true);
            NewSignalCommand = new Command(NewSignal, p => true);
            RenameButtonCommand = new Command(RenameButton, p => true);
            ChangeIconCommand = new Command(ChangeIcon, p => true);
            ProgramCommand = new Command(Program, p => true);
            SignalLengthCommand = new Command(SignalLength, p => true);
        }

        public ICommand RemoveSignalCommand { get; protected set; }
        public ICommand NewSignalCommand { get; protected set; }
        public ICommand ChangeIconCommand { get; private set; }
        public ICommand RenameButtonCommand { get; protected set; }
        public ICommand ProgramCommand { get; protected set; }
        public ICommand SignalLengthCommand { get; protected set; }

        public IRemoteButton RemoteButton
        {
            get { return _button; }
            set
            {
                _button = value;
                NotifyOfPropertyChange("RemoteButton");
            }
        }

        /// <summary>
        /// Grid row of the edited button is its button row doubled, so ButtonRow 2 gives Row 4.
        /// Derived pads may override it, and every placement below follows through virtual calls.
        /// </summary>
        public virtual int Row
        {
            get { return _buttonPosition.ButtonRow * 2; }
        }

        public virtual int Column
        {
            get { return _buttonPosition.ButtonColumn * 2; }
        }

        /// <summary>
        /// Undoubled position from the message; ChangeTextButtonRow and ChangeIconButtonRow use it
        /// to choose the placement direction.
        /// </summary>
        public virtual int EditedButtonRow
        {
            get { return _buttonPosition.ButtonRow; }
        }

        public virtual int EditedButtonColumn
        {
            get { return _buttonPosition.ButtonColumn; }
        }

        public int DeleteAllButtonRow
        {
            get { return ChangeIconButtonRow; }
        }

        public virtual int DeleteAllButtonColumn
        {
            get { return ChangeIconButtonColumn + 5; }
        }

        /// <summary>
        /// For button rows 0 and 1, the text action sits on the button's own row and the icon
        /// action three rows lower. From button row 2 on, the text action moves three rows up and
        /// the icon action stays on the button's row. Example: ButtonRow 2 gives Row 4, text row 1
        /// and icon row 4.
        /// </summary>
        public int ChangeTextButtonRow
        {
            get
            {
                if (EditedButtonRow < 2)
                {
                    return Row;
                }
                return Row - 3;
            }
        }

        /// <summary>
        /// Actions step rightwards five columns at a time. ButtonColumn 1 gives Column 2, text and
        /// icon actions at 5, program or new signal at 10, and signal length at 15; delete-all is
        /// at 10 on the icon row.
        /// </summary>
        public virtual int ChangeTextButtonColumn
        {
            get { return Column + 3; }
        }

        public int ChangeIconButtonRow
        {
            get
            {
                if (EditedButtonRow < 2)
                {
                    return Row + 3;
                }
                return Row;
            }
        }

        public virtual int ChangeIconButtonColumn
        {
            get { return ChangeTextButtonColumn; }
        }

        public virtual int ProgramButtonRow
        {
            get { return ChangeTextButtonRow; }
        }

        public virtual int ProgramButtonColumn
        {
            get { return ChangeTextButtonColumn + 5; }
        }

        public virtual int NewSignalButtonRow
        {
            get { return ChangeTextButtonRow; }
        }

        public virtual int NewSignalButtonColumn
        {
            get { return ChangeTextButtonColumn + 5; }
        }

        public virtual int SignalLengthButtonRow
        {
            get { return ChangeTextButtonRow; }
        }

        public virtual int SignalLengthButtonColumn
        {
            get { return NewSignalButtonColumn + 5; }
        }

        /// <summary>
        /// Computed as twice Row minus 2, so Row 2 gives 2 and Row 4 gives 6; it does not depend on
        /// the action button rows.
        /// </summary>
        public int DeleteAllTextRow
        {
            get { return Row + (Row - 2); }
        }

        public virtual int DeleteAllTextColumn
        {
            get { return DeleteAllButtonColumn; }
        }

        /// <summary>
        /// Captions sit one grid row above their button, so for ButtonRow 0 the text caption row
        /// comes out as -1; the flags below split captions on Row 0 from the rest.
        /// </summary>
        public int ChangeTextTextRow
        {
            get { return ChangeTextButtonRow - 1; }
        }

        public virtual int ChangeTextTextColumn
        {
            get { return ChangeTextButtonColumn; }
        }

        public int ChangeIconTextRow
        {
            get { return ChangeIconButtonRow - 1; }
        }

        public virtual int ChangeIconTextColumn
        {
            get { return ChangeIconButtonColumn; }
        }

        public virtual int ProgramTextColumn
        {
            get { return ProgramButtonColumn; }
        }

        /// <summary>
        /// Row is 0 only when ButtonRow is 0, so each of these pairs separates top-row captions
        /// from lower-row ones, and the two members of a pair are never both true.
        /// </summary>
        public virtual bool IsFirstRowTextVisible
        {
            get { return Row == 0; }
        }

        public virtual bool IsOtherRowsTextVisible
        {
            get { return !IsFirstRowTextVisible; }
        }

        public bool IsNewSignalFirstRowTextVisible
        {
            get { return Row == 0 && IsNewSignalVisible; }
        }

        public bool IsNewSignalTextVisible
        {
            get { return Row != 0 && IsNewSignalVisible; }
        }

        public bool IsDeleteFirstRowTextVisible
        {
            get { return Row == 0 && IsDeleteVisible; }
        }

        public bool IsDeleteTextVisible
        {
            get { return Row != 0 && IsDeleteVisible; }
        }

        /// <summary>
        /// These getters dereference RemoteButton, so they throw until Handle has supplied a
        /// button.
        /// </summary>
        public virtual bool IsChangeIconTextVisible
        {
            get { return RemoteButton.IsProgrammed == ButtonState.Programmed; }
        }

        /// <summary>
        /// A button counts as empty when its label is null, empty or whitespace and it has no icon.
        /// Program appears only for an unprogrammed button that already has a label or icon; an
        /// empty button shows neither Program nor Delete.
        /// </summary>
        public bool IsProgramVisible
        {
            get
            { 
                bool isProgrammed = RemoteButton.IsProgrammed == ButtonState.Programmed;
                bool isEmpty = string.IsNullOrWhiteSpace(RemoteButton.Label) && !RemoteButton.HasIcon;
                
                return !isProgrammed && !isEmpty;
            }
        }

        /// <summary>
        /// Signal length is offered only for programmed, non-empty buttons that are not on the
        /// Number pad.
        /// </summary>
        public virtual bool IsSignalLengthVisible
        {
            get
            {
                bool isProgrammed = RemoteButton.IsProgrammed == ButtonState.Programmed;
                bool isEmpty = string.IsNullOrWhiteSpace(RemoteButton.Label) && !RemoteButton.HasIcon;
                bool isNumberPad = _padName == PadName.Number;
                
                return isProgrammed && !isEmpty && !isNumberPad;
            }
        }

        /// <summary>
        /// A programmed button gets the keep-signal caption; any other button gets the plain label
        /// caption.
        /// </summary>
        public string RelabelText
        {
            get { return RemoteButton.IsProgrammed == ButtonState.Programmed ? _relabelButKeepSignal : _label; }
            
        }

        /// <summary>
        /// Text and Icon pick the add captions for an empty button and the change captions once it
        /// has a label or icon.
        /// </summary>
        public string Text
        {
            get { return string.IsNullOrWhiteSpace(RemoteButton.Label) && !RemoteButton.HasIcon ? _text : _changeText; }
        }

        public string Icon
        {
            get { return string.IsNullOrWhiteSpace(RemoteButton.Label) && !RemoteButton.HasIcon ? _icon : _changeIcon; }
        }

        /// <summary>
        /// Enter and Clear on the Number pad never offer a new signal or deletion. Any other button
        /// must be programmed before it offers a new signal.
        /// </summary>
        public bool IsNewSignalVisible
        {
            get
            {
                var isEnterOrClearButton = _padName == PadName.Number &&
                                           (_button.ButtonId.Id == "Enter" ||
                                            _button.ButtonId.Id == "Clear");
                return RemoteButton.IsProgrammed == ButtonState.Programmed && !isEnterOrClearButton;
            }
        }

        public string SignalLengthText
        {
            get { return _signalLengthText; }
            set
            {
                _signalLengthText = value;
                NotifyOfPropertyChange("SignalLengthText");
            }
        }

        /// <summary>
        /// Delete requires a label or icon; programming state is not checked here.
        /// </summary>
        public virtual bool IsDeleteVisible
        {
            get
            {
                bool isEmpty = string.IsNullOrWhiteSpace(RemoteButton.Label) && !RemoteButton.HasIcon;
                var isEnterOrClearButton = _padName == PadName.Number &&
                                           (_button.ButtonId.Id == "Enter" ||
                                            _button.ButtonId.Id == "Clear");
                return !isEmpty && !isEnterOrClearButton;
            }
        }

        protected EditButtonMessage EditButtonMessage { get; private set; }

        protected ButtonPosition ButtonPosition
        {
            get { return _buttonPosition; }
        }

        /// <summary>
        /// Stores the message before computing the signal length text, because GetSignalLengthText
        /// reads the stored message. Refresh then raises change notification for all properties,
        /// since the computed getters depend on the fields set here.
        /// </summary>
        public void Handle(EditButtonMessage message)
        {
            _editButtonMessage = message;
            RemoteButton = message.Button;
            _buttonPosition = message.ButtonPosition;
            EditButtonMessage = _editButtonMessage;
            _padName = _editButtonMessage.PadName;
            _padPosition = _editButtonMessage.PadPosition;
            SignalLengthText = GetSignalLengthText();
            Refresh();
        }

        public void ClearButton(object args)
        {
            // Reads the stored copy of the button from the current remote by pad and button id. It
            // resets the signal, label and icon to an unprogrammed self-learned state and writes
            // the button back with SetButton before returning to edit mode.
            var button = CurrentRemote.GetButton(_padName, _button.ButtonId);
            button.IsProgrammed = ButtonState.Unprogrammed;
            button.ButtonType = ButtonType.SelfLearned;
            button.ButtonIndex = 0;
            button.Signal = string.Empty;
            button.SignalRemoved = true;
            if (CurrentRemote.Brand.Equals("Panasonic", System.StringComparison.CurrentCultureIgnoreCase) && CurrentRemote.DeviceType == Tobii.HgbIRLibrary.DeviceType.TV)
            {
                button.SignalLength = VirtualRemote.Models.Enums.SignalLength.ExtraLong;
            }
            else
            {
                button.SignalLength = VirtualRemote.Models.Enums.SignalLength.Normal;
            }
            button.SignalLength = VirtualRemote.Models.Enums.SignalLength.Normal;
            button.Label = string.Empty;
            button.HasIcon = false;
            button.IconGeometry = null;
            CurrentRemote.SetButton(_padName, button);
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditModeViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(new UpdateEditModeViewMessage());
        }

        public void RenameButton(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(RenameButtonViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(_editButtonMessage);
        }

        public void ChangeIcon(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(IconLibraryViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(_editButtonMessage);
        }

        /// <summary>
        /// async void: the connection check runs when the command fires, and nothing is shown if it
        /// reports no connection. The message's last argument is false here and true in NewSignal,
        /// which is the only difference between the two commands.
        /// </summary>
        public async void Program(object args)
        {
            var isConnected = await _habeyIrClient.CheckConnection(true);
            if (isConnected)
            {
                var programButtonMessage = new ProgramButtonMessage(_padName, _padPosition, RemoteButton, WasEyeTrackerRunning(), false);
                EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditModeViewModel)));
                ShowWindow<IProgramButtonViewModel>(programButtonMessage);
            }
        }

        public async void NewSignal(object args)
        {
            var isConnected = await _habeyIrClient.CheckConnection(true);
            if (isConnected)
            {
                var programButtonMessage = new ProgramButtonMessage(_padName, _padPosition, RemoteButton, WasEyeTrackerRunning(), true);
                EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditModeViewModel)));
                ShowWindow<IProgramButtonViewModel>(programButtonMessage);
            }
        }

        /// <summary>
        /// Switches to the signal length page and re-publishes the stored edit message. It then
        /// publishes a back-navigation message carrying GetType(), which is the runtime type, so a
        /// derived pad sends its own type.
        /// </summary>
        public void SignalLength(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(SignalLengthViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(_editButtonMessage);
            EventAggregatorWrapper.PublishOnUIThread(new NavigateBackMessage(GetType()));
        }

        /// <summary>
        /// Returns to the edit mode page without changing the button.
        /// </summary>
        public override void Cancel(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditModeViewModel)));
        }

        /// <summary>
        /// Maps the button's signal length to its translated caption. It sets SignalLengthText to
        /// the bare caption and returns the caption wrapped in parentheses, for example Long gives
        /// "(" + long caption + ")", which Handle then stores.
        /// </summary>
        private string GetSignalLengthText()
        {
            switch (_editButtonMessage.Button.SignalLength)
            {
                case VirtualRemote.Models.Enums.SignalLength.Normal:
                    SignalLengthText = _normalText;
                    break;
                case VirtualRemote.Models.Enums.SignalLength.Long:
                    SignalLengthText = _longText;
                    break;
                case VirtualRemote.Models.Enums.SignalLength.ExtraLong:
                    SignalLengthText = _extraLongText;
                    break;
                case VirtualRemote.Models.Enums.SignalLength.Continuous:
                    SignalLengthText = _continuousText;
                    break;
            }
            return string.Format("({0})", SignalLengthText);
        }
    }
}
