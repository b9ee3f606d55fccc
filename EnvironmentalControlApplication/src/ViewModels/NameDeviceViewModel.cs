using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Utilities.Interfaces;
using EnvironmentalControlApplication.ViewModels.Interfaces;

using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using Tobii.HgbIRLibrary;

namespace EnvironmentalControlApplication.ViewModels
{
    /// <summary>
    /// NameDeviceViewModel contains logic for adding name and saving remote in the remote collection
    /// </summary>
    public class NameDeviceViewModel : RemoteAppBaseViewModel, INameDeviceViewModel, IHandle<DeviceTypeMessage>
    {
        private readonly IEventAggregatorWrapper _eventAggregator;
        private IOnScreenKeyboard _onScreenKeyboard;
        private string _deviceName;
        private DeviceType _deviceType;

        /// <summary>
        /// Constructor of NameDeviceViewModel
        /// </summary>
        /// <param name="eventAggregatorWrapper">see <see cref="IEventAggregatorWrapper" />interface</param>
        /// <param name="resourceManager">
        /// <see cref="LocalizedResourceManager" />
        /// </param>
        /// <param name="hostManager">
        /// <see cref="HostManager" />
        /// </param>
        /// <param name="onScreenKeyboard">
        /// <see cref="IOnScreenKeyboard" />
        /// </param>
        public NameDeviceViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager resourceManager, HostManager hostManager, IOnScreenKeyboard onScreenKeyboard)
            : base(eventAggregatorWrapper, resourceManager, hostManager)
        {
            _eventAggregator = eventAggregatorWrapper;
            _onScreenKeyboard = onScreenKeyboard;
            NameDeviceCommand = new Command(NameDevice, p => { return true; });
            EnterCommand = new Command(Enter, p => { return true; });
        }


        #region Commands

        /// <summary>
        /// Command for Save button
        /// <see cref="ICommand" />
        /// </summary>
        public ICommand NameDeviceCommand { get; private set; }

        /// <summary>
        /// Command for enter key on keyboard
        /// <see cref="ICommand" />
        /// </summary>
        public ICommand EnterCommand { get; private set; }


        /// <summary>
        /// Method for entering the name of remote
        /// </summary>
        public string DeviceName
        {
            get
            {
                return _deviceName;
            }
            set
            {
                _deviceName = value;
            }
        }

        /// <summary>
        /// Method  that defines the logic for Enter key
        /// </summary>
        /// <param name="args">set to null</param>
        public void Enter(object args)
        {
            if (!string.IsNullOrWhiteSpace(DeviceName))
            {
                _onScreenKeyboard.CloseKeyboard();
                NameDevice(args);
            }
        }

        /// <summary>
        /// Defines the logic for adding name to remote
        /// Opens navigation bar
        /// Defines remote device type, signals, channel and name
        /// </summary>
        /// <param name="args">set to null</param>
        public void NameDevice(object args)
        {
            if (!string.IsNullOrWhiteSpace(DeviceName))
            {
                DeviceName = DeviceName.Trim();

                if (DeviceName.Length > 12)
                {
                    DeviceName = DeviceName.Substring(0, 12) + "...";
                }

                GoAndUpdateMainView();

                var nameDeviceMessage = new NameDeviceMessage(DeviceName, _deviceType, 0, false);
                _eventAggregator.PublishOnUIThread(nameDeviceMessage);
            }
        }

        /// <summary>
        /// Called when DeviceTypeMessage is handled by sender
        /// <see cref="DeviceTypeMessage"/> 
        /// <param name="message">new <see cref="DeviceTypeMessage"/></param>
        /// </summary>
        public void Handle(DeviceTypeMessage message)
        {
            _deviceType = message.DeviceType;
        }
        #endregion
    }
}
