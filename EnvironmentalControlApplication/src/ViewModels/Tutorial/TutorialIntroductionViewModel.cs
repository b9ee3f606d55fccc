/*
 * Introduction screen. Its one command closes this view model and then publishes
 * StartTutorialMessage on the UI thread, so another handler can begin the tutorial.
 */
using System.Windows.Input;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using Caliburn.Micro;

namespace EnvironmentalControlApplication.ViewModels.Tutorial
{
    public class TutorialIntroductionViewModel : RemoteAppBaseViewModel
    {
        public TutorialIntroductionViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager resourceManager,
            HostManager hostManager) : 
            base(eventAggregatorWrapper, resourceManager, hostManager)
        {
            StartCommand = new Command(Start, p => true);
        }

        public ICommand StartCommand { get; private set; }

        public void Start(object args)
        {
            // The introduction is closed before StartTutorialMessage is published.
            TryClose();
            EventAggregatorWrapper.PublishOnUIThread(new StartTutorialMessage());
        }
    }
}
