/*
 * Navigation bar for edit mode; its one command opens the remote editing page.
 */
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.ViewModels.Edit.Interfaces;
using System.Windows.Input;
using Caliburn.Micro;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels.Edit
{
    public class EditNavigationBarViewModel : NavigationBarBaseViewModel, IEditNavigationBarViewModel
    {
        public EditNavigationBarViewModel(IEventAggregatorWrapper eventAggregatorWrapper, LocalizedResourceManager resourceManager, IRemoteControllerCollection remoteControllerCollection, IWindowManager windowManager, HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, windowManager, hostManager)
        {
            EditRemoteCommand = new Command(EditRemote, p => true);
        }

        public ICommand EditRemoteCommand { get; set; }

        /// <summary>
        /// The command can always run, but the page change is published only when at least one
        /// remote exists. With an empty collection, invoking it does nothing.
        /// </summary>
        public void EditRemote(object args)
        {
            if (RemoteControllerCollection.Count > 0)
            {
                EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditRemoteViewModel)));
            }
        }
    }
}
