/*
 * Tutorial page between Buttons and EditMode. Next and Back publish ChangeTutorialPageMessage on
 * the UI thread. TutorialMainWindowViewModel.Handle turns that message into activating the named
 * page instance.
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
    public class EmptyButtonsTutorialViewModel : RemoteAppBaseViewModel
    {
        public EmptyButtonsTutorialViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager resourceManager,
            IRemoteControllerCollection remoteControllerCollection,
            IWindowManager windowManager,
            HostManager hostManager) :
            base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            WindowManager = windowManager;
            // Both predicates always return true, so Next and Back can always run.
            NextCommand = new Command(Next, p => true);
            BackCommand = new Command(Back, p => true);
        }

        public ICommand NextCommand { get; private set; }

        public ICommand BackCommand { get; private set; }

        public void Next(object args)
        {
            // Moves forward to EditMode, whose Back command returns here.
            EventAggregatorWrapper.PublishOnUIThread(new ChangeTutorialPageMessage(TutorialPage.EditMode));
        }

        public void Back(object args)
        {
            // Moves back to Buttons, whose Next command leads here.
            EventAggregatorWrapper.PublishOnUIThread(new ChangeTutorialPageMessage(TutorialPage.Buttons));
        }
    }
}
