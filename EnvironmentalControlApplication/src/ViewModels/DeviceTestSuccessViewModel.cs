/*
 * Confirms that a device test worked and lets the user go to the remote. The single command closes
 * this view first and then calls the base navigation that switches to and refreshes the main view.
 */
using System.Windows.Input;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;

namespace EnvironmentalControlApplication.ViewModels
{
    public class DeviceTestSuccessViewModel : RemoteAppBaseViewModel, IDeviceTestSuccessViewModel
    {
        public DeviceTestSuccessViewModel(IEventAggregatorWrapper eventAggregator, LocalizedResourceManager resourceManager, HostManager hostManager)
            : base(eventAggregator, resourceManager, hostManager)
        {
            GotoRemoteCommand = new Command(GotoRemote, p => true);
        }

        public ICommand GotoRemoteCommand { get; private set; }

        public void GotoRemote(object args)
        {
            // Closing comes before navigation so the success view is no longer open when the main
            // view is updated.
            TryClose(null);
            GoAndUpdateMainView();
        }
    }
}
