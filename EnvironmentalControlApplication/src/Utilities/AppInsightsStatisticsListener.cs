/*
 * Forwards statistics messages from the Caliburn.Micro event aggregator to HockeyApp as named
 * events with string properties. A lazily created singleton subscribes to the aggregator when
 * collection is enabled and unsubscribes when it is disabled. A static flag makes repeated enable
 * or disable calls no-ops. HockeyApp setup runs only on the first enable, so later re-enables just
 * resubscribe.
 */
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop.StatisticsMessages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EnvironmentalControlApplication.Utilities
{
    public class AppInsightsStatisticsListener : 
        IHandle<DeviceAdded>,
        IHandle<ButtonClicked>, IHandle<ButtonReprogrammed>
    {
        private static AppInsightsStatisticsListener _instance;
        private static IEventAggregator _eventAggregator;
        private static bool _isInitialized = false;
        private static bool _isWorkaroundInitialized = false;

        private AppInsightsStatisticsListener()
        {
            // The aggregator comes from Caliburn.Micro's IoC container, so the container must be
            // configured before Instance is first read. It is stored in a static field that the
            // static enable and disable methods share.
            _eventAggregator = IoC.Get<IEventAggregator>();
        }

        public static AppInsightsStatisticsListener Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AppInsightsStatisticsListener();
                }
                return _instance;
            }
        }

        public static Task EnableMetricsCollection()
        {
            if (_isInitialized)
            {
                return Task.FromResult(0);
            }

            // Reading Instance runs the private constructor on first use, which fills
            // _eventAggregator before the next line subscribes with it.
            _instance = Instance;
            _eventAggregator.Subscribe(Instance);

            _isInitialized = true;

            // Disable never resets this flag, so the initialization task is returned only on the
            // first enable; every later enable returns an already completed task.
            if (!_isWorkaroundInitialized)
            {
                _isWorkaroundInitialized = true;
                HockeyAppSingleton.InitializeIfNecessary();
                return Microsoft.HockeyApp.HockeyAppWorkaroundInitializer.InitializeAsync();
            }
            else
            {
                return Task.FromResult(0);
            }
        }

        public static void DisableMetricsCollection()
        {
            // Disabling before any enable returns here, so _eventAggregator is never used before
            // Instance has set it.
            if (!_isInitialized)
            {
                return;
            }
            _eventAggregator.Unsubscribe(Instance);
            _isInitialized = false;
        }

        public void Handle(DeviceAdded message)
        {
            // Numeric fields are turned into strings because the property dictionary holds only
            // string values.
            Microsoft.HockeyApp.HockeyClient.Current.TrackEvent("device.typeinfo", new Dictionary<string, string>()
            {
                {"device.type", message.DeviceType},
                {"device.brand", message.DeviceBrand},
                {"device.model.index", message.ModelIndex.ToString()},
                {"nr.of.tries", message.NrOfTries.ToString()},
                { "nr.in.library", message.NrInLibrary.ToString() }
             });
        }

        public void Handle(ButtonClicked message)
        {
            Microsoft.HockeyApp.HockeyClient.Current.TrackEvent("button.clicked", new Dictionary<string, string>()
            {
                {"button.id", message.ButtonId},
                {"button.index", message.ButtonIndex.ToString()},
                {"button.type", message.ButtonType},
                {"device.type", message.DeviceType},
                {"device.brand", message.DeviceBrand},
                {"device.index", message.DeviceIndex.ToString()},
                {"pad.name", message.PadName},
                {"pad.position", message.PadPosition},
             });
        }

        public void Handle(ButtonReprogrammed message)
        {
            // Sends the same properties as the ButtonClicked handler, under a different event
            // name.
            Microsoft.HockeyApp.HockeyClient.Current.TrackEvent("button.reprogrammed", new Dictionary<string, string>()
             {
                {"button.id", message.ButtonId},
                {"button.index", message.ButtonIndex.ToString()},
                {"button.type", message.ButtonType},
                {"device.type", message.DeviceType},
                {"device.brand", message.DeviceBrand},
                {"device.index", message.DeviceIndex.ToString()},
                {"pad.name", message.PadName},
                {"pad.position", message.PadPosition},
             });
        }
    }
}
