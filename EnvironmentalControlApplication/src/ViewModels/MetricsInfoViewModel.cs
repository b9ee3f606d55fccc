using System;
using System.Windows.Input;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;

namespace EnvironmentalControlApplication.ViewModels
{
    /// <summary>
    /// MetricsInfoViewModel inherits RemoteAppBaseViewModel
    /// It contains logic for Back button used for navigation to Information settings page
    /// </summary>
    public class MetricsInfoViewModel : RemoteAppBaseViewModel
    {
        /// <summary>
        /// Constructor of MetricsInfoViewModel
        /// Creates new Command for Back button
        /// </summary>
        /// <param name="eventAggregatorWrapper">see <see cref="IEventAggregatorWrapper" />interface</param>
        /// <param name="resourceManager">
        /// <see cref="LocalizedResourceManager" />
        /// </param>
        /// <param name="hostManager">
        /// <see cref="HostManager" />
        /// </param>
        public MetricsInfoViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager resourceManager, HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, hostManager)
        {
            GoBackCommand = new Command(GoBack, p => { return true; });

        }


        #region Commands

        /// <summary>
        /// Command for Back button
        /// <see cref="ICommand" />
        /// </summary>
        public ICommand GoBackCommand { get; private set; }


        /// <summary>
        /// Changes page to Information settings page
        /// </summary>
        /// <param name="args">set to null</param>
        public void GoBack(Object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(InformationViewModel)));
        }

        #endregion

    }
}
