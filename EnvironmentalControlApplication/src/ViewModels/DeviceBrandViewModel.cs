/*
 * Asks which brand the device is and turns the chosen name into a brand record from the
 * predefined-signals factory. The device type is not passed in; it arrives through a
 * DeviceTypeMessage that Handle receives. That type sets the question text and limits which brands
 * can match. Picking a brand opens the preprogrammed remotes page and publishes the brand. "Other"
 * opens brand search and forwards the current device type to it, and Cancel goes back to
 * device-type selection.
 */
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using Tobii.HgbIRLibrary;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;

namespace EnvironmentalControlApplication.ViewModels
{
    public class DeviceBrandViewModel : RemoteAppBaseViewModel, IDeviceBrandViewModel, IHandle<DeviceTypeMessage>
    {
        /// <summary>
        /// Holds the enum default until the first DeviceTypeMessage arrives. That default falls to
        /// the default case of WhatBrandQuestionText unless it equals TV, Dvd or Audio.
        /// </summary>
        private DeviceType _deviceType;
        private readonly IPredefinedSignalsFactory _predefinedSignalsFactory;

        public DeviceBrandViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
                                    LocalizedResourceManager resourceManager,
                                    IWindowManager windowManager,
                                    IPredefinedSignalsFactory predefinedSignalsFactory,
                                    HostManager hostManager
                                    ) : base(eventAggregatorWrapper, resourceManager, hostManager)
        {
            WindowManager = windowManager;
            _predefinedSignalsFactory = predefinedSignalsFactory;

            ButtonActivatedCommand = new Command(ButtonActivated, p => true);
            OtherCommand = new Command(Other, p => true);
        }

        public ICommand ButtonActivatedCommand { get; private set; }
        public ICommand OtherCommand { get; private set; }

        /// <summary>
        /// Picks a per-type translation key. A TV type gives "DeviceBrand.TV.Instructions", and any
        /// other type outside the three cases gives the default key.
        /// </summary>
        public string WhatBrandQuestionText
        {
            get
            {
                switch (_deviceType)
                {
                    case DeviceType.TV:
                        return LocalResourceManager.GetTranslation("DeviceBrand.TV.Instructions");
                    case DeviceType.Dvd:
                        return LocalResourceManager.GetTranslation("DeviceBrand.DVD.Instructions");
                    case DeviceType.Audio:
                        return LocalResourceManager.GetTranslation("DeviceBrand.Audio.Instructions");

                    default:
                        return LocalResourceManager.GetTranslation("DeviceBrand.Default.Instructions");
                }
            }
        }

        /// <summary>
        /// The command parameter is expected to be the brand name. A non-string argument becomes
        /// null, which matches no brand.
        /// </summary>
        public void ButtonActivated(object args)
        {
            ButtonClicked(args as string);
        }

        /// <summary>
        /// Brand lookup needs both the name and the current device type, so the same name under
        /// another type is not taken. First throws InvalidOperationException when nothing matches,
        /// and then none of the three messages is published.
        /// </summary>
        public void ButtonClicked(string name)
        {
            var deviceBrandMessage = new DeviceBrandMessage(_predefinedSignalsFactory.GetAllBrands().First(b => b.Name == name && b.DeviceType == _deviceType));

            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(PreprogrammedRemotesViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(deviceBrandMessage);
            EventAggregatorWrapper.PublishOnUIThread(new NavigateBackMessage(typeof(IDeviceBrandViewModel)));
        }

        /// <summary>
        /// The device type is republished after the page change so the search page can learn which
        /// type it is searching for.
        /// </summary>
        public void Other(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(IBrandSearchViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(new DeviceTypeMessage(_deviceType));
        }

        /// <summary>
        /// Raises change notification because the question text comes from _deviceType and is not
        /// stored.
        /// </summary>
        public void Handle(DeviceTypeMessage message)
        {
            _deviceType = message.DeviceType;
            NotifyOfPropertyChange(() => WhatBrandQuestionText);
        }

        /// <summary>
        /// Cancel leads back to the device-type page rather than closing the dialog.
        /// </summary>
        public override void Cancel(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(PreprogrammedRemoteTypeViewModel)));
        }
    }
}
