using System;
using System.Windows.Input;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Utilities;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels
{
    /// <summary>
    /// NavigationBarViewModel inherits NavigationBarBaseViewModel and implements INavigationBarViewModel
    /// It contains logic for buttons on navigation bar
    /// </summary>
    public class NavigationBarViewModel : NavigationBarBaseViewModel, INavigationBarViewModel
    {
        private bool _playPulsingAnimation;

        /// <summary>
        /// Constructor of NavigationBarViewModel
        /// Creates new Commands for AddDevice, InfoSettings, EditMode and MinimizeApplication
        /// </summary>
        /// <param name="eventAggregatorWrapper">see <see cref="IEventAggregatorWrapper" />interface</param>
        /// <param name="resourceManager">
        /// <see cref="LocalizedResourceManager" />
        /// </param>
        /// <param name="remoteControllerCollection">
        /// <see cref="IRemoteControllerCollection" />
        /// </param>
        /// <param name="windowManager">
        /// <see cref="IWindowManager" />
        /// </param>
        /// <param name="hostManager">
        /// <see cref="HostManager" />
        /// </param>
        public NavigationBarViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager resourceManager,
            IRemoteControllerCollection remoteControllerCollection, IWindowManager windowManager,
            HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, windowManager, hostManager)
        {
            AddDeviceCommand = new Command(AddDevice, parameter => { return true; });
            InfoSettingsCommand = new Command(InfoSettings, p => { return true; });
            EditModeCommand = new Command(EditMode, parameter => { return true; });
            MinimizeApplicationCommand = new Command(MinimizeApplication, parameter => { return true; });
        }

        #region Commands

        /// <summary>
        /// Command for AddDevice button
        /// <see cref="ICommand" />
        /// </summary>
        public ICommand AddDeviceCommand { get; set; }

        /// <summary>
        /// Command for InfoSettings button
        /// <see cref="ICommand" />
        /// </summary>
        public ICommand InfoSettingsCommand { get; set; }

        /// <summary>
        /// Command for MinimizeApplication button
        /// <see cref="ICommand" />
        /// </summary>
        public ICommand MinimizeApplicationCommand { get; set; }

        /// <summary>
        /// Command for EditMode button
        /// <see cref="ICommand" />
        /// </summary>
        public ICommand EditModeCommand { get; set; }

        /// <summary>
        /// Method for pulsing animation on edit button
        /// </summary>
        public bool PlayPulsingAnimation
        {
            get
            {
                return _playPulsingAnimation;
            }
            set
            {
                _playPulsingAnimation = value;
                NotifyOfPropertyChange("PlayPulsingAnimation");
            }
        }

        /// <summary>
        /// Called when EditMode button is pressed
        /// If there is at least one remote remote collection then there is option to enter edit mode
        /// <see cref="EditMessage"/>
        /// <param name="args">set to null</param>
        ///</summary>
        public void EditMode(Object args)
        {
            if (RemoteControllerCollection.Count > 0)
            {
                EventAggregatorWrapper.PublishOnUIThread(new EditMessage());
            }
        }

        /// <summary>
        /// Called when MinimizeApplication button is pressed
        /// <see cref="MinimizeMessage"/>
        /// <param name="args">set to null</param>
        ///</summary>
        public void MinimizeApplication(Object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new MinimizeMessage());
        }

        /// <summary>
        /// Called when AddDevice button is pressed
        /// Method defines logic for navigation to CreateNewRemoteViewModel 
        /// <see cref="ChangePageMessage"/>
        /// <param name="args">set to null</param>
        ///</summary>
        public void AddDevice(Object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(CreateNewRemoteViewModel)));
        }


        /// <summary>
        /// Called when InfoSettings button is pressed
        /// Method defines logic for navigation to Information setting
        /// <see cref="ChangePageMessage"/>
        /// <param name="args">set to null</param>
        ///</summary>
        public void InfoSettings(Object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(InformationViewModel)));
        }

        #endregion
    }
}
