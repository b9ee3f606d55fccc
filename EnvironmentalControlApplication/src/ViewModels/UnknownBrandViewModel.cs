/*
 * Prompt shown for an unrecognised brand. The constructor loads the translated instructions, and
 * Handle stores the incoming UnknownBrandMessage and fills in the brand name. BlankRemote closes
 * the prompt, updates the main view and opens the blank-remote window with the stored message.
 * Cancel closes the prompt and asks for the keyboard to be shown.
 */
using System.Windows.Input;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Interfaces;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using Caliburn.Micro;

namespace EnvironmentalControlApplication.ViewModels
{
    public class UnknownBrandViewModel : RemoteAppBaseViewModel, IHandle<UnknownBrandMessage>, IUnknownBrandViewModel
    {
        private UnknownBrandMessage _unknownBrandMessage;
        private string _instructions;

        public UnknownBrandViewModel(IEventAggregatorWrapper eventAggregator, LocalizedResourceManager resourceManager, IWindowManager windowManager, HostManager hostManager)
            : base(eventAggregator, resourceManager, hostManager)
        {
            WindowManager = windowManager;
            // The translation is loaded once, and Handle later edits this text in place.
            _instructions = LocalResourceManager.GetTranslation("UnknownBrand.Instructions");
            BlankRemoteCommand = new Command(BlankRemote, p => true);
        }

        public string Instructions
        {
            get { return _instructions; }

            set
            {
                _instructions = value;
                NotifyOfPropertyChange("Instructions");
            }
        }

        public ICommand BlankRemoteCommand { get; private set; }

        /// <summary>
        /// The order is close, update the main view, then open the blank-remote window.
        /// _unknownBrandMessage is null if Handle has not run yet.
        /// </summary>
        public void BlankRemote(object args)
        {
            TryClose();
            GoAndUpdateMainView();
            ShowWindow<IBlankRemoteViewModel>(_unknownBrandMessage);
        }

        public void Handle(UnknownBrandMessage message)
        {
            _unknownBrandMessage = message;
            // Replace works on the current text, so after the first message the placeholder is
            // gone and later messages leave the first brand name in place. For example, brand
            // "acme" turns "{brand-name}" into "ACME". ToUpper uses the current culture.
            Instructions = Instructions.Replace("{brand-name}", message.Brand.Name.ToUpper());
        }

        public override void Cancel(object args)
        {
            TryClose();
            // Unlike BlankRemote, Cancel does not update the main view; it publishes
            // ShowKeyboardMessage instead.
            EventAggregatorWrapper.PublishOnUIThread(new ShowKeyboardMessage());
        }
    }
}
