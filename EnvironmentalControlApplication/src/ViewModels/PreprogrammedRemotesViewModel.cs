/*
 * Lets the user try the preprogrammed remotes of one brand before keeping one. A
 * DeviceBrandMessage starts a session. It remembers the current remote, adds a temporary
 * "PreprogrammedTestController", builds pads for the device type and creates one button per
 * distinct remote index, shown five per page. Picking a button sets the model index on
 * CurrentRemote. UseRemote, ExitTesting and GoBack each remove CurrentRemote and restore the
 * remembered remote before navigating. Deactivation removes the test controller if it is still
 * current, and Handle(NavigateBackMessage) records the page GoBack returns to.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Interfaces;
using EnvironmentalControlApplication.Interop.Messages;
using TobiiDynavox.SharedComponents.Localization;
using Tobii.HgbIRLibrary;
using TobiiDynavox.SharedComponents.Utilities;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;

namespace EnvironmentalControlApplication.ViewModels
{
    public class PreprogrammedRemotesViewModel : RemoteAppBaseViewModel, 
        IHandle<DeviceBrandMessage>, 
        IHandle<NavigateBackMessage>
    {
        /// <summary>
        /// Page size used in three places: CreateRemotes pads the list with it, SetButtonsForPage
        /// slices by it, and IsNextButtonActive uses it to find the last page.
        /// </summary>
        private const int RemotesPerPage = 5;
        public System.Windows.Input.ICommand ButtonClickedCommand { get; private set; }
        public System.Windows.Input.ICommand UseRemoteCommand { get; private set; }
        public System.Windows.Input.ICommand ExitTestingCommand { get; }
        public System.Windows.Input.ICommand GoBackCommand { get; }
        public System.Windows.Input.ICommand PreviousPageCommand { get; set; }
        public System.Windows.Input.ICommand NextPageCommand { get; set; }
        public System.Windows.Input.ICommand HelpCommand { get; set; }


        //The current selected Remotes Pad's are stored here

        private IButtonPad _leftPad;
        /// <summary>
        /// SetPadsForDevice replaces the pads for each device type, and the setters raise change
        /// notifications for the view. The constructor writes the fields directly instead.
        /// </summary>
        public IButtonPad LeftPad
        {
            get { return _leftPad; }
            private set
            {
                _leftPad = value;
                NotifyOfPropertyChange(() => LeftPad);
            }
        }    
        private IButtonPad _middlePad;
        public IButtonPad MiddlePad
        {
            get { return _middlePad; }
            private set
            {
                _middlePad = value;
                NotifyOfPropertyChange(() => MiddlePad);
            }
        }    
        private IButtonPad _rightPad;
        public IButtonPad RightPad
        {
            get { return _rightPad; }
            private set
            {
                _rightPad = value;
                NotifyOfPropertyChange(() => RightPad);
            }
        }

        /// <summary>
        /// Current page, counted from 1. It is reset to 1 for each new brand.
        /// </summary>
        private int _pageNumber = 1;
        //For now the complete list is generated, but only RemotesPerPage remotes are shown
        private IBrand _deviceBrand;
        /// <summary>
        /// The remote that was current when testing began. ExitTesting and GoBack make it current
        /// again.
        /// </summary>
        private IRemoteController _remoteBeforeTesting;
        /// <summary>
        /// Holds null until a NavigateBackMessage has been handled.
        /// </summary>
        private Type _navigateBackViewModel;
        /// <summary>
        /// Full button list, padded to whole pages. TestedRemotes holds only the slice for
        /// _pageNumber.
        /// </summary>
        private List<PreprogrammedRemoteButtonViewModel> _allRemotes;
        private ObservableCollection<PreprogrammedRemoteButtonViewModel> _testedRemotes;
        public ObservableCollection<PreprogrammedRemoteButtonViewModel> TestedRemotes
        {
            get { return _testedRemotes; }
            private set
            {
                _testedRemotes = value;
                NotifyOfPropertyChange(() => TestedRemotes);
            }
        }
        public bool IsPreviousButtonActive => _pageNumber != 1;
        /// <summary>
        /// The division is exact because CreateRemotes pads _allRemotes to a multiple of
        /// RemotesPerPage. For example, 12 distinct indexes give 15 buttons and 15 / 5 = 3, so Next
        /// is inactive on page 3.
        /// </summary>
        public bool IsNextButtonActive => _pageNumber != (_allRemotes.Count / RemotesPerPage);
        
        
        public PreprogrammedRemotesViewModel(
            IEventAggregatorWrapper eventAggregatorWrapper, 
            LocalizedResourceManager resourceManager,
            IRemoteControllerCollection remoteControllerCollection,
            HostManager hostManager,
            IWindowManager windowManager)
            : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            WindowManager = windowManager;
            // Default pads, used until a DeviceBrandMessage swaps them in SetPadsForDevice.
            _leftPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("numberPad");
            _middlePad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("directionPad");
            _rightPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("volumeChannelPad");

            LeftPad.PadPosition = PadPosition.Left;
            MiddlePad.PadPosition = PadPosition.Middle;
            RightPad.PadPosition = PadPosition.Right;

            _allRemotes = new List<PreprogrammedRemoteButtonViewModel>();
            _testedRemotes = new ObservableCollection<PreprogrammedRemoteButtonViewModel>();

            ExitTestingCommand = new Command(ExitTesting, p => true);
            GoBackCommand = new Command(GoBack, p => true);
            PreviousPageCommand = new Command(PreviousPage, p => true);
            NextPageCommand = new Command(NextPage, p => true);
            ButtonClickedCommand = new Command(BrandButtonClicked, p => true);
            UseRemoteCommand = new Command(UseRemote, p => true);
            HelpCommand = new Command(Help, p => true);
            // The Deactivated handler removes the temporary test controller when this page is
            // left.
            Deactivated += OnDeactivated;
        }


        public void BrandButtonClicked(object args)
        {
            // args must be a boxed int. A model index of 0 is ignored, and the padding buttons
            // made in CreateRemotes never get a ModelIndex assigned.
            var modelIndex = (int)args;
            if(modelIndex != 0)
            {
                ButtonClicked(modelIndex);
            }
        }

        public void ButtonClicked(int modelIndex)
        {
            // Exactly one remote is expected to be selected, and Handle selects the first one.
            // First throws InvalidOperationException if none is selected or if no remote has
            // modelIndex.
            _allRemotes.First(r => r.IsSelected).IsSelected = false;
            _allRemotes.First(r => r.ModelIndex == modelIndex).IsSelected = true;
            // Points the test controller at the chosen model, then shows the self-closing loading
            // spinner.
            CurrentRemote.ModelIndex = modelIndex;
            this.ShowWindow<LoadingSpinnerViewModel>();
        }

        public void UseRemote(object args)
        {
            // This counts the raw indexes, duplicates included, while FoundRemotesViewModel is
            // given the distinct count.
            var totalNrInLibrary = _deviceBrand.RemoteControlIndexes.Count;
            // Position of the selected remote in the full list across all pages, counted from 1.
            // For example, the third button on page 2 gives 8.
            var nrOfTries = _allRemotes.FindIndex(r => r.IsSelected)+1;
            // Built before ExitTesting runs, because ExitTesting removes CurrentRemote, whose
            // ModelIndex is read here.
            var nameDeviceMessage = new NameDeviceMessage(_deviceBrand.Name, _deviceBrand.DeviceType, nrOfTries, totalNrInLibrary, CurrentRemote.ModelIndex, true);
            ExitTesting(null);
            this.ShowWindow<IDeviceTestSuccessViewModel>(nameDeviceMessage);

        }

        public void PreviousPage(object args)
        {
            // There is no bounds check here. Only IsPreviousButtonActive and IsNextButtonActive
            // mark the page limits, so both are raised again after every move.
            SetButtonsForPage(_pageNumber-1);
            NotifyOfPropertyChange(() => IsNextButtonActive);
            NotifyOfPropertyChange(() => IsPreviousButtonActive);
        }

        public void NextPage(object args)
        {
            SetButtonsForPage(_pageNumber+1);
            NotifyOfPropertyChange(() => IsNextButtonActive);
            NotifyOfPropertyChange(() => IsPreviousButtonActive);
        }

        /// <summary>
        /// Ends testing without keeping a remote. It drops the test controller, restores the
        /// previous remote, returns to the remote device page and asks the main view to update.
        /// </summary>
        public void ExitTesting(object args)
        {
            RemoteControllerCollection.Remove(CurrentRemote);
            RemoteControllerCollection.Current = _remoteBeforeTesting;
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(RemoteDeviceViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(new UpdateMainViewMessage());
        }

        public void GoBack(object args)
        {
            // Does the same cleanup as ExitTesting, but goes to the page recorded from
            // NavigateBackMessage and publishes the brand's device type again.
            RemoteControllerCollection.Remove(CurrentRemote);
            RemoteControllerCollection.Current = _remoteBeforeTesting;
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(_navigateBackViewModel));
            EventAggregatorWrapper.PublishOnUIThread(new DeviceTypeMessage(_deviceBrand.DeviceType));
        }

        public void Help(object args)
        {
            this.ShowWindow<PreprogrammedRemotesHelpViewModel>();
        }


        //Messages
        public void Handle(DeviceBrandMessage message)
        {
            // Remembered before the test controller is added, so that it can be restored later.
            _remoteBeforeTesting = CurrentRemote;
            RemoteControllerCollection.Add(new RemoteController("PreprogrammedTestController", message.Brand.DeviceType, false));
            _deviceBrand = message.Brand;
            // Clears state left by a previous brand. SetButtonsForPage below then assigns a new
            // TestedRemotes.
            TestedRemotes.Clear();
            _allRemotes.Clear();
            _pageNumber = 1;
            // Starts on the brand's first index, so RemoteControlIndexes must not be empty.
            CurrentRemote.ModelIndex = message.Brand.RemoteControlIndexes[0];
            CurrentRemote.Brand = _deviceBrand.Name;

            // The pads are chosen and their button sets are created before
            // CurrentRemote.MapButtons runs.
            SetPadsForDevice(message.Brand.DeviceType);
            LeftPad.CreateButtonSet();
            MiddlePad.CreateButtonSet();
            RightPad.CreateButtonSet();
            
            CurrentRemote.MapButtons();
            CreateRemotes(message.Brand);
            SetButtonsForPage(1);
            NotifyOfPropertyChange(() => IsNextButtonActive);
            NotifyOfPropertyChange(() => IsPreviousButtonActive);
            // Preselects the first remote so that ButtonClicked finds a selected one.
            _allRemotes[0].IsSelected = true;
            
            // Reports the number of distinct remotes found for the brand.
            this.ShowWindow<FoundRemotesViewModel>(new RemotesCountMessage(message.Brand.RemoteControlIndexes.Distinct().Count()));

        }

        public void Handle(NavigateBackMessage message)
        {
            _navigateBackViewModel = message.ViewModelType;
        }


        //Helper Methods
        private void CreateRemotes(IBrand brand)
        {
            var remoteIndexList = brand.RemoteControlIndexes.Distinct().ToList();
            // Rounds up to whole pages: 12 indexes give (11 / 5) + 1 = 3 pages and 15 buttons.
            // With no indexes, -1 / 5 truncates to 0, which gives one page of five padding
            // buttons.
            var numberPages = ((remoteIndexList.Count - 1) / RemotesPerPage) + 1;
            var brandName = brand.Name; 

            for (var i = 0; i < (numberPages * RemotesPerPage); i++)
            {
                // Labels run from "1" upward across all pages. Only the first
                // remoteIndexList.Count buttons get a ModelIndex.
                _allRemotes.Add(new PreprogrammedRemoteButtonViewModel(brandName, (i+1).ToString(), brand.DeviceType));
                if (i < remoteIndexList.Count)
                {
                    _allRemotes[i].ModelIndex = remoteIndexList[i];
                }
            }
        }

        /// <summary>
        /// Only the left pad differs by type, and types not listed get the TV layout. New instances
        /// are fetched each time, so the positions are set again below.
        /// </summary>
        private void SetPadsForDevice(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.TV:
                    LeftPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("numberPad");
                    MiddlePad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("directionPad");
                    RightPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("volumeChannelPad");
                    break;
                case DeviceType.Dvd:
                    LeftPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("playPausePad");
                    MiddlePad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("directionPad");
                    RightPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("volumeChannelPad");
                    break;
                case DeviceType.Audio:
                    LeftPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("playPauseStereoPad");
                    MiddlePad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("directionPad");
                    RightPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("volumeChannelPad");
                    break;
                default:
                    LeftPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("numberPad");
                    MiddlePad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("directionPad");
                    RightPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("volumeChannelPad");
                    break;
            }
            LeftPad.PadPosition = PadPosition.Left;
            MiddlePad.PadPosition = PadPosition.Middle;
            RightPad.PadPosition = PadPosition.Right;
        }

        private void SetButtonsForPage(int pageNumber)
        {
            _pageNumber = pageNumber;
            // For example, page 2 takes items 6 to 10. A new collection is assigned so that the
            // setter raises the property change.
            TestedRemotes = new ObservableCollection<PreprogrammedRemoteButtonViewModel>(_allRemotes.Skip(RemotesPerPage * (pageNumber-1)).Take(RemotesPerPage));
        }

        private void OnDeactivated(object sender, DeactivationEventArgs deactivationEventArgs)
        {
            // Removes CurrentRemote only while it is the test controller, matched by name, so a
            // remote already restored by ExitTesting or GoBack stays. CurrentRemote is read only
            // when the collection is not empty.
            if(RemoteControllerCollection.Count > 0
                && CurrentRemote.Name.Equals("PreprogrammedTestController"))
            {
                RemoteControllerCollection.Remove(CurrentRemote);
            }
        }

    }
}
