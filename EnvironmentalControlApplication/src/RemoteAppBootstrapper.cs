/*
 * Starts the Virtual Remote WPF application with Caliburn.Micro: it allows one running instance,
 * sets up logging, crash reporting, localized resources and the eye-tracking host, and registers
 * services and view models in two containers. The constructor must finish its setup before
 * Initialize triggers Configure, because Configure registers the host manager, resource manager
 * and Windows Control applet held in fields. OnStartup shows the main window and then ends the
 * lifetime coordinator's initializing phase. After that, each change of the main window state
 * shuts down or relaunches the Windows Control applet and hides or reshows the on-screen keyboard,
 * using flags kept in the shared GazeBarStateProvider.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Tobii.HabeyIR;
using Tobii.HabeyIR.Commands;
using Tobii.HabeyIR.SerialPortWrapper;
using Tobii.HabeyIR.Utilities;
using Tobii.HgbIRLibrary;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.Applet;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.Applet.WindowsControl;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction.Config;
using TobiiDynavox.SharedComponents;
using TobiiDynavox.SharedComponents.FontSize;
using TobiiDynavox.SharedComponents.Localization;
using TobiiDynavox.SharedComponents.Logging;
using VirtualRemote.Models;
using VirtualRemote.Models.Interfaces;
using Environment = System.Environment;
using EnvironmentalControlApplication.Exceptions;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Interop.RunningInstance;
using EnvironmentalControlApplication.Utilities;
using EnvironmentalControlApplication.Utilities.EyeAssist;
using EnvironmentalControlApplication.Utilities.Interfaces;
using EnvironmentalControlApplication.ViewModels;
using EnvironmentalControlApplication.ViewModels.Controls;
using EnvironmentalControlApplication.ViewModels.Edit;
using EnvironmentalControlApplication.ViewModels.Edit.Interfaces;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using EnvironmentalControlApplication.ViewModels.Tutorial;

namespace EnvironmentalControlApplication
{
    /// <summary>
    /// Also subscribes to the event aggregator, so a DataAcceptanceChangedMessage published at run
    /// time reaches Handle below.
    /// </summary>
    public class RemoteAppBootstrapper : BootstrapperBase, IHandle<DataAcceptanceChangedMessage>
    {
        /// <summary>
        /// Process exit codes passed to Environment.Exit for the three fatal start-up and run-time
        /// failures handled here; a secondary instance exits with 0 instead.
        /// </summary>
        private const int ErrorDiskFull = -10;
        private const int ErrorUnhandledException = -11;
        private const int ErrorUnableToBeginInit = -12;

        /// <summary>
        /// Decides whether this process is the primary instance and tracks its lifetime state from
        /// initializing through ending.
        /// </summary>
        private readonly ApplicationInstanceLifetimeCoordinator _lifetimeCoordinator;
        private readonly RunningInstanceDelegate _runningInstanceDelegate;
        /// <summary>
        /// Holds services and infrastructure; _viewContainer is created from it in Configure and
        /// holds the view models.
        /// </summary>
        private readonly SimpleContainer _container = new SimpleContainer();
        private SimpleContainer _viewContainer;
        
        private LocalizedResourceManager _resourceManager;
        private HostManager _hostManager;
        private ScreenProvider _screenProvider;
        private IWindowsControlApplication _windowsControlApplication;
        private IOnScreenKeyboard _onScreenKeyboard;
        /// <summary>
        /// Set when CurrentOnActivated has already hooked the main window's StateChanged, so
        /// OnStartup does not hook it a second time.
        /// </summary>
        private bool _wasMainWindowEventSet;

        /// <summary>
        /// Passing true makes Caliburn.Micro use the running WPF Application object.
        /// </summary>
        public RemoteAppBootstrapper()
            : base(true)
        {
            // Logging is configured first so every later step, including early exits, can log.
            Log.Configure("Virtual Remote");
            Log.ErrorReportingService.Level = LogLevel.InfoDetail;

            // The delegate lets the coordinator bring this App to front or close it through the UI
            // dispatcher.
            _runningInstanceDelegate = new RunningInstanceDelegate((App)Application.Current);
            _lifetimeCoordinator = new ApplicationInstanceLifetimeCoordinator(_runningInstanceDelegate);
            _container.Instance<IApplicationInstanceLifetimeCoordinator>(_lifetimeCoordinator);

            // If initializing cannot begin, the process ends at once with code -12 and nothing
            // below runs.
            if (!_lifetimeCoordinator.BeginInitializing())
            {
                Environment.Exit(ErrorUnableToBeginInit);
            }

            // A second launch asks the already running instance to come to front, closes its own
            // lifetime state and exits with code 0 before any UI or hardware is touched.
            if (_lifetimeCoordinator.State == ApplicationLifetimeState.SecondaryInstance)
            {
                _lifetimeCoordinator.BringRunningInstanceToFront();
                _lifetimeCoordinator.EndSecondaryInstance();
                Environment.Exit(0);
            }

            // Runs before the unhandled-exception hook so crash reporting is in place when the
            // first failure can be reported.
            InitializeCrashLogger();

            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.Current.Exit += CurrentOnExit;
            // Activated is a one-shot hook used to reach the main window once it exists; see
            // CurrentOnActivated.
            Application.Current.Activated += CurrentOnActivated;

            // Must run before InitializeEyeTrackingEngine, whose failure path logs a translated
            // message through _resourceManager.
            InitializeResourceManager();
            InitializeEyeTrackingEngine();
            // Caliburn.Micro calls Configure from here, so the fields set above are already filled
            // when Configure registers them.
            Initialize();
        }

        protected override void Configure()
        {
            // Singleton gives one shared instance for the container; PerRequest gives a new
            // instance on each resolve.
            _container.Singleton<IWindowManager, VirtualRemoteWindowManager>();
            _container.Singleton<IEventAggregator, EventAggregator>();
            _container.Singleton<IEventAggregatorWrapper, EventAggregatorWrapper>();
            // Subscribing here is what routes DataAcceptanceChangedMessage to Handle.
            _container.GetInstance<IEventAggregator>().Subscribe(this);

            // Lifetime handled by DI container
            _container.Singleton<IRemoteController, RemoteController>();
            _container.Singleton<IRemoteControllerCollection, RemoteControllerCollection>();
            _container.Singleton<IOnScreenKeyboard, OnScreenKeyboard>();
            _container.PerRequest<ITimer, TimerWrapper>();
            _container.PerRequest<IProcessProxy, ProcessProxy>();

            _container.Singleton<IWindowService, PopupWindowsService>();
            _container.Singleton<IDataFileSaver, DataFileSaver>();
            _container.Singleton<IDataFileLoader, DataFileLoader>();
            _container.Singleton<IRemoteSerializer, RemoteSerializer>();
            _container.Singleton<GazeBarStateProvider, GazeBarStateProvider>();

            // These three objects were built in the constructor and are registered as ready
            // instances; _windowsControlApplication stays null when the applet host did not
            // initialize.
            _container.Instance(_hostManager);
            _container.Instance(_resourceManager);
            _container.Instance(_windowsControlApplication);

            _container.PerRequest<IErrorMessageWindowProvider, ErrorMessageWindowProvider>();
            _container.Singleton<ICommPort, CommPort>();

            // IR Transmitter
            _container.Singleton<IPredefinedSignalsFactory, PredefinedSignalsFactory>();
            _container.Singleton<ICommandFactory, CommandFactory>();
            _container.Singleton<ISerialPortWrapper, SerialPortWrapper>();
            _container.Singleton<IHabeyIrHandler, HabeyIrHandler>();
            _container.Singleton<IHabeyIrClient, HabeyIrClient>();
            _container.Singleton<IBase64Converter, Base64Converter>();

            // Registrations added after this line go only into _viewContainer, not into
            // _container.
            _viewContainer = _container.CreateChildContainer();

            // Lifetime handled by DI container
            _viewContainer.PerRequest<INameDeviceViewModel, NameDeviceViewModel>();
            _viewContainer.Singleton<IEmptyButtonNameViewModel, EmptyButtonNameViewModel>();
            _viewContainer.PerRequest<IToastMessageViewModel, ToastMessageViewModel>();
            _viewContainer.Singleton<IDeviceBrandViewModel, DeviceBrandViewModel>();

            // Button pads are keyed: resolving IButtonPad with "numberPad" yields a new
            // NumberPadViewModel, "genericPad" a new GenericPadViewModel, and so on.
            _viewContainer.RegisterPerRequest(typeof(IButtonPad), "numberPad", typeof(NumberPadViewModel));
            _viewContainer.RegisterPerRequest(typeof(IButtonPad), "directionPad", typeof(DirectionPadViewModel));
            _viewContainer.RegisterPerRequest(typeof(IButtonPad), "volumeChannelPad", typeof(VolumeChannelPadViewModel));
            _viewContainer.RegisterPerRequest(typeof(IButtonPad), "cableBoxPad", typeof(CableBoxPadViewModel));
            _viewContainer.RegisterPerRequest(typeof(IButtonPad), "cableBoxVolumePad", typeof(CableBoxVolumePadViewModel));
            _viewContainer.RegisterPerRequest(typeof(IButtonPad), "playPausePad", typeof(PlayPausePadViewModel));
            _viewContainer.RegisterPerRequest(typeof(IButtonPad), "playPauseStereoPad", typeof(PlayPauseStereoPadViewModel));
            _viewContainer.RegisterPerRequest(typeof(IButtonPad), "genericPad", typeof(GenericPadViewModel));
            _viewContainer.RegisterPerRequest(typeof(INavigationBarViewModel), "navigationBar", typeof(NavigationBarViewModel));
            _viewContainer.RegisterPerRequest(typeof(IEditNavigationBarViewModel), "editNavBar", typeof(EditNavigationBarViewModel));

            _viewContainer.PerRequest<CreateNewRemoteViewModel, CreateNewRemoteViewModel>();
            _viewContainer.PerRequest<PreprogrammedRemoteTypeViewModel, PreprogrammedRemoteTypeViewModel>();
            _viewContainer.PerRequest<UnprogrammedRemoteTemplateViewModel, UnprogrammedRemoteTemplateViewModel>();
            _viewContainer.Singleton<PreprogrammedRemotesViewModel, PreprogrammedRemotesViewModel>();
            _viewContainer.Singleton<PreprogrammedRemotesHelpViewModel, PreprogrammedRemotesHelpViewModel>();

            _viewContainer.Singleton<FoundRemotesViewModel, FoundRemotesViewModel>();
            _viewContainer.Singleton<IProgramButtonViewModel, ProgramButtonViewModel>();
            _viewContainer.Singleton<IBlankRemoteViewModel, BlankRemoteViewModel>();
            _viewContainer.Singleton<IUnprogrammedButtonPopUpViewModel, UnprogrammedButtonPopUpViewModel>();

            _viewContainer.PerRequest<RenameButtonViewModel, RenameButtonViewModel>();
            _viewContainer.PerRequest<LeftPadEditViewModel, LeftPadEditViewModel>();
            _viewContainer.PerRequest<MiddlePadEditViewModel, MiddlePadEditViewModel>();
            _viewContainer.PerRequest<RightPadEditViewModel, RightPadEditViewModel>();
            _viewContainer.PerRequest<VolumeChannelPadEditViewModel, VolumeChannelPadEditViewModel>();
            _viewContainer.PerRequest<EditRemoteViewModel, EditRemoteViewModel>();
            _viewContainer.PerRequest<RemoveDevicePopUpViewModel, RemoveDevicePopUpViewModel>();
            _viewContainer.PerRequest<RenameDeviceTypeViewModel, RenameDeviceTypeViewModel>();
            _viewContainer.PerRequest<IconLibraryViewModel, IconLibraryViewModel>();
            _viewContainer.PerRequest<IrTransmitterMessageViewModel, IrTransmitterMessageViewModel>();
            _viewContainer.PerRequest<InformationViewModel, InformationViewModel>();
            _viewContainer.PerRequest<MetricsMessageViewModel, MetricsMessageViewModel>();
            _viewContainer.PerRequest<MetricsInfoViewModel, MetricsInfoViewModel>();
            _viewContainer.PerRequest<EyeTrackingMessageViewModel, EyeTrackingMessageViewModel>();
            _viewContainer.PerRequest<SignalLengthViewModel, SignalLengthViewModel>();

            _viewContainer.PerRequest<IBrandSearchViewModel, BrandSearchViewModel>();
            _viewContainer.PerRequest<IUnknownBrandViewModel, UnknownBrandViewModel>();
            _viewContainer.Singleton<IDeviceTestSuccessViewModel, DeviceTestSuccessViewModel>();

            _viewContainer.Singleton<YourDevicesTutorialViewModel, YourDevicesTutorialViewModel>();
            _viewContainer.Singleton<YourButtonsTutorialViewModel, YourButtonsTutorialViewModel>();
            _viewContainer.Singleton<EmptyButtonsTutorialViewModel, EmptyButtonsTutorialViewModel>();
            _viewContainer.Singleton<EditModeTutorialViewModel, EditModeTutorialViewModel>();
            _viewContainer.Singleton<MinimizeTutorialViewModel, MinimizeTutorialViewModel>();
            _viewContainer.Singleton<AddDeviceTutorialViewModel, AddDeviceTutorialViewModel>();
            _viewContainer.Singleton<TutorialIntroductionViewModel, TutorialIntroductionViewModel>();
            _viewContainer.Singleton<TutorialMainWindowViewModel, TutorialMainWindowViewModel>();

            _viewContainer.PerRequest<LoadingSpinnerViewModel, LoadingSpinnerViewModel>();
            _viewContainer.PerRequest<RemoteAppBaseViewModel>();
            _viewContainer.PerRequest<MainWindowViewModel>();
        }

        /// <summary>
        /// Looks in _container first and falls back to _viewContainer when the first lookup returns
        /// null; a service found in neither raises InvalidOperationException rather than returning
        /// null.
        /// </summary>
        protected override object GetInstance(Type service, string key)
        {
            object instance = _container.GetInstance(service, key);

            if (instance == null)
            {
                instance = _viewContainer.GetInstance(service, key);
            }

            if (instance != null)
            {
                return instance;
            }

            throw new InvalidOperationException("Could not locate any instances.");
        }

        /// <summary>
        /// Only _container is enumerated, so registrations made only on _viewContainer, such as the
        /// keyed button pads, are not part of the result.
        /// </summary>
        protected override IEnumerable<object> GetAllInstances(Type service)
        {
            return _container.GetAllInstances(service);
        }

        /// <summary>
        /// Both containers inject into the same object, so properties satisfiable from either
        /// container are filled.
        /// </summary>
        protected override void BuildUp(object instance)
        {
            _container.BuildUp(instance);
            _viewContainer.BuildUp(instance);
        }

        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            // Builds the resource manager again and reapplies its resources to
            // Application.Current.Resources before the window is created.
            InitializeResourceManager();

            try
            {
                _screenProvider = new ScreenProvider();
                // The window stays resizable only in tablet mode; otherwise ResizeMode is set to
                // NoResize.
                var resizeMode = ResizeMode.CanResize;

                if (TabletPCSupport.IsTabletMode == false)
                {
                    resizeMode = ResizeMode.NoResize;
                }

                var windowSettings = _screenProvider.GetWindowSettings();

                InitializeFontSizeProvider();

                // The settings dictionary is handed to DisplayRootViewFor, which applies each
                // entry to the created window, so ResizeMode is set along with the screen-based
                // settings.
                windowSettings.Add("ResizeMode", resizeMode);

                // Statistics collection starts only when the user has accepted data collection;
                // the returned task from the App Insights call is not awaited here.
                if (AppSettings.DataCollectingAccepted)
                {
                    InitializeAppInsightsStatistics();
                    InitializeTobiiStatistics();
                }

                DisplayRootViewFor<MainWindowViewModel>(windowSettings);
                // The coordinator leaves the initializing phase only after the main window has
                // been shown.
                _lifetimeCoordinator.EndInitializing();

                // When Activated fired during DisplayRootViewFor and already hooked StateChanged,
                // this block is skipped; otherwise the Activated hook is removed and StateChanged
                // is hooked here so it is attached once, and the current state is applied
                // immediately.
                if (!_wasMainWindowEventSet)
                {
                    Application.Current.Activated -= CurrentOnActivated;
                    Application.Current.MainWindow.StateChanged += MainWindowOnStateChanged;
                    SetWindowsControlState();
                }
            }
            catch (DiskFullException exception)
            {
                // Backslashes and double quotes are stripped from the translated text before it is
                // shown in the message box.
                var errorHeader = _resourceManager.GetTranslation("DiskFull.Error.Header").Replace("\\", string.Empty).Replace("\"", string.Empty);
                var errorMessage = _resourceManager.GetTranslation("DiskFull.Error.Instructions").Replace("\\", string.Empty).Replace("\"", string.Empty);

                MessageBox.Show(errorMessage, errorHeader, MessageBoxButton.OK, MessageBoxImage.Error);
                Log.Error(errorMessage, exception);
                // The process ends with code -10 after the user dismisses the message box.
                Environment.Exit(ErrorDiskFull);
            }
        }

        /// <summary>
        /// Accepting or declining data collection at run time switches crash reporting at once.
        /// </summary>
        public void Handle(DataAcceptanceChangedMessage message)
        {
            // The existing ICrashLogger registration is removed first so InitializeCrashLogger
            // registers the choice that matches the new acceptance setting in its place.
            _container.UnregisterHandler(typeof(ICrashLogger), null);
            InitializeCrashLogger();
        }

        /// <summary>
        /// With data collection accepted the real crash logger is registered and pending crashes
        /// are sent; otherwise DummyCrashLogger is registered.
        /// </summary>
        private void InitializeCrashLogger()
        {
            if (AppSettings.DataCollectingAccepted)
            {
                HockeyAppSingleton.InitializeIfNecessary();
                InitializeCrashReporting();
            }
            else
            {
                _container.Singleton<ICrashLogger, DummyCrashLogger>();
            }
        }

        /// <summary>
        /// The container's CrashLogger singleton is separate from the instance created here, which
        /// is used only to send stored crashes; InitializeCrashLogger does not await the returned
        /// task.
        /// </summary>
        private Task InitializeCrashReporting()
        {
            _container.Singleton<ICrashLogger, CrashLogger>();
            var crashLogger = new CrashLogger();
            return crashLogger.SendCrashesAsync();
        }

        private Task InitializeAppInsightsStatistics()
        {
            return AppInsightsStatisticsListener.EnableMetricsCollection();
        }

        private void InitializeTobiiStatistics()
        {
            StatisticsSingleton.Instance.EnableStatisticsCollection();
        }

        private void InitializeFontSizeProvider()
        {
            // Font sizes are tied to the screen chosen by the ScreenProvider, so this must run
            // after _screenProvider is assigned in OnStartup.
            ResolutionBasedFontSizeProvider.Instance.ScreenName = _screenProvider.ScreenName;
        }

        /// <summary>
        /// The display language comes from DisplayLanguageProvider unless the first command-line
        /// argument names one of its AvailableCultures.
        /// </summary>
        private void InitializeResourceManager()
        {
            var displayLanguageProvider = new DisplayLanguageProvider();
            var displayLanguage = displayLanguageProvider.GetDisplayLanguage();
            // GetCommandLineArgs()[0] is the program path, so index 1 is the first user argument;
            // for example an argument "de-DE" is used only if "de-DE" is in AvailableCultures, and
            // any other argument is ignored.
            if (Environment.GetCommandLineArgs().Length > 1)
            {
                var commandLineArgument = Environment.GetCommandLineArgs()[1];
                if (displayLanguageProvider.AvailableCultures.Contains(commandLineArgument))
                {
                    displayLanguage = commandLineArgument;
                }
            }

            _resourceManager = new LocalizedResourceManager();
            _resourceManager.SetSourceAssembly(Assembly.GetExecutingAssembly());
            _resourceManager.ApplyResources(CultureInfo.GetCultureInfo(displayLanguage), Application.Current.Resources);
        }

        /// <summary>
        /// Creates the HostManager singleton named after the app domain and tries to start the
        /// eye-tracking, settings and applet hosts.
        /// </summary>
        private void InitializeEyeTrackingEngine()
        {
            HostManager.Create(AppDomain.CurrentDomain.FriendlyName);
            _hostManager = HostManager.Instance;

            try
            {
                _hostManager.InitializeEyeTrackingHost(EngineType.TetServer, new WpfRegionInteractionConfig());
                _hostManager.InitializeSettingsHost<SettingsHostFactory>();
                _hostManager.InitializeAppletHost();

                // The Windows Control applet is fetched only when the applet host initialized;
                // otherwise _windowsControlApplication stays null and SetWindowsControlState does
                // nothing.
                if (_hostManager.IsAppletHostInitialized)
                {
                    _windowsControlApplication = (IWindowsControlApplication)_hostManager.AppletHost.GetApplet(AppletType.WindowsControl);
                }
            }
            catch (Exception exception)
            {
                // Instantiate EyeTrackingHost using NullEngine if failing
                _hostManager.InitializeEyeTrackingHost(EngineType.NullEngine, new WpfRegionInteractionConfig());
                // Any failure in the block above, including one after the TetServer host was
                // created, ends in this fallback and a warning instead of stopping start-up.
                Log.Warn(_resourceManager.GetTranslation("EyeTracking.Unavailable.Instructions"), exception);
            }
        }

        /// <summary>
        /// Shows a generic translated error, logs the exception object when it is an Exception and
        /// exits with code -11.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var errorHeader = _resourceManager.GetTranslation("Generic.Error.Header").Replace("\\", string.Empty).Replace("\"", string.Empty);
            var errorMessage = _resourceManager.GetTranslation("Generic.Error.Instructions").Replace("\\", string.Empty).Replace("\"", string.Empty);

            // IR sending is stopped before the blocking message box so the transmitter does not
            // keep emitting while the dialog waits.
            _container.GetInstance<IHabeyIrClient>().StopSending();

            MessageBox.Show(errorMessage, errorHeader, MessageBoxButton.OK, MessageBoxImage.Error);

            Log.Error(errorMessage, e.ExceptionObject as Exception);
            Environment.Exit(ErrorUnhandledException);
        }

        private void MainWindowOnStateChanged(object sender, EventArgs eventArgs)
        {
            SetWindowsControlState();
        }

        /// <summary>
        /// Returns at once when no Windows Control applet is available. Any exception in the state
        /// switch is logged and not rethrown, and a Maximized state matches neither branch and
        /// changes nothing.
        /// </summary>
        private void SetWindowsControlState()
        {
            if (_windowsControlApplication == null)
            {
                return;
            }

            try
            {
                // On restore to Normal, whether Windows Control was running is recorded in
                // WasGazeBarShown before it is shut down; the keyboard is shown again if it was
                // open when the window was last minimized.
                if (Application.Current.MainWindow.WindowState == WindowState.Normal)
                {
                    // The keyboard reference is taken only in this branch, so a minimize before
                    // the window was ever Normal sees null and records WasKeyboardShown as false.
                    _onScreenKeyboard = _container.GetInstance<IOnScreenKeyboard>();

                    var gazeBarState = IoC.Get<GazeBarStateProvider>();

                    if (_windowsControlApplication.IsRunning)
                    {
                        gazeBarState.WasGazeBarShown = true;
                    }
                    else
                    {
                        gazeBarState.WasGazeBarShown = false;
                    }

                    _windowsControlApplication.Shutdown();

                    if (_onScreenKeyboard != null && gazeBarState.WasKeyboardShown)
                    {
                        _onScreenKeyboard.ShowKeyboard();
                    }
                }
                else if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
                {
                    var gazeBarState = IoC.Get<GazeBarStateProvider>();

                    gazeBarState.WasKeyboardShown = _onScreenKeyboard != null && _onScreenKeyboard.IsShown;

                    if (_onScreenKeyboard != null && _onScreenKeyboard.IsShown)
                    {
                        _onScreenKeyboard.CloseKeyboard();
                    }

                    if (gazeBarState.WasGazeBarShown && gazeBarState.WerePopupsShown)
                    {
                        _windowsControlApplication.Launch();
                    }
                }
            }
            catch (Exception exc)
            {
                Log.Error("Could not show or hide Windows Control.", exc);
            }
        }

        /// <summary>
        /// The lifetime coordinator is moved to its ended state unless it is already there; a
        /// failed state transition is ignored so application exit is not interrupted.
        /// </summary>
        private void CurrentOnExit(object sender, ExitEventArgs e)
        {
            try
            {
                if (_lifetimeCoordinator.State != ApplicationLifetimeState.Ended)
                {
                    _lifetimeCoordinator.EndShuttingDown();
                }
            }
            catch (LifetimeStateTransitionException)
            {
            }
        }

        /// <summary>
        /// The handler removes itself first so it runs on the first activation only.
        /// </summary>
        private void CurrentOnActivated(object sender, EventArgs eventArgs)
        {
            Application.Current.Activated -= CurrentOnActivated;

            // If MainWindow is still null, the flag stays false and OnStartup hooks StateChanged
            // instead.
            if (Application.Current.MainWindow != null)
            {
                Application.Current.MainWindow.StateChanged += MainWindowOnStateChanged;
                _wasMainWindowEventSet = true;
            }

            SetWindowsControlState();
        }

        /// <summary>
        /// Adapts the App to IRunningInstance; both calls go through the App's Dispatcher.Invoke,
        /// which runs the action on the UI thread and blocks the caller until it finishes.
        /// </summary>
        private class RunningInstanceDelegate : IRunningInstance
        {
            public RunningInstanceDelegate(App app)
            {
                App = app;
            }

            public App App { get; }

            public void BringToFront()
            {
                App.Dispatcher.Invoke(App.BringToFront);
            }

            public void CloseApp()
            {
                App.Dispatcher.Invoke(App.CloseApp);
            }
        }
    }
}
