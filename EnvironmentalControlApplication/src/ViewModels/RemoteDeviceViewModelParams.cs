/*
 * Bundles thirteen collaborators into one object so they travel as a single value. The constructor
 * stores each argument in a get-only auto-property, so the set of references is fixed once the
 * instance is built. Nothing is checked: a null argument is stored as null and only fails when a
 * consumer dereferences it. The objects themselves are not copied, so the caller and every holder
 * of this instance share the same collection, pads, list and services.
 */
using System.Collections.Generic;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Utilities.Interfaces;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels
{
    /// <summary>
    /// Used for creation of RemoteDeviceViewModel properties
    /// </summary>
    public class RemoteDeviceViewModelParams
    {
        /// <summary>
        /// Constructor of RemoteDeviceViewModelParams which defines parameters for RemoteDeviceViewModel properties
        /// </summary>
        public RemoteDeviceViewModelParams(IEventAggregatorWrapper eventAggregatorWrapper,
                                           LocalizedResourceManager resourceManager,
                                           IWindowManager windowManager,
                                           IRemoteControllerCollection remoteControllerCollection,
                                           IButtonPad leftPad,
                                           IButtonPad middlePad,
                                           IButtonPad rightPad,
                                           List<IButtonPad> buttonPads,
                                           INavigationBarViewModel navigationBar,
                                           IRemoteSerializer remoteSerializer,
                                           IErrorMessageWindowProvider errorMessageWindowProvider,
                                           HostManager hostManager,
                                           IHabeyIrClient habeyIrClient)
        {
            // Each parameter maps one to one to the property of the same name. Get-only
            // auto-properties can only be assigned in a constructor, so adding a dependency needs
            // a new parameter, a new property and a new assignment here.
            EventAggregatorWrapper = eventAggregatorWrapper;
            ResourceManager = resourceManager;
            WindowManager = windowManager;
            // The remote collection is stored by reference, so later changes to it made elsewhere
            // are visible through this property.
            RemoteControllerCollection = remoteControllerCollection;
            // The left, middle and right pads are stored separately from ButtonPads, and nothing
            // here requires them to also appear in that list.
            LeftPad = leftPad;
            MiddlePad = middlePad;
            RightPad = rightPad;
            // Only the list reference is stored. The property cannot be reassigned, but adding or
            // removing pads through the caller's list still changes what ButtonPads returns.
            ButtonPads = buttonPads;
            NavigationBar = navigationBar;
            RemoteSerializer = remoteSerializer;
            ErrorMessageWindowProvider = errorMessageWindowProvider;
            HostManager = hostManager;
            // This is the last of the thirteen assignments; any parameter left unassigned would
            // leave its property at null.
            HabeyIrClient = habeyIrClient;
        }


        /// <summary>
        /// <see cref="IEventAggregatorWrapper"/>
        /// </summary>
        public IEventAggregatorWrapper EventAggregatorWrapper { get; }


        /// <summary>
        /// <see cref="LocalizedResourceManager"/>
        /// </summary>
        public LocalizedResourceManager ResourceManager { get; }


        /// <summary>
        /// <see cref="IWindowManager"/>
        /// </summary>
        public IWindowManager WindowManager { get; }


        /// <summary>
        /// <see cref="IRemoteControllerCollection"/>
        /// </summary>
        public IRemoteControllerCollection RemoteControllerCollection { get; }


        /// <summary>
        /// left pad
        /// </summary>
        public IButtonPad LeftPad { get; }


        /// <summary>
        /// middle pad
        /// </summary>
        public IButtonPad MiddlePad { get; }


        /// <summary>
        /// right pad
        /// </summary>
        public IButtonPad RightPad { get; }


        /// <summary>
        /// list of button pads
        /// </summary>
        public List<IButtonPad> ButtonPads { get; }


        /// <summary>
        /// navigation bar
        /// </summary>
        public INavigationBarViewModel NavigationBar { get; }


        /// <summary>
        /// <see cref="IRemoteSerializer"/>
        /// </summary>
        public IRemoteSerializer RemoteSerializer { get; }


        /// <summary>
        /// <see cref="IErrorMessageWindowProvider"/>
        /// </summary>
        public IErrorMessageWindowProvider ErrorMessageWindowProvider { get; }


        /// <summary>
        /// <see cref="HostManager"/>
        /// </summary>
        public HostManager HostManager { get; }


        /// <summary>
        /// <see cref="IHabeyIrClient"/>
        /// </summary>
        public IHabeyIrClient HabeyIrClient { get; }
    }
}
