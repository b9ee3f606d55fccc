/*
 * Base view model that the app's screens derive from to share navigation, dialogs, saving and
 * input filtering. The constructors chain together to store their services, and each one
 * subscribes the instance to the event aggregator; Dispose undoes that subscription. Dialogs and
 * child screens are reached through GetOrCreateViewModel, which records each requested type in
 * ViewModels and takes the instance from ViewModelInstanceFactory. ExitHandler and CancelHandler
 * first reset the gaze bar's keyboard flag and then either go to the main page or close.
 * ClickHandler decides from its argument and the eye tracker engine whether a click runs, and
 * PublishButtonClicked turns a button press into a statistics message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Caliburn.Micro;
using EnvironmentalControlApplication.Exceptions;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Interfaces;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Interop.StatisticsMessages;
using EnvironmentalControlApplication.Utilities;
using EnvironmentalControlApplication.Utilities.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels
{
    /// <summary>
    /// Conductor&lt;object&gt; lets the instance hold one active child item, and IDisposable
    /// releases the event subscription made at construction.
    /// </summary>
    public class RemoteAppBaseViewModel : Conductor<object>, IDisposable
    {
        protected readonly IEventAggregatorWrapper EventAggregatorWrapper;
        protected readonly LocalizedResourceManager LocalResourceManager;

        private bool _disposed;

        /// <summary>
        /// Chains to the four-argument constructor, which chains to the three-argument one, so the
        /// subscription and commands exist before WindowManager is assigned.
        /// </summary>
        public RemoteAppBaseViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager localizedResourceManager, IWindowManager windowManager,
            IRemoteControllerCollection remoteControllerCollection,
            HostManager hostManager) : this(eventAggregatorWrapper,
                localizedResourceManager, remoteControllerCollection, hostManager)
        {
            WindowManager = windowManager;
        }

        /// <summary>
        /// Chains to the three-argument constructor, then adds the remote collection that
        /// CurrentRemote reads from.
        /// </summary>
        public RemoteAppBaseViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager localizedResourceManager, IRemoteControllerCollection remoteControllerCollection,
            HostManager hostManager) : this(eventAggregatorWrapper, localizedResourceManager, hostManager)
        {
            RemoteControllerCollection = remoteControllerCollection;
        }

        /// <summary>
        /// View models (these are conductable) which are instanciated when a viewmodel is activated.
        /// </summary>
        protected readonly List<System.Type> ViewModels = new List<Type>();

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteAppBaseViewModel"/> class.
        /// </summary>
        public RemoteAppBaseViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager localizedResourceManager, HostManager hostManager)
        {
            EventAggregatorWrapper = eventAggregatorWrapper;
            LocalResourceManager = localizedResourceManager;
            HostManager = hostManager;

            // Registers this instance for published messages; Dispose(true) is the only place it
            // is removed.
            EventAggregatorWrapper.Subscribe(this);

            // Both commands can always execute; only this constructor and the ones chained to it
            // assign them, and the parameter-object constructor leaves them unset.
            ExitCommand = new Command(ExitHandler, p => true);
            CancelCommand = new Command(CancelHandler, p => true);
        }

        public RemoteAppBaseViewModel(RemoteDeviceViewModelParams remoteParams)
        {
            EventAggregatorWrapper = remoteParams.EventAggregatorWrapper;
            LocalResourceManager = remoteParams.ResourceManager;
            WindowManager = remoteParams.WindowManager;
            RemoteControllerCollection = remoteParams.RemoteControllerCollection;
            HostManager = remoteParams.HostManager;

            EventAggregatorWrapper.Subscribe(this);
        }

        /// <summary>
        /// Static, so the edit-mode flag is shared by every view model instance.
        /// </summary>
        public static bool IsInEditMode { get; protected set; }

        public ICommand ExitCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public IRemoteControllerCollection RemoteControllerCollection { get; set; }

        public IWindowManager WindowManager { get; set; }

        /// <summary>
        /// Gets the current <see cref="IRemoteController"/>
        /// </summary>
        public IRemoteController CurrentRemote
        {
            get { return RemoteControllerCollection.Current; }
        }

        /// <summary>
        /// Gets a value indicating whether is disposed or not
        /// </summary>
        public bool Disposed
        {
            get { return _disposed; }
        }

        protected bool IsEyeTrackerAvailable
        {
            // False when there is no HostManager or no eye tracker runs (the NullEngine fallback).
            get { return HostManager != null && HostManager.EyeTrackingHost.EngineType != EngineType.NullEngine; }
        }

        protected bool IsEyeXEyetrackingFramework
        {
            get
            {
                // Reads HostManager without a null check; ClickHandler evaluates it only after
                // IsEyeTrackerAvailable has returned true, through short-circuit evaluation.
                return HostManager.EyeTrackingHost.EngineType ==
                       TobiiDynavox.FrameworkAbstraction.Client.Proxies.EngineType.Eyex;
            }
        }

        protected HostManager HostManager { get; set; }

        public List<Type> GetViewModels()
        {
            // Returns the live list rather than a copy, so callers see types that
            // GetOrCreateViewModel adds later.
            return ViewModels;
        }

        public void ExitHandler(object args)
        {
            GetOrCreateViewModel<GazeBarStateProvider>().ResetWasKeyboardShown();
            GoAndUpdateMainView();
        }

        public virtual void GoAndUpdateMainView()
        {
            // Publishes two messages in order: switch to RemoteDeviceViewModel, then refresh the
            // main view. Going to the main view from an edit page ends edit mode.
            IsInEditMode = false;
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(RemoteDeviceViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(new UpdateMainViewMessage());
        }

        public void CancelHandler(object args)
        {
            GetOrCreateViewModel<GazeBarStateProvider>().ResetWasKeyboardShown();
            // Cancel is virtual, so subclasses can replace the base behaviour of closing the
            // screen.
            Cancel(args);
        }

        public virtual void Cancel(object args)
        {
            // Asks the parent conductor or window to close this screen, with a null dialog result.
            TryClose(null);
        }

        /// <summary>
        /// Disposes the viewmodel
        /// </summary>
        public void Dispose()
        {
            // Finalization is suppressed because Dispose(true) has already done the cleanup.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets instance of selected type and shows the dialog
        /// </summary>
        /// <typeparam name="T">Viewmodel's type</typeparam>
        public void ShowWindow<T>()
        {
            // Getting the view model also records its type in ViewModels before the dialog opens.
            ViewModelsHelper.ShowDialog(GetOrCreateViewModel<T>(), WindowManager);
        }

        /// <summary>
        /// Shows window and publishes a message to listeners.
        /// </summary>
        /// <typeparam name="T">Viewmodel's type</typeparam>
        /// <param name="message">An object.</param>
        public void ShowWindow<T>(IRemoteMessage message)
        {
            var viewModel = GetOrCreateViewModel<T>();
            // The message is published after the instance is obtained and before the dialog opens,
            // so an instance that subscribes when it is constructed can receive it.
            EventAggregatorWrapper.PublishOnUIThread(message);
            ViewModelsHelper.ShowDialog(viewModel, WindowManager);
        }

        /// <summary>
        /// Changes the active view
        /// </summary>
        /// <typeparam name="T">View model's type</typeparam>
        public void ActivateViewModel<T>() where T : RemoteAppBaseViewModel
        {
            var viewModel = GetOrCreateViewModel<T>();
            // ActivateItem makes this view model the conductor's single active item, replacing the
            // previous one.
            ActivateItem(viewModel);
        }

        /// <summary>
        /// Saves the application state.
        /// </summary>
        /// <returns></returns>
        public async Task SaveApplicationState()
        {
            // Services are resolved from the IoC container on every call rather than stored on the
            // instance.
            var remoteSerializer = IoC.Get<IRemoteSerializer>();
            var errorMessageWindowProvider = IoC.Get<IErrorMessageWindowProvider>();
            var crashLogger = IoC.Get<ICrashLogger>();
            try
            {
                await remoteSerializer.Save();
            }
            catch (DiskFullException ex)
            {
                // Shows a warning by resource key and then logs the exception, so the user is told
                // first.
                errorMessageWindowProvider.DisplayWarning("DiskFull.Error.Header",
                    "DiskFull.Runtime.Instructions");
                crashLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Implementation of <see cref="IDisposable"/>, handles object disposal
        /// </summary>
        /// <param name="disposing">Defines whether we are disposing or not</param>
        protected virtual void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls unsubscribe only once; _disposed becomes true
            // even when disposing is false.
            if (!_disposed)
            {
                if (disposing)
                {
                    EventAggregatorWrapper.Unsubscribe(this);
                }
            }

            _disposed = true;
        }

        /// <summary>
        /// Handles press events and decides if session is eyetracked or not
        /// If session is eye-tracked, click events are prevented
        /// </summary>
        /// <param name="args">Arguments to verify if we have eye-tracking or not</param>
        /// <param name="clickMethod">Method containing action to run on successful click.</param>
        protected void ClickHandler(object args, System.Action clickMethod)
        {
            // Traced cases: a non-null args when an EyeX engine is available is ignored; a null
            // args with no tracker is ignored; every other combination runs clickMethod, for
            // example a non-null args when a non-EyeX engine is available.
            if (args != null && IsEyeTrackerAvailable && IsEyeXEyetrackingFramework)
            {
                return; // do not allow mouse clicks if we are in eye tracking mode
            }

            if (args == null && !IsEyeTrackerAvailable)
            {
                return; // or vice versa
            }

            clickMethod.Invoke();
        }

        /// <summary>
        /// Publishes the button clicked message. Needs button, padname and padposition.
        /// </summary>
        /// <param name="message">Message containing button information</param>
        protected void PublishButtonClicked(ButtonClickedMessage message)
        {
            // Collects the button, remote and pad details into the fields of the ButtonClicked
            // statistics message.
            var buttonId = message.RemoteButton.ButtonId.Id;
            var buttonIndex = message.RemoteButton.ButtonIndex;
            var buttonType = message.RemoteButton.ButtonType.ToString();
            // A type text that is null, empty or whitespace is reported as "GENERIC".
            var remoteDeviceType = string.IsNullOrWhiteSpace(CurrentRemote.TypeText)
                ? "GENERIC"
                : CurrentRemote.TypeText;
            var isBrandSet = !string.IsNullOrEmpty(CurrentRemote.Brand);
            // A preprogrammed remote always reports its Brand, even when it is empty; otherwise a
            // non-empty Brand is used, and anything else becomes "OTHER". For example, a
            // non-preprogrammed remote with Brand "" reports "OTHER".
            var brand = CurrentRemote.IsPreprogrammed || isBrandSet
                ? CurrentRemote.Brand
                : "OTHER";
            var modelIndex = CurrentRemote.ModelIndex;
            var padName = message.PadName.ToString();
            var padPosition = message.PadPosition.ToString();

            var msg = new ButtonClicked(buttonId, buttonIndex, buttonType, remoteDeviceType, brand, modelIndex,
                padName, padPosition);

            EventAggregatorWrapper.PublishOnUIThread(msg);
        }

        protected bool WasEyeTrackerRunning()
        {
            // The checks run in this order so that EyeTracker is tested for null before IsTracking
            // is read; all four conditions must hold.
            return HostManager != null && HostManager.EyeTrackingHost.EyeTracker != null &&
                   HostManager.IsEyeTrackingHostInitialized &&
                   HostManager.EyeTrackingHost.EyeTracker.IsTracking;
        }

        /// <summary>
        /// Works like a sigleton, prevents creating new instance of viewmodel
        /// if it already exists
        /// </summary>
        /// <typeparam name="T">Viewmodel type</typeparam>
        /// <returns>Instance of the viewmodel</returns>
        protected T GetOrCreateViewModel<T>()
        {
            // Each type is added once, so ViewModels never holds duplicates, while the instance
            // comes from the factory on every call.
            if (ViewModels.Contains(typeof (T)) == false)
            {
                ViewModels.Add(typeof (T)); // fake conductability
            }

            return ViewModelInstanceFactory.GetViewModel<T>();
        }

        protected Geometry GetIcon(string name)
        {
            if (Application.Current == null)
            {
                // Constructing App makes WPF set Application.Current, so the resource lookup below
                // has an application to read from.
                new App();
            }

            if (Application.Current != null)
            {
                // A missing key yields null, which the cast passes through; a resource that is not
                // a Geometry makes the cast throw.
                return (Geometry)Application.Current.Resources[name];
            }

            // Reached only when Application.Current is still null after the attempt above.
            return null;
        }
    }
}
