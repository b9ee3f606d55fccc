/*
 * First tutorial page. It has only a Next command, which publishes a page change to Buttons. It
 * also exposes the current remote's name for display.
 */
using System.Windows.Input;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models.Interfaces;
using Caliburn.Micro;

namespace EnvironmentalControlApplication.ViewModels.Tutorial
{
    public class YourDevicesTutorialViewModel : RemoteAppBaseViewModel
    {
        public YourDevicesTutorialViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager resourceManager,
            IRemoteControllerCollection remoteControllerCollection,
            IWindowManager windowManager,
            HostManager hostManager) : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            WindowManager = windowManager;
            // The predicate always returns true. No Back command exists because this is the first
            // page.
            NextCommand = new Command(Next, p => true);
        }

        public ICommand NextCommand { get; private set; }

        public string CurrentRemoteDeviceName
        {
            // Reads RemoteControllerCollection.Current on every get, so Current must be non-null.
            // No change notification is raised when Current changes.
            get { return RemoteControllerCollection.Current.Name; }
        }

        public void Next(object args)
        {
            // TutorialMainWindowViewModel receives this and activates the Buttons page.
            EventAggregatorWrapper.PublishOnUIThread(new ChangeTutorialPageMessage(TutorialPage.Buttons));
        }
    }
}
