using System.Windows.Input;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Utilities;
using EnvironmentalControlApplication.Utilities.Interfaces;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;
using TobiiDynavox.SharedComponents.Utilities;

namespace EnvironmentalControlApplication.ViewModels
{
    /// <summary>
    /// MetricsMessageViewModel inherits RemoteAppBaseViewModel
    /// It contains logic for Yes and No buttons
    /// </summary>
    public class MetricsMessageViewModel : RemoteAppBaseViewModel
    {
        /// <summary>
        /// Constructor of MetricsMessageViewModel
        /// Creates new Commands for Yes and No buttons
        /// </summary>
        /// <param name="eventAggregatorWrapper">see <see cref="IEventAggregatorWrapper" />interface</param>
        /// <param name="resourceManager">
        /// <see cref="LocalizedResourceManager" />
        /// </param>
        /// <param name="hostManager">
        /// <see cref="HostManager" />
        /// </param>
        public MetricsMessageViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager resourceManager, HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, hostManager)
        {
            AcceptDataCommand = new Command(AcceptData, p => { return true; });

            DeclineDataCommand = new Command(DeclineData, p => { return true; });  
        }


        #region Commands

        /// <summary>
        /// Command for Yes button
        /// <see cref="ICommand" />
        /// </summary>
        public ICommand AcceptDataCommand { get; private set; }

        /// <summary>
        /// Command for No button
        /// <see cref="ICommand" />
        /// </summary>
        public ICommand DeclineDataCommand { get; private set; }


        /// <summary>
        /// Called when Yes button is pressed, sets DataCollectingAccepted in appSettings to true, saves in appSettings and enables gathering statistics
        /// Closes MetricsMessageViewModel view
        /// </summary>
        /// <param name="args">set to null</param>
        public void AcceptData(object args)
        {
            AppSettings.DataCollectingAccepted = true;
            AppSettings.Save();
            StatisticsSingleton.Instance.EnableStatisticsCollection();
            AppInsightsStatisticsListener.EnableMetricsCollection();
            EventAggregatorWrapper.PublishOnUIThread(new DataAcceptanceChangedMessage());
            TryClose();
        }

        /// <summary>
        /// Called when No button is pressed, sets DataCollectingAccepted in appSettings to false, saves in appSettings and disables gathering statistics
        /// Closes MetricsMessageViewModel view
        /// </summary>
        /// <param name="args">set to null</param>
        public void DeclineData(object args)
        {
            AppSettings.DataCollectingAccepted = false;
            AppSettings.Save();
            StatisticsSingleton.Instance.DisableStatisticsCollection();
            AppInsightsStatisticsListener.DisableMetricsCollection();
            EventAggregatorWrapper.PublishOnUIThread(new DataAcceptanceChangedMessage());
            TryClose();
        }

        #endregion
    }
}
