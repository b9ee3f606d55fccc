/*
 * Builds the program's services for tests. Module-wide setup runs once: it points the
 * application-data folder at a new temporary folder, copies every Trace line into a static queue,
 * and creates the host with the NullEngine. Each Program instance has its own SimpleContainer, so
 * singletons such as the remote collection are fresh per instance. Statics such as AppSettings,
 * Trace, HostManager.Instance and the environment variables are shared by all tests, which is why
 * the assembly turns off parallel test runs.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Utilities;
using EnvironmentalControlApplication.Utilities.Interfaces;
using EnvironmentalControlApplication.ViewModels;
using EnvironmentalControlApplication.ViewModels.Controls;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using Tobii.HabeyIR;
using Tobii.HgbIRLibrary;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction.Config;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models;
using VirtualRemote.Models.Interfaces;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EnvironmentalControlApplication.Tests
{
    /// <summary>
    /// The program's services joined as RemoteAppBootstrapper.Configure joins them, minus what
    /// creates WPF objects; the application-data folder is a fresh temporary one.
    /// </summary>
    public sealed class Program
    {
        /// <summary>
        /// Receives every line written through System.Diagnostics.Trace, Log's lines included; only
        /// MainView in JoiningTests empties it.
        /// </summary>
        public static readonly ConcurrentQueue<string> Trace = new ConcurrentQueue<string>();

        /// <summary>
        /// A module initializer runs once, before other code in the test assembly runs, so the
        /// folder and listener exist before any test builds a Program.
        /// </summary>
        [ModuleInitializer]
        internal static void Start()
        {
            // The "N" format gives 32 hex digits without hyphens, so each test run gets a new,
            // empty folder.
            var appData = Path.Combine(Path.GetTempPath(), "ecatests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(appData);
            // On Unix, .NET resolves the ApplicationData folder from XDG_CONFIG_HOME, falling back
            // to HOME, so both point into the temporary folder and the data and settings files
            // land there.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            Environment.SetEnvironmentVariable("HOME", appData);
            System.Diagnostics.Trace.Listeners.Add(new QueueListener());
            HostManager.Create("tests");
            // The host is created once; every Program registers this same instance.
            HostManager.Instance.InitializeEyeTrackingHost(EngineType.NullEngine, new WpfRegionInteractionConfig());
        }

        public Program()
        {
            Container = new SimpleContainer();
            // Singletons live per container, so two Programs have separate collections and
            // serializers but share files on disk.
            Container.Singleton<IEventAggregator, EventAggregator>();
            Container.Singleton<IEventAggregatorWrapper, EventAggregatorWrapper>();
            Container.Singleton<IRemoteControllerCollection, RemoteControllerCollection>();
            Container.PerRequest<EnvironmentalControlApplication.Utilities.Interfaces.ITimer, TimerWrapper>();
            Container.Singleton<IDataFileSaver, DataFileSaver>();
            Container.Singleton<IDataFileLoader, DataFileLoader>();
            Container.Singleton<IRemoteSerializer, RemoteSerializer>();
            Container.Singleton<GazeBarStateProvider, GazeBarStateProvider>();
            var resourceManager = new LocalizedResourceManager();
            // Translations are looked up in the program's own assembly, which lets the brand-page
            // test get real text instead of the key.
            resourceManager.SetSourceAssembly(typeof(RemoteSerializer).Assembly);
            Container.Instance(HostManager.Instance);
            Container.Instance(resourceManager);
            Container.Singleton<ICommPort, CommPort>();
            Container.Singleton<IPredefinedSignalsFactory, PredefinedSignalsFactory>();
            Container.Singleton<IHabeyIrHandler, HabeyIrHandler>();
            Container.Singleton<IHabeyIrClient, HabeyIrClient>();
            Container.PerRequest<LoadingSpinnerViewModel, LoadingSpinnerViewModel>();
            Container.Singleton<IDeviceBrandViewModel, DeviceBrandViewModel>();
            // Per request, so MainView can take three separate pads.
            Container.PerRequest<GenericPadViewModel, GenericPadViewModel>();
            Container.PerRequest<INavigationBarViewModel, NavigationBarViewModel>();
            // The static IoC delegates point at the newest Program's container, so code that
            // resolves through IoC uses the Program built last.
            IoC.GetInstance = Container.GetInstance;
            IoC.GetAllInstances = Container.GetAllInstances;
            IoC.BuildUp = Container.BuildUp;
        }

        public SimpleContainer Container { get; }

        public T Get<T>()
        {
            return Container.GetInstance<T>();
        }

        /// <summary>Waits for the stand-in driver to trace a line that starts with the text.</summary>
        public static string WaitForTrace(string start)
        {
            // Up to 100 tries 50 ms apart, about 5 seconds. Every queued line is searched, so a
            // line from earlier in the run also matches.
            for (var i = 0; i < 100; i++)
            {
                var line = Trace.FirstOrDefault(l => l.StartsWith(start));
                if (line != null)
                {
                    return line;
                }
                Thread.Sleep(50);
            }
            return null;
        }

        private sealed class QueueListener : TraceListener
        {
            /// <summary>
            /// Write without a newline is dropped; only whole lines from WriteLine reach the queue.
            /// </summary>
            public override void Write(string message)
            {
            }

            public override void WriteLine(string message)
            {
                Trace.Enqueue(message);
            }
        }
    }
}
