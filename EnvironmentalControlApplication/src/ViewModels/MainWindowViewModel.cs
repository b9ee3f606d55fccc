/*
 * Builds the root conductor of the main window: the constructor gets the button pads and
 * navigation bar from the view-model factory, reads the eye-control pause state, and then
 * InitializeApp subscribes to messages, loads saved remotes and shows the remote-device page. Page
 * changes, dialog answers, minimize and update requests arrive from the event aggregator as Handle
 * calls. Closing either cancels and minimizes the window or, when QuitApplicationOnClosingEvent is
 * set, starts shutdown, saves the remotes and disposes the clients, host manager and subscription.
 * The remote-device and edit-mode view models are built once from one shared parameter set and
 * reused for every page change to them.
 */
#region using...

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Windows;
using System.Windows.Interop;
using Caliburn.Micro;
using EnvironmentalControlApplication.Exceptions;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Interop.RunningInstance;
using EnvironmentalControlApplication.Properties;
using EnvironmentalControlApplication.Utilities;
using EnvironmentalControlApplication.Utilities.EyeAssist;
using EnvironmentalControlApplication.Utilities.Interfaces;
using EnvironmentalControlApplication.ViewModels.Edit;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using EnvironmentalControlApplication.Views;
using Microsoft.HockeyApp;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.Applet.WindowsControl;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

#endregion

namespace EnvironmentalControlApplication.ViewModels
{
    public class MainWindowViewModel :
        Conductor<object>,
        IHandle<ChangePageMessage>,
        IHandle<DialogWindowAction>,
        IHandle<UpdateMainViewMessage>,
        IHandle<MinimizeMessage>,
        IDisposable
    {
        /// <summary>
        /// The three generic pads are kept as fields so the constructor can tag them with their
        /// PadName after creation.
        /// </summary>
        private readonly IButtonPad _generic1Pad;
        private readonly IButtonPad _generic2Pad;
        private readonly IButtonPad _generic3Pad;
        /// <summary>
        /// Every pad handed to the page view models, in a fixed order: left, middle and right pads
        /// first, then the play, generic and cable-box pads.
        /// </summary>
        private readonly List<IButtonPad> _buttonPads;
        private readonly INavigationBarViewModel _navigationBar;
        private readonly IRemoteSerializer _remoteSerializer;
        private readonly IErrorMessageWindowProvider _errorMessageWindowProvider;
        private readonly HostManager _hostManager;
        private readonly IHabeyIrClient _habeyIrClient;
        private readonly IWindowsControlApplication _windowsControlApplication;
        private readonly IApplicationInstanceLifetimeCoordinator _lifetimeCoordinator;
        private readonly ScreenProvider _screenProvider;
        /// <summary>
        /// Backs IsNotInPausedState and starts true, so without an initialized settings host the
        /// view reports the unpaused state.
        /// </summary>
        private bool _isNotPaused = true;
        /// <summary>
        /// Set only when the host manager has an initialized settings host; its IsPausedChanged
        /// event keeps the pause flag current.
        /// </summary>
        private EyeAssistSettingsHost _settingsHost;
        private RemoteDeviceViewModel _mainViewModel;
        private EditModeViewModel _editModeViewModel;
        /// <summary>
        /// Left, middle and right pads sit both in these fields and in _buttonPads, and are passed
        /// to the page view models separately from the list.
        /// </summary>
        private IButtonPad _leftPad;
        private IButtonPad _middlePad;
        private IButtonPad _rightPad;
        private bool _disposed;

        public MainWindowViewModel(
            IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager localizedResourceManager,
            IWindowManager windowManager,
            IRemoteControllerCollection remoteControllerCollection,
            IHabeyIrClient habeyIrClient,
            IRemoteSerializer remoteSerializer,
            IErrorMessageWindowProvider errorMessageWindowProvider,
            HostManager hostManager,
            IWindowsControlApplication windowsControlApplication,
            IApplicationInstanceLifetimeCoordinator lifetimeCoordinator)
        {
            _leftPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("numberPad");
            _middlePad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("directionPad");
            _rightPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("volumeChannelPad");
            // All three generic pads come from the same "genericPad" key, so they differ only by
            // the PadName assigned below.
            _generic1Pad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("genericPad");
            _generic2Pad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("genericPad");
            _generic3Pad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("genericPad");

            _navigationBar = ViewModelInstanceFactory.GetViewModel<INavigationBarViewModel>("navigationBar");

            _generic1Pad.Name = PadName.Generic1;
            _generic2Pad.Name = PadName.Generic2;
            _generic3Pad.Name = PadName.Generic3;

            _remoteSerializer = remoteSerializer;
            _errorMessageWindowProvider = errorMessageWindowProvider;
            _hostManager = hostManager;
            _windowsControlApplication = windowsControlApplication;
            _lifetimeCoordinator = lifetimeCoordinator;
            _habeyIrClient = habeyIrClient;
            _screenProvider = new ScreenProvider();

            // These four pads have no field of their own and are reachable later only through
            // _buttonPads.
            IButtonPad playPausePad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("playPausePad");
            IButtonPad playPauseStereoPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("playPauseStereoPad");
            IButtonPad cableBoxPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("cableBoxPad");
            IButtonPad cableBoxVolumePad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("cableBoxVolumePad");

            _buttonPads = new List<IButtonPad>
            {
                _leftPad,
                _middlePad,
                _rightPad,
                playPausePad,
                playPauseStereoPad,
                _generic1Pad,
                _generic2Pad,
                _generic3Pad,
                cableBoxPad,
                cableBoxVolumePad,
            };

            EventAggregatorWrapper = eventAggregatorWrapper;
            WindowManager = windowManager;
            LocalResourceManager = localizedResourceManager;
            RemoteControllerCollection = remoteControllerCollection;

            // The pause subscription needs both a host manager and an initialized settings host;
            // otherwise it is skipped and the pause flag keeps its default.
            if (_hostManager != null && _hostManager.IsSettingsHostInitialized)
            {
                _settingsHost = (EyeAssistSettingsHost)_hostManager.SettingsHost;
                _settingsHost.IsPausedChanged += IsPausedChanged;

                // Reads the current state once so the flag is right before any IsPausedChanged
                // event fires.
                IsNotInPausedState = !_settingsHost.IsPaused;
            }

            // Runs last because it builds the page view models from the pads, navigation bar and
            // services set above.
            InitializeApp();
        }

        public bool Disposed
        {
            get
            {
                return _disposed;
            }
        }

        /// <summary>
        /// Inverse of the settings host's IsPaused, raised through NotifyOfPropertyChange so bound
        /// controls update when the pause state changes.
        /// </summary>
        public bool IsNotInPausedState
        {
            get
            {
                return _isNotPaused;
            }

            set
            {
                _isNotPaused = value;
                NotifyOfPropertyChange(() => IsNotInPausedState);
            }
        }

        /// <summary>
        /// Read straight from the collection each time, so it always follows the collection's
        /// current remote.
        /// </summary>
        public IRemoteController CurrentRemote
        {
            get
            {
                return RemoteControllerCollection.Current;
            }
        }

        /// <summary>
        /// False by default, which makes a window close minimize instead of quit.
        /// </summary>
        public bool QuitApplicationOnClosingEvent { get; set; }
        private IEventAggregatorWrapper EventAggregatorWrapper { get; set; }

        private IRemoteControllerCollection RemoteControllerCollection { get; set; }

        private IWindowManager WindowManager { get; set; }

        private LocalizedResourceManager LocalResourceManager { get; set; }

        /// <summary>
        /// No and any value without a case are ignored; only Terminate closes this conductor
        /// through TryClose.
        /// </summary>
        public void Handle(DialogWindowAction dialogAction)
        {
            switch (dialogAction)
            {
                case DialogWindowAction.No:
                    break;
                case DialogWindowAction.Terminate:
                    TryClose();
                    break;
            }
        }

        /// <summary>
        /// Three outcomes: with the disk full the user is asked, Yes cancels the close and No lets
        /// it go on with no save; otherwise the window either quits or is only minimized.
        /// </summary>
        public async void OnClosing(CancelEventArgs e)
        {
            if (DiskFullChecker.IsDiskFull())
            {
                var dialogResult = _errorMessageWindowProvider.DisplayQuestion("DiskFull.Error.Header", "DiskFull.Exit.Question");

                if (dialogResult == MessageBoxResult.Yes)
                {
                    e.Cancel = true;
                }

                // Returning here skips both the shutdown path and the minimize path.
                return;
            }

            if (QuitApplicationOnClosingEvent)
            {
                // Shutdown is begun and telemetry flushed before the first await, so both run
                // while the closing event is still being handled; saving and Dispose run only
                // after the save task finishes.
                _lifetimeCoordinator.BeginShuttingDown();

                HockeyClient.Current.Flush();

                await _remoteSerializer.Save();

                Dispose();
            }
            else
            {
                // Cancel has to be set before this handler returns for the close to stop, and here
                // no await comes first.
                e.Cancel = true;
                Application.Current.MainWindow.WindowState = WindowState.Minimized;
            }
        }

        public void Handle(MinimizeMessage minimizeMessage)
        {
            Application.Current.MainWindow.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// GetAppWindow is called twice, and the window is activated only when the view resolves to
        /// a live window.
        /// </summary>
        public virtual void Handle(UpdateMainViewMessage message)
        {
            if (GetAppWindow() != null)
            {
                GetAppWindow().Activate();
            }
        }

        public void Handle(ChangePageMessage message)
        {
            // Remote-device and edit-mode pages reuse the instances built in InitializeApp, so
            // their state lasts across page changes.
            if (message.ViewModelType == typeof(RemoteDeviceViewModel))
            {
                ActivateItem(_mainViewModel);
                return;
            }

            if (message.ViewModelType == typeof(EditModeViewModel))
            {
                ActivateItem(_editModeViewModel);
                return;
            }

            // Any other page type is requested from the factory on each change.
            object viewModel = ViewModelInstanceFactory.GetViewModel(message.ViewModelType);

            ActivateItem(viewModel);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// When disposing, telemetry is flushed, the statistics singleton and host manager are
        /// disposed, the IR client is disposed, and the aggregator subscription is removed so no
        /// more messages arrive.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    HockeyClient.Current.Flush();
                    StatisticsSingleton.Instance.Dispose();

                    // The host manager may be null, so it is checked, just as in the constructor.
                    if (_hostManager != null)
                    {
                        _hostManager.Dispose();
                    }

                    _habeyIrClient.Dispose();
                    EventAggregatorWrapper.Unsubscribe(this);
                }
            }

            _disposed = true;
        }

        private void InitializeApp()
        {
            // Subscribing first lets the Handle methods receive messages sent while the pages are
            // being built below.
            EventAggregatorWrapper.Subscribe(this);

            // The app-data folder is created before anything is loaded, if it is missing.
            string appDataFolder = global::System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), AppSettings.VirtualRemoteAppDataFolder);
            if (!Directory.Exists(appDataFolder))
            {
                Directory.CreateDirectory(appDataFolder);
            }

            // Loading runs only when the data file exists; a first run starts with no saved
            // remotes.
            if (File.Exists(_remoteSerializer.DataFilePath))
            {
                try
                {
                    // A corrupted file or one from a newer software version only produces a
                    // warning, and startup goes on; other exceptions are not caught here.
                    _remoteSerializer.Load();
                }
                catch (CorruptedDataFileException)
                {
                    _errorMessageWindowProvider.DisplayWarning("Init.CorruptedDataFile.Header", "Init.CorruptedDataFile.Message");
                }
                catch (OldSoftwareVersionException)
                {
                    _errorMessageWindowProvider.DisplayWarning("Init.OldSoftwareVersion.Header", "Init.OldSoftwareVersion.Message");
                }
            }

            // One parameter object feeds both page view models, so they share the same pads,
            // collection, serializer and clients.
            var mainViewParams = new RemoteDeviceViewModelParams(EventAggregatorWrapper, LocalResourceManager, WindowManager, RemoteControllerCollection, _leftPad, _middlePad, _rightPad, _buttonPads, _navigationBar,
                _remoteSerializer, _errorMessageWindowProvider, _hostManager, _habeyIrClient);

            _mainViewModel = new RemoteDeviceViewModel(mainViewParams);
            _editModeViewModel = new EditModeViewModel(mainViewParams);

            DisplayName = "Virtual Remote";

            ActivateItem(_mainViewModel);
        }

        /// <summary>
        /// Maps the bound MainWindowView to its window through its handle; the result is null when
        /// there is no such view, no HwndSource, or the lookup throws ArgumentException.
        /// </summary>
        private Window GetAppWindow()
        {
            var view = GetView() as MainWindowView;

            var windowHandle = view == null ? IntPtr.Zero : new WindowInteropHelper(view).Handle;
            Window window = null;
            try
            {
                var sourceFromHandle = HwndSource.FromHwnd(windowHandle);

                if(sourceFromHandle != null)
                {
                    window = sourceFromHandle.RootVisual as Window;
                }
            }
            catch (ArgumentException)
            {
            }

            return window;
        }

        /// <summary>
        /// False when no windows-control application was supplied, as well as when it reports it is
        /// not installed.
        /// </summary>
        private bool IsGazeSelectionSoftwareAvailable()
        {
            return _windowsControlApplication != null && _windowsControlApplication.IsInstalled;
        }

        /// <summary>
        /// Handler for the settings host's IsPausedChanged event; it inverts the flag so bound
        /// controls are enabled only while not paused.
        /// </summary>
        private void IsPausedChanged(object sender, bool isPaused)
        {
            IsNotInPausedState = !isPaused;
        }
    }
}
