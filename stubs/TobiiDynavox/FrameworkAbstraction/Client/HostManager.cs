// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using TobiiDynavox.FrameworkAbstraction.Client.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.Applet;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking.Configuration;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction.Config;

namespace TobiiDynavox.FrameworkAbstraction.Client
{
    /// <summary>
    /// Process-wide owner of the eye-tracking, settings and applet hosts. No eye tracker is
    /// attached here, so only the null engine can be started.
    /// </summary>
    public sealed class HostManager : IDisposable
    {
        private const string FallbackScreenName = @"\\.\DISPLAY1";

        private static HostManager _instance;

        private readonly string _applicationName;
        private readonly ILazyEngineHost _engines = new LazyEngineHost();

        private HostManager(string applicationName)
        {
            _applicationName = applicationName ?? string.Empty;
        }

        /// <summary>The instance made by <see cref="Create"/>, or null before it.</summary>
        public static HostManager Instance
        {
            get { return _instance; }
        }

        public static bool IsCreated
        {
            get { return _instance != null; }
        }

        public bool IsEyeTrackingHostInitialized { get; private set; }

        public bool IsSettingsHostInitialized { get; private set; }

        public bool IsAppletHostInitialized { get; private set; }

        public EyeTrackingHost EyeTrackingHost { get; private set; }

        public IHost SettingsHost { get; private set; }

        public AppletHost AppletHost { get; private set; }

        /// <summary>Creates the single instance; later calls keep the existing one.</summary>
        public static void Create(string applicationName)
        {
            if (_instance == null)
            {
                _instance = new HostManager(applicationName);
            }
        }

        /// <summary>
        /// Starts an eye-tracking host. Any engine other than the null engine needs a tracker,
        /// so it throws <see cref="EngineUnavailableException"/> and leaves the state unchanged.
        /// </summary>
        public void InitializeEyeTrackingHost(EngineType engine, WpfRegionInteractionConfig config)
        {
            if (engine != EngineType.NullEngine)
            {
                throw new EngineUnavailableException(string.Format("{0} engine is not available: no eye tracker is attached.", engine));
            }

            var configuration = new EyeTrackingConfiguration(GetPrimaryScreen());
            EyeTrackingHost = new EyeTrackingHost(EngineType.NullEngine, null, null, configuration);
            IsEyeTrackingHostInitialized = true;
        }

        /// <summary>
        /// Builds the factory through its (applicationName, clientPassword, engines) constructor
        /// and keeps the host it creates for the eye-tracking engine.
        /// </summary>
        public void InitializeSettingsHost<TFactory>() where TFactory : ISettingsHostFactory
        {
            TFactory factory;
            try
            {
                factory = (TFactory)Activator.CreateInstance(typeof(TFactory), _applicationName, string.Empty, _engines);
            }
            catch (TargetInvocationException exception) when (exception.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                throw;
            }

            SettingsHost = factory.CreateSettingsHost(EngineType.EyeTracking);
            IsSettingsHostInitialized = SettingsHost != null;
        }

        public void InitializeAppletHost()
        {
            AppletHost = new AppletHost(EngineType.NullEngine);
            IsAppletHostInitialized = true;
        }

        /// <summary>Releases the instance, so that <see cref="Create"/> can make a new one.</summary>
        public void Dispose()
        {
            if (ReferenceEquals(_instance, this))
            {
                _instance = null;
            }
        }

        private static TrackedScreen GetPrimaryScreen()
        {
            try
            {
                return ReadPrimaryScreen();
            }
            catch (Exception)
            {
                // Windows Forms is missing outside Windows.
                return new TrackedScreen(new Rectangle(0, 0, 1920, 1080), FallbackScreenName);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static TrackedScreen ReadPrimaryScreen()
        {
            var screen = System.Windows.Forms.Screen.PrimaryScreen;
            return new TrackedScreen(screen.Bounds, screen.DeviceName);
        }
    }
}
