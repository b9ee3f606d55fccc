/*
 * Lets the user pick the signal length of one remote button from four localized options. An
 * EditButtonMessage supplies the button and preselects its current length. A NavigateBackMessage
 * records which page GoBack returns to. ChooseLength keeps the options' IsSelected flags in step
 * with the chosen value. Save writes that value onto the button from the message and stores it
 * under the pad name from the message. GoBack republishes the original message without saving.
 */
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels.Edit
{
    /// <summary>
    /// One selectable option: a translated label paired with the SignalLength it stands for.
    /// IsSelected raises a change notification so the option's view can redraw.
    /// </summary>
    public class SignalLengthButtonViewModel : PropertyChangedBase
    {
        private bool _isSelected;

        public SignalLengthButtonViewModel(string name, SignalLength length)
        {
            Name = name;
            Length = length;
        }

        public SignalLength Length { get; set; }

        public string Name { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                NotifyOfPropertyChange("IsSelected");
            }
        }
    }

    public class SignalLengthViewModel : RemoteAppBaseViewModel,
                                         IHandle<EditButtonMessage>,
                                         IHandle<NavigateBackMessage>
    {
        private SignalLength _signalLength;
        /// <summary>
        /// Holds both the button being edited and its pad name. Save and GoBack read it, so an
        /// EditButtonMessage must be handled before either is invoked, or they throw
        /// NullReferenceException.
        /// </summary>
        private EditButtonMessage _editButtonMessage;
        private Type _navigateBackPage;

        public SignalLengthViewModel(IEventAggregatorWrapper eventAggregatorWrapper, 
                                     LocalizedResourceManager resourceManager, 
                                     IRemoteControllerCollection remoteControllerCollection, 
                                     HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            // The four options are added in a fixed order, Normal, Long, ExtraLong and Continuous,
            // with labels taken from the localized resources.
            LengthButtons = new ObservableCollection<SignalLengthButtonViewModel>();
            var normal = LocalResourceManager.GetTranslation("SignalLength.Normal");
            var longer = LocalResourceManager.GetTranslation("SignalLength.Long");
            var extraLong = LocalResourceManager.GetTranslation("SignalLength.ExtraLong");
            var continuous = LocalResourceManager.GetTranslation("SignalLength.Continuous");

            LengthButtons.Add(new SignalLengthButtonViewModel(normal, SignalLength.Normal));
            LengthButtons.Add(new SignalLengthButtonViewModel(longer, SignalLength.Long));
            LengthButtons.Add(new SignalLengthButtonViewModel(extraLong, SignalLength.ExtraLong));
            LengthButtons.Add(new SignalLengthButtonViewModel(continuous, SignalLength.Continuous));

            LengthCommand = new Command(ChooseLength, p => true);
            SaveCommand = new Command(Save, p => true);
            GoBackCommand = new Command(GoBack, p => true);
        }

        public ObservableCollection<SignalLengthButtonViewModel> LengthButtons { get; private set; }

        public ICommand LengthCommand { get; set; }

        public ICommand SaveCommand { get; set; }

        public ICommand GoBackCommand { get; set; }

        public void ChooseLength(object length)
        {
            // The command parameter must be a boxed SignalLength; anything else makes this
            // unboxing cast throw InvalidCastException.
            _signalLength = (SignalLength) length;
            foreach (var viewModel in LengthButtons)
            {
                // Each option is compared with the choice, so exactly one option is selected when
                // the value is one of the four listed.
                viewModel.IsSelected = viewModel.Length == _signalLength;
            }
        }

        public void Handle(EditButtonMessage message)
        {
            _editButtonMessage = message;
            // Preselects the button's current length, so pressing Save without choosing keeps the
            // length unchanged.
            ChooseLength(_editButtonMessage.Button.SignalLength);
        }

        public void Handle(NavigateBackMessage message)
        {
            _navigateBackPage = message.ViewModelType;
        }

        public void Save(object args)
        {
            var button = _editButtonMessage.Button;
            // The button object from the message is changed in place and then stored on
            // CurrentRemote under the pad name that came with the message.
            button.SignalLength = _signalLength;
            CurrentRemote.SetButton(_editButtonMessage.PadName, button);
            GoAndUpdateMainView();
        }

        public void GoBack(object args)
        {
            // The saved EditButtonMessage is republished after the page change, so the page
            // returned to receives the same button again with its signal length unchanged.
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(_navigateBackPage));
            EventAggregatorWrapper.PublishOnUIThread(_editButtonMessage);
        }

        public override void GoAndUpdateMainView()
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditModeViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(new UpdateEditModeViewMessage());
        }
    }
}
