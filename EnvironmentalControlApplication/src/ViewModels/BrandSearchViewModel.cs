/*
 * Lets the user type a brand name, narrows the brands of the current device type to the matches,
 * and publishes navigation messages when a brand is picked. A DeviceTypeMessage has to be handled
 * before BrandName is set, because it fills the master list that every keystroke filters and
 * supplies the device type used for an unknown brand. Typed text goes through BrandName's setter
 * into FilterBrands, which rewrites the bound Brands collection in place. Enter and ChooseBrand
 * then accept a single exact match or open the unknown-brand window. Enter is disabled after an
 * unknown brand and enabled again by either handled message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using EnvironmentalControlApplication.Utilities;
using EnvironmentalControlApplication.Utilities.Interfaces;
using Tobii.HgbIRLibrary;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;

namespace EnvironmentalControlApplication.ViewModels
{

    public class BrandSearchViewModel :
        RemoteAppBaseViewModel,
        IHandle<DeviceTypeMessage>,
        IHandle<ShowKeyboardMessage>,
        IBrandSearchViewModel
    {
        /// <summary>
        /// Bound to the view; after any filtering it holds at most six brands with distinct names.
        /// </summary>
        private ObservableCollection<IBrand> _brandsObservable;

        /// <summary>
        /// Every brand of the current device type, replaced by Handle(DeviceTypeMessage);
        /// FilterBrands reads it on each BrandName change.
        /// </summary>
        private List<IBrand> _brandsList;

        public ICommand MouseBrandCommand { get; private set; }
        public ICommand BrandCommand { get; private set; }
        public ICommand ChooseBrandCommand { get; private set; }
        public ICommand EnterCommand { get; private set; }

        private string _brandName;

        /// <summary>
        /// Backs the CanExecute of EnterCommand; ChangeEnterExecute is the only place that changes
        /// it.
        /// </summary>
        private bool _canEnterExecute = true;

        private IPredefinedSignalsFactory _factory;
        private IOnScreenKeyboard _onScreenKeyboard;
        private DeviceTypeMessage _deviceTypeMessage;

        public BrandSearchViewModel(
            IEventAggregatorWrapper eventAggregator,
            LocalizedResourceManager resourceManager,
            IWindowManager windowManager,
            IPredefinedSignalsFactory factory,
            HostManager hostManager,
            IOnScreenKeyboard onScreenKeyboard)
            : base(eventAggregator, resourceManager, hostManager)
        {
            _factory = factory;
            _onScreenKeyboard = onScreenKeyboard;
           
            _brandsObservable = new ObservableCollection<IBrand>();
            BrandCommand = new RelayCommand<IBrand>(OnBrandChosen);
            MouseBrandCommand = new RelayCommand<IBrand>(OnBrandChosenWithMouse);
            WindowManager = windowManager;
            ChooseBrandCommand = new Command(ChooseBrand, p => true);
            // Unlike ChooseBrandCommand, which can always run, Enter follows _canEnterExecute.
            EnterCommand = new Command(Enter, CanEnterExecute);
        }

        public string BrandName
        {
            get
            {
                return _brandName;
            }
            set
            {
                _brandName = value;
                // Filtering runs before the notification, so when the view reacts to the new name,
                // Brands already holds the matching entries.
                FilterBrands();
                NotifyOfPropertyChange(() => BrandName);
            }
        }

        public ObservableCollection<IBrand> Brands
        {
            get { return _brandsObservable; }
            set
            {
                _brandsObservable = value;
                NotifyOfPropertyChange("Brands");
            }
        }

        public void Handle(DeviceTypeMessage message)
        {
            _deviceTypeMessage = message;
            // Rebuilds the master list from the factory on every message, keeping only brands
            // whose DeviceType equals the one in the message.
            _brandsList = (_factory.GetAllBrands().Where(d => d.DeviceType == _deviceTypeMessage.DeviceType)).ToList();
            Brands = new ObservableCollection<IBrand>(_brandsList);
            // A new device type starts a fresh search, so Enter is enabled again even if an
            // earlier unknown brand disabled it.
            ChangeEnterExecute(true);
          
        }

        public void Handle(ShowKeyboardMessage message)
        {
            ChangeEnterExecute(true);
            _onScreenKeyboard.ShowKeyboard();
        }

        public void BrandActivated(object args)
        {
             OnBrandChosen(args as IBrand);
        }

        public void OnBrandChosenWithMouse(IBrand brand)
        {
            // Mouse picks act only when no eye tracker is available or the framework is not EyeX;
            // otherwise this handler ignores the click.
            if (!IsEyeTrackerAvailable || !IsEyeXEyetrackingFramework)
            {
                OnBrandChosen(brand);
            }
        }

        public void OnBrandChosen(IBrand brand)
        {
            // The keyboard is closed first, then three messages go out in order: switch page, pass
            // the chosen brand, then record the way back to this search page.
            _onScreenKeyboard.CloseKeyboard();
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(PreprogrammedRemotesViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(new DeviceBrandMessage(brand));
            EventAggregatorWrapper.PublishOnUIThread(new NavigateBackMessage(typeof(IBrandSearchViewModel)));
        }

        public void Enter(object args)
        {
            if (!string.IsNullOrWhiteSpace(BrandName))
            {
                ChooseBrand(args);
            }
        }

        public void ChooseBrand(object args)
        {
            if (string.IsNullOrWhiteSpace(BrandName))
            {
                return;
            }

            // Zero or several matches count as unknown: typing "SON" with SONY and SONOS listed
            // leaves two entries and opens the unknown-brand window.
            if (Brands.Count != 1)
            {
                UnknownBrand();
                return;
            }

            // A single prefix match is still not enough; the upper-cased text must equal the name
            // exactly, so "SON" with only SONY listed is also unknown.
            if (Brands.Count == 1 && BrandName.ToUpper() != Brands[0].Name)
            {
                UnknownBrand();
                return;
            }
            OnBrandChosen(Brands[0]);
        }
     

        public override void Cancel(object args)
        {
            _onScreenKeyboard.CloseKeyboard();
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(IDeviceBrandViewModel)));
        }

        private void UnknownBrand()
        {
            // The placeholder brand carries the upper-cased typed name, a list holding the single
            // value 1, and the device type from the last DeviceTypeMessage.
            var unknownBrandMessage = new UnknownBrandMessage(new Brand(BrandName.ToUpper(), new List<int> { 1 }, _deviceTypeMessage.DeviceType));
            // Enter stays disabled until the next DeviceTypeMessage or ShowKeyboardMessage
            // re-enables it.
            ChangeEnterExecute(false);
            _onScreenKeyboard.CloseKeyboard();
            ShowWindow<IUnknownBrandViewModel>(unknownBrandMessage);
        }

        private void ChangeEnterExecute(bool canExecute)
        {
            _canEnterExecute = canExecute;
            // Asks WPF to query CanExecute again, so a bound Enter button updates its enabled
            // state at once.
            CommandManager.InvalidateRequerySuggested(); 
        }

        private bool CanEnterExecute(object parameter)
        {
            return _canEnterExecute;
        }

        private void FilterBrands()
        {
            Brands.Clear();
            // Keeps names starting with the upper-cased text, keeps the first brand for each
            // repeated name, and stops after six; an empty text matches every name.
            _brandsList.Where(n => n.Name.StartsWith(BrandName.ToUpper()))
                       .GroupBy(b => b.Name)
                       .Select(i => i.FirstOrDefault())
                       .Take(6)
                       .ToList()
                       .ForEach(i => Brands.Add(i));
        }
    }
}
