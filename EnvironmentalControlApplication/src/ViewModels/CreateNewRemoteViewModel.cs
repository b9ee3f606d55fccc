/*
 * Offers the two ways to start a new remote: from a preprogrammed device type or from an
 * unprogrammed template. Each choice is a command that can always run and publishes a
 * ChangePageMessage on the UI thread. The message names the target page by its view-model type,
 * and that page is then shown.
 */
using System.Windows.Input;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.ViewModels.Edit;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;

namespace EnvironmentalControlApplication.ViewModels
{
    public class CreateNewRemoteViewModel : RemoteAppBaseViewModel
    {
        public CreateNewRemoteViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
                                        LocalizedResourceManager resourceManager,
                                        IWindowManager windowManager,
                                        HostManager hostManager)
                                        : base(eventAggregatorWrapper, resourceManager, hostManager)
        {
            // The window manager is stored on the inherited property so the base class can use it;
            // this class does not use it itself.
            WindowManager = windowManager;
            PreprogrammedCommand = new Command(Preprogrammed, p => true);
            UnprogrammedCommand = new Command(Unprogrammed, p => true);
        }

        public ICommand PreprogrammedCommand { get; private set; }
        public ICommand UnprogrammedCommand { get; private set; }

        /// <summary>
        /// Sends the user to device-type selection. That is the first step of the path that leads
        /// on to the brand list in DeviceBrandViewModel.
        /// </summary>
        public void Preprogrammed(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(PreprogrammedRemoteTypeViewModel)));
        }

        public void Unprogrammed(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(UnprogrammedRemoteTemplateViewModel)));
        }
    }
}
