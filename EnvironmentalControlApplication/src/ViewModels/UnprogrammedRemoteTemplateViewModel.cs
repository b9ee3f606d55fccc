/*
 * Offers templates for a new remote that does not come from the preprogrammed library. The TV,
 * audio, DVD and cable box commands each build a default device name from a translated type label
 * and a number. Each then publishes a switch to RemoteDeviceViewModel followed by a
 * NameDeviceMessage with that name and type. BlankTemplate instead opens the name-device page with
 * DeviceType.Unsupported, and Cancel returns to CreateNewRemoteViewModel.
 */
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Utilities.Interfaces;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using VirtualRemote.Models.Interfaces;
using Tobii.HgbIRLibrary;
using TobiiDynavox.SharedComponents.Localization;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;

namespace EnvironmentalControlApplication.ViewModels
{
    public class UnprogrammedRemoteTemplateViewModel : RemoteAppBaseViewModel
    {
        public System.Windows.Input.ICommand TvCommand { get; private set; }
        public System.Windows.Input.ICommand AudioCommand { get; private set; }
        public System.Windows.Input.ICommand DvdCommand { get; private set; }
        public System.Windows.Input.ICommand CableBoxCommand { get; private set; }
        public System.Windows.Input.ICommand BlankTemplateCommand { get; private set; }

        public UnprogrammedRemoteTemplateViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager resourceManager, 
            IWindowManager windowManager,
            HostManager hostManager,
            IRemoteControllerCollection remoteControllerCollection)
            : base(eventAggregatorWrapper, resourceManager, hostManager)
        {
            // The base constructor used here takes neither a window manager nor the remote
            // collection, so both are assigned here. NumberOfTypeInCollection reads the
            // collection.
            WindowManager = windowManager;
            RemoteControllerCollection = remoteControllerCollection;
            TvCommand = new Command(Tv, p => true);
            AudioCommand = new Command(Audio, p => true);
            DvdCommand = new Command(Dvd, p => true);
            CableBoxCommand = new Command(CableBox, p => true);
            BlankTemplateCommand = new Command(BlankTemplate, p => true);

        }

        public void Tv(object args)
        {
            // The name is the translation of "Tv", a space, then the number from
            // NumberOfTypeInCollection. For example, a count of 2 gives the translation followed
            // by " 3". The page change is published before the name message.
            var nameDeviceMessage = new NameDeviceMessage(LocalResourceManager.GetTranslation("Tv") + " " + NumberOfTypeInCollection(DeviceType.TV), DeviceType.TV, 0, false);
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(RemoteDeviceViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(nameDeviceMessage);
        }

        public void Audio(object args)
        {
            var nameDeviceMessage = new NameDeviceMessage(LocalResourceManager.GetTranslation("Audio") + " " + NumberOfTypeInCollection(DeviceType.Audio), DeviceType.Audio, 0, false);
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(RemoteDeviceViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(nameDeviceMessage);
        }
        public void Dvd(object args)
        {
             var nameDeviceMessage = new NameDeviceMessage(LocalResourceManager.GetTranslation("Dvd") + " " + NumberOfTypeInCollection(DeviceType.Dvd), DeviceType.Dvd, 0, false);
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(RemoteDeviceViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(nameDeviceMessage);
        }
        public void CableBox(object args)
        {
            // Same pattern as Tv, using the "CableBox" label and type.
            var nameDeviceMessage = new NameDeviceMessage(LocalResourceManager.GetTranslation("CableBox") + " " + NumberOfTypeInCollection(DeviceType.CableBox),DeviceType.CableBox, 0, false);
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(RemoteDeviceViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(nameDeviceMessage);
        }
        public void BlankTemplate(object args)
        {
            // No name is proposed here. The name-device page receives only the Unsupported device
            // type.
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(INameDeviceViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(new DeviceTypeMessage(DeviceType.Unsupported));
        }

        public override void Cancel(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(CreateNewRemoteViewModel)));
        }
        /// <summary>
        /// Returns the CountNotBrandedOfType result plus one, as text. For example, a count of 0
        /// gives "1".
        /// </summary>
        private string NumberOfTypeInCollection(DeviceType deviceType)
        {
            return (RemoteControllerCollection.CountNotBrandedOfType(deviceType) + 1).ToString();
        }
    }
}
