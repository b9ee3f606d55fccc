/*
 * Lets the user choose the device type for finding a preprogrammed remote. The TV, audio and DVD
 * commands each publish two messages on the UI thread. The first is a page change to the
 * brand-selection view model, and the second is a DeviceTypeMessage carrying the chosen type,
 * always in that order. Cancel returns to the create-new-remote page instead.
 */
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Utilities.Interfaces;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using TobiiDynavox.SharedComponents.Localization;
using Tobii.HgbIRLibrary;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;

namespace EnvironmentalControlApplication.ViewModels
{
    public class PreprogrammedRemoteTypeViewModel : RemoteAppBaseViewModel
    {
        public System.Windows.Input.ICommand TvCommand { get; private set; }
        public System.Windows.Input.ICommand AudioCommand { get; private set; }
        public System.Windows.Input.ICommand DvdCommand { get; private set; }

        public PreprogrammedRemoteTypeViewModel(IEventAggregatorWrapper eventAggregatorWrapper, 
            LocalizedResourceManager resourceManager, 
            IWindowManager windowManager,
            HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, hostManager)
        {
            // The base constructor used here takes no window manager, so it is assigned here.
            WindowManager = windowManager;
            // The commands can always execute. The command parameter reaches the handlers as args
            // and is not read.
            TvCommand = new Command(Tv, p => true);
            AudioCommand = new Command(Audio, p => true);
            DvdCommand = new Command(Dvd, p => true);
         

        }

        public void Tv(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(IDeviceBrandViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(new DeviceTypeMessage(DeviceType.TV));
        }

        public void Audio(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(IDeviceBrandViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(new DeviceTypeMessage(DeviceType.Audio));
        }
        public void Dvd(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(IDeviceBrandViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(new DeviceTypeMessage(DeviceType.Dvd));
        }
       
        /// <summary>
        /// Overrides the base Cancel and leaves the preprogrammed flow for
        /// CreateNewRemoteViewModel.
        /// </summary>
        public override void Cancel(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(CreateNewRemoteViewModel)));
        }
    }
}
