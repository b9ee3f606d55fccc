/*
 * Backs the page for editing one remote: it shows the current remote's name and brand. Its
 * commands navigate by publishing ChangePageMessage on the UI thread, either to the remove or
 * rename pages or back to edit mode. The labels are read once in the constructor, so this instance
 * does not pick up later changes to CurrentRemote.
 */
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using System.Windows.Input;
using Caliburn.Micro;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels.Edit
{
    public class EditRemoteViewModel : RemoteAppBaseViewModel
    {
        private string _currentBrand;
        private string _currentName;

        public EditRemoteViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager resourceManager, IRemoteControllerCollection remoteControllerCollection, IWindowManager windowManager, HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            // The base constructor is not given the window manager, so it is stored here.
            WindowManager = windowManager;
            // Follows the same labelling rule as EditModeViewModel.UpdateNavigationBar, except
            // that CurrentRemote.Name is not overwritten here.
            if (!string.IsNullOrEmpty(CurrentRemote.Brand))
            {
                CurrentRemoteDeviceName = CurrentRemote.TypeText;
                CurrentRemoteDeviceBrand = CurrentRemote.Brand;
            }
            else
            {
                CurrentRemoteDeviceName = CurrentRemote.Name;
                CurrentRemoteDeviceBrand = CurrentRemote.Brand;
            }

            RemoveRemoteCommand = new Command(RemoveRemote, p => true);
            RenameRemoteCommand = new Command(RenameRemote, p => true);
        }

        public ICommand RemoveRemoteCommand { get; protected set; }
        public ICommand RenameRemoteCommand { get; protected set; }

        public string CurrentRemoteDeviceBrand
        {
            get { return _currentBrand; }
            private set
            {
                _currentBrand = value;
                NotifyOfPropertyChange("CurrentRemoteDeviceBrand");
            }
        }

        public string CurrentRemoteDeviceName
        {
            get { return _currentName; }
            private set
            {
                _currentName = value;
                NotifyOfPropertyChange("CurrentRemoteDeviceName");
            }
        }

        /// <summary>
        /// Both this and RenameRemote only publish a page change; the chosen page does the actual
        /// work.
        /// </summary>
        public void RemoveRemote(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(RemoveDevicePopUpViewModel)));
        }

        public void RenameRemote(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(RenameDeviceTypeViewModel)));
        }

        /// <summary>
        /// Returns to edit mode and then asks it to refresh. EditModeViewModel handles
        /// UpdateEditModeViewMessage by running UpdateView, so its pads and navigation bar are
        /// rebuilt from the current remote.
        /// </summary>
        public override void Cancel(object args)
        {
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditModeViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(new UpdateEditModeViewMessage());
        }
    }
}
