/*
 * Final tutorial page. Done publishes TutorialDoneMessage, and TutorialMainWindowViewModel handles
 * it by closing the tutorial window. Back publishes a page change to Minimize, which
 * TutorialMainWindowViewModel turns into activating that page.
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
    public class AddDeviceTutorialViewModel : RemoteAppBaseViewModel
    {
        public AddDeviceTutorialViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager resourceManager,
            IRemoteControllerCollection remoteControllerCollection,
            IWindowManager windowManager,
            HostManager hostManager) :
            base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            WindowManager = windowManager;
            // Both predicates always return true, so Done and Back can always execute.
            DoneCommand = new Command(Done, p => true);
            BackCommand = new Command(Back, p => true);
        }

        public ICommand DoneCommand { get; private set; }

        public ICommand BackCommand { get; private set; }

        public void Done(object args)
        {
            // The message is published on the UI thread. Its handler in
            // TutorialMainWindowViewModel calls TryClose, which ends the tutorial.
            EventAggregatorWrapper.PublishOnUIThread(new TutorialDoneMessage());
        }

        public void Back(object args)
        {
            // Goes back to the Minimize page, whose Next command leads to this page.
            EventAggregatorWrapper.PublishOnUIThread(new ChangeTutorialPageMessage(TutorialPage.Minimize));
        }
    }
}
