/*
 * Confirmation popup that removes the current remote from the collection and then navigates
 * according to whether any remote remains. Cancel returns to the remote's edit page without
 * removing anything.
 */
using System.Windows.Input;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Interfaces;
using EnvironmentalControlApplication.Interop.Messages;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels.Edit
{
    public class RemoveDevicePopUpViewModel : RemoteAppBaseViewModel
    {
        public RemoveDevicePopUpViewModel(IEventAggregatorWrapper eventAggregatorWrapper, LocalizedResourceManager resourceManager, IRemoteControllerCollection remoteControllerCollection, IWindowManager windowManager, HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            // The base constructor used here takes no window manager, so it is assigned
            // afterwards.
            WindowManager = windowManager;
            RemoveRemoteCommand = new Command(RemoveRemote, p => true);
        }

        public ICommand RemoveRemoteCommand { get; private set; }

        public void RemoveRemote(object args)
        {
            // If this was the last remote, edit mode is switched off and the app goes to the
            // device page with a RemoveDeviceMessage. Otherwise the edit mode page is shown and
            // told to update.
            RemoteControllerCollection.Remove(CurrentRemote);
            if (RemoteControllerCollection.Count > 0)
            {
                EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditModeViewModel)));
                EventAggregatorWrapper.PublishOnUIThread(new UpdateEditModeViewMessage());
            }
            else
            {
                IsInEditMode = false;
                EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(RemoteDeviceViewModel)));
                EventAggregatorWrapper.PublishOnUIThread(new RemoveDeviceMessage());
            }
        }

        public override void Cancel(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditRemoteViewModel)));
        }
    }
}
