/*
 * Shows the information page: app, engine and infrared hardware versions, plus a toggle for data
 * collection. The consent state is not held here. It is read from and written to AppSettings, so
 * every view sees the same persisted value. Toggling updates the settings, the statistics
 * singleton and the metrics listener, and also raises property notifications and a
 * DataAcceptanceChangedMessage. The infrared version is loaded lazily and asynchronously on first
 * read, after a connection check on the IR client.
 */
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Utilities;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models.Interfaces;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;
using EnvironmentalControlApplication.Utilities.Interfaces;

namespace EnvironmentalControlApplication.ViewModels
{
    public class InformationViewModel : RemoteAppBaseViewModel
    {
        /// <summary>
        /// On/off labels are translated once in the constructor, so OnOffText only chooses between
        /// two cached strings.
        /// </summary>
        private readonly string _onTranslation;
        private readonly string _offTranslation;
        /// <summary>
        /// Null means not read yet. The first get of InfraredHardwareVersion starts a read when it
        /// sees null.
        /// </summary>
        private string _infraredHardwareVersion;
        private IHabeyIrClient _habeyIrClient;

        public InformationViewModel(IEventAggregatorWrapper eventAggregatorWrapper, LocalizedResourceManager resourceManager, IRemoteControllerCollection remoteControllerCollection,
                                    IWindowManager windowManager, HostManager hostManager, IHabeyIrClient habeyIrClient)
             : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            WindowManager = windowManager;
            _habeyIrClient = habeyIrClient;
            ToggleDataAcceptedCommand = new Command(ToggleDataAcceptedHandler, p => true);
            DataInformationPageCommand = new Command(DataInformationPage, p => true);
            TutorialCommand = new Command(Tutorial, p => true);

            _onTranslation = LocalResourceManager.GetTranslation("On");
            _offTranslation = LocalResourceManager.GetTranslation("Off");
        }

        public ICommand ToggleDataAcceptedCommand { get; private set; }
        public ICommand DataInformationPageCommand { get; private set; }
        public ICommand TutorialCommand { get; private set; }

        public bool IsDataAccepted
        {
            get { return AppSettings.DataCollectingAccepted; }
            private set { }
        }

        public string OnOffText
        {
            get
            {
                if (IsDataAccepted)
                {
                    return _onTranslation;
                }
                else
                {
                    return _offTranslation;
                }
            }
        }

        public string VirtualRemoteVersion
        {
            get { return GetAssemblyVersion(); }
        }

        /// <summary>
        /// The first read can return null while ReadInfraredVersion is still pending. The property
        /// setter then raises change notification so bindings pick up the result, and later reads
        /// return the cached value.
        /// </summary>
        public string InfraredHardwareVersion
        {
            get
            {
                LocalResourceManager.GetTranslation("Information.NotFound");
                if (_infraredHardwareVersion == null)
                {
                    ReadInfraredVersion();
                }
                return _infraredHardwareVersion;
            }

            private set
            {
                _infraredHardwareVersion = value;
                NotifyOfPropertyChange("InfraredHardwareVersion");
            }
        }

        public string EngineVersion
        {
            get
            {
                // The version is shown only when the host is initialized and reports a version. A
                // version equal to 0.0 counts as not found, so 0.0 shows the NotFound text while
                // 1.2 shows "1.2".
                if (HostManager.Instance.IsEyeTrackingHostInitialized && HostManager.Instance.EyeTrackingHost.Version != null)
                {
                    var zeroVersion = new Version(0, 0);

                    if (HostManager.Instance.EyeTrackingHost.Version.CompareTo(zeroVersion) == 0)
                    {
                        return LocalResourceManager.GetTranslation("Information.NotFound");
                    }

                    return HostManager.Instance.EyeTrackingHost.Version.ToString();
                }

                return LocalResourceManager.GetTranslation("Information.NotFound");
            }
        }

        /// <summary>
        /// The branch is chosen from the persisted setting. Accepting awaits metrics enablement;
        /// declining runs synchronously.
        /// </summary>
        public async void ToggleDataAcceptedHandler(object args)
        {
            if (!IsDataAccepted)
            {
                await AcceptData();
            }
            else
            {
                DeclineData();
            }
        }

        /// <summary>
        /// The order is: persist consent, enable statistics, notify bindings and other view models,
        /// then hand back the metrics-enable task for the caller to await.
        /// </summary>
        public Task AcceptData()
        {
            AppSettings.DataCollectingAccepted = true;
            AppSettings.Save();
            StatisticsSingleton.Instance.EnableStatisticsCollection();

            IsDataAccepted = true;
            NotifyOfPropertyChange("IsDataAccepted");
            NotifyOfPropertyChange("OnOffText");
            EventAggregatorWrapper.PublishOnUIThread(new DataAcceptanceChangedMessage());
            return AppInsightsStatisticsListener.EnableMetricsCollection();
        }

        /// <summary>
        /// Mirrors AcceptData, but metrics are disabled synchronously before the notifications go
        /// out.
        /// </summary>
        public void DeclineData()
        {
            AppSettings.DataCollectingAccepted = false;
            AppSettings.Save();
            StatisticsSingleton.Instance.DisableStatisticsCollection();
            AppInsightsStatisticsListener.DisableMetricsCollection();

            IsDataAccepted = false;
            NotifyOfPropertyChange("IsDataAccepted");
            NotifyOfPropertyChange("OnOffText");
            EventAggregatorWrapper.PublishOnUIThread(new DataAcceptanceChangedMessage());
        }

        public void DataInformationPage(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(MetricsInfoViewModel)));
        }

        /// <summary>
        /// Goes to the main remote page and refreshes it before the tutorial start is published.
        /// </summary>
        public void Tutorial(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(RemoteDeviceViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(new UpdateMainViewMessage());
            EventAggregatorWrapper.PublishOnUIThread(new StartTutorialMessage());
        }

        /// <summary>
        /// Reads the file version from the executing assembly's file on disk and returns an empty
        /// string if there is no location.
        /// </summary>
        private string GetAssemblyVersion()
        {
            var executingAssembly = Assembly.GetExecutingAssembly();
            if (executingAssembly.Location != null)
            {
                return FileVersionInfo.GetVersionInfo(executingAssembly.Location).FileVersion;
            }

            return string.Empty;
        }

        /// <summary>
        /// When the connection check fails, NotFound is stored rather than a saved version, so a
        /// stale version is not shown for absent hardware. A blank saved version also becomes
        /// NotFound.
        /// </summary>
        private async void ReadInfraredVersion()
        {
            string infraredUnavailable = LocalResourceManager.GetTranslation("Information.NotFound");
            if (!(await _habeyIrClient.CheckConnection(false)))
            {
                InfraredHardwareVersion = infraredUnavailable;
                return;
            }

            var version = AppSettings.InfraredHardwareVersion;
            InfraredHardwareVersion = !string.IsNullOrWhiteSpace(version) ? version : infraredUnavailable;
        }
    }
}
