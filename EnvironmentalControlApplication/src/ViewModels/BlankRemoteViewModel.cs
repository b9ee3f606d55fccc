/*
 * Closes itself and hands a device-naming request on once a brand has been reported. Either brand
 * message, known or unknown, builds and caches a NameDeviceMessage from the brand's name and
 * device type. NameDevice closes this view model and then publishes the cached message on the UI
 * thread. A brand message must arrive before NameDevice runs, or the field is still null when
 * published.
 */
using System.Windows.Input;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using Tobii.HgbIRLibrary;

namespace EnvironmentalControlApplication.ViewModels
{
    public class BlankRemoteViewModel : RemoteAppBaseViewModel, IBlankRemoteViewModel, IHandle<DeviceBrandMessage>, IHandle<UnknownBrandMessage>
    {
        /// <summary>
        /// Replaced whole by each brand message, so the last brand received is the one published.
        /// </summary>
        private NameDeviceMessage _nameDeviceMessage;

        public BlankRemoteViewModel(IEventAggregatorWrapper eventAggregator, LocalizedResourceManager resourceManager, IWindowManager windowManager, HostManager hostManager)
            : base(eventAggregator, resourceManager, hostManager)
        {
            WindowManager = windowManager;
            // The predicate always returns true, so the command can always run.
            NameDeviceCommand = new Command(NameDevice, p => true);
        }

        public ICommand NameDeviceCommand { get; private set; }

        public void NameDevice(object args)
        {
            // The view model closes first, then the message is published for whatever handles
            // naming.
            TryClose();
            EventAggregatorWrapper.PublishOnUIThread(_nameDeviceMessage);
        }

        public void Handle(DeviceBrandMessage message)
        {
            PrepareNameDeviceMessage(message.Brand.Name, message.Brand.DeviceType);
        }

        public void Handle(UnknownBrandMessage message)
        {
            PrepareNameDeviceMessage(message.Brand.Name, message.Brand.DeviceType);
        }

        private void PrepareNameDeviceMessage(string name, DeviceType type)
        {
            // A new message is built each time rather than updated, so an earlier brand leaves
            // nothing behind.
            _nameDeviceMessage = new NameDeviceMessage(name, type, 0, true);
        }
    }
}
