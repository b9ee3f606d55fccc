/*
 * Closes the IR transmitter notice and sends the user to the right next page. It goes to the main
 * remote page outside edit mode and to the edit-mode page inside it, and each destination is
 * paired with its own view-update message. Last, it marks the gaze bar state as having shown its
 * popups. That flag lives on a shared GazeBarStateProvider obtained through GetOrCreateViewModel.
 */
using System.Windows.Input;
using EnvironmentalControlApplication.ViewModels.Edit;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Utilities;

namespace EnvironmentalControlApplication.ViewModels
{
    public class IrTransmitterMessageViewModel : RemoteAppBaseViewModel
    {
        public IrTransmitterMessageViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
                                             LocalizedResourceManager resourceManager, HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, hostManager)
        {
            NextCommand = new Command(Next, p => true);
        }

        public ICommand NextCommand { get; private set; }

        public void Next(object args)
        {
            // The notice is closed before any page-change message is published.
            TryClose(null);

            if (!IsInEditMode)
            {
                EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(RemoteDeviceViewModel)));
                EventAggregatorWrapper.PublishOnUIThread(new UpdateMainViewMessage());
            }
            else
            {
                EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditModeViewModel)));
                EventAggregatorWrapper.PublishOnUIThread(new UpdateEditModeViewMessage());
            }
            // The flag is set on both paths, after navigation, so the popup is recorded as shown
            // whether or not the user is editing.
            GetOrCreateViewModel<GazeBarStateProvider>().WerePopupsShown = true;
        }
    }
}
