/*
 * Drives a previous/current/next navigation bar over a collection of remote controllers. Each
 * command steps the collection and then copies the new current remote's name and brand into
 * properties. Their setters rebuild the neighbour labels from the collection count: below two
 * remotes neither neighbour is shown, with exactly two only the next, with three or more both. The
 * name setter also raises change notices for the eye-trackability flags that depend on those
 * labels. After each step, a ChangeDeviceMessage tells other listeners which way the selection
 * moved.
 */
using System;
using System.Windows.Input;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;

namespace EnvironmentalControlApplication.ViewModels
{
    public class NavigationBarBaseViewModel : RemoteAppBaseViewModel
    {
        public ICommand PreviousRemoteCommand { get; set; }

        public ICommand NextRemoteCommand { get; set; }

        /// <summary>
        /// Brand and name labels for the neighbouring and current remotes; an empty string means no
        /// neighbour is shown on that side.
        /// </summary>
        private string _previousBrand;
        private string _currentBrand;
        private string _nextBrand;

        private string _previousName;
        private string _currentName;
        private string _nextName;

        public NavigationBarBaseViewModel(IEventAggregatorWrapper eventAggregatorWrapper, LocalizedResourceManager localizedResourceManager, IRemoteControllerCollection remoteControllerCollection, IWindowManager windowManager, HostManager hostManager)
            : base(eventAggregatorWrapper, localizedResourceManager, remoteControllerCollection, hostManager)
        {
            WindowManager = windowManager;
            PreviousRemoteCommand = new Command(PreviousRemoteDevice, parameter => true);
            NextRemoteCommand = new Command(NextRemoteDevice, parameter => true );
        }

        public string CurrentRemoteDeviceBrand
        {
            get
            {
                return _currentBrand;
            }
            set
            {
                _currentBrand = value;

                // With zero or one remote there is no neighbour, so both brand labels are cleared.
                if (RemoteControllerCollection.Count < 2)
                {
                    PreviousRemoteDeviceBrand = string.Empty;
                    NextRemoteDeviceBrand = string.Empty;
                }

                // With exactly two, the other remote is shown only as next and the previous label
                // is left empty.
                if (RemoteControllerCollection.Count == 2)
                {
                    NextRemoteDeviceBrand = RemoteControllerCollection.NextRemoteController.Brand;
                    PreviousRemoteDeviceBrand = string.Empty;
                }
                if (RemoteControllerCollection.Count > 2)
                {
                    PreviousRemoteDeviceBrand = RemoteControllerCollection.PreviousRemoteController.Brand;
                    NextRemoteDeviceBrand = RemoteControllerCollection.NextRemoteController.Brand;
                }
               
                NotifyOfPropertyChange("CurrentRemoteDeviceBrand");
            }
        }

        public string PreviousRemoteDeviceBrand
        {
            get
            {
                return _previousBrand;
            }

            set
            {
                _previousBrand = value;
                NotifyOfPropertyChange(() => PreviousRemoteDeviceBrand);
            }
        }

        public string NextRemoteDeviceBrand
        {
            get
            {
                return _nextBrand;
            }
            set
            {
                _nextBrand = value;
                NotifyOfPropertyChange(() => NextRemoteDeviceBrand);
            }
        }

        public string CurrentRemoteDeviceName
        {
            get
            {
                return _currentName;
            }
            set
            {
                _currentName = value;

                // Uses the same count rules as the brand setter, applied to remote names.
                if (RemoteControllerCollection.Count < 2)
                {
                    PreviousRemoteDeviceName = string.Empty;
                    NextRemoteDeviceName = string.Empty;
                }

                if (RemoteControllerCollection.Count == 2)
                {
                    NextRemoteDeviceName = RemoteControllerCollection.NextRemoteController.Name;
                    PreviousRemoteDeviceName = string.Empty;
                }

                if (RemoteControllerCollection.Count > 2)
                {
                    PreviousRemoteDeviceName = RemoteControllerCollection.PreviousRemoteController.Name;
                    NextRemoteDeviceName = RemoteControllerCollection.NextRemoteController.Name;
                }

                // The three derived flags have no setters, so their changes are raised here; the
                // brand setter does not raise them.
                NotifyOfPropertyChange("CurrentRemoteDeviceName");
                NotifyOfPropertyChange("IsPreviousEyeTrackable");
                NotifyOfPropertyChange("IsNextEyeTrackable");
                NotifyOfPropertyChange("AreNavigationArrowsEyeTrackable");
                
            }
        }

        public string PreviousRemoteDeviceName
        {
            get
            {
                return _previousName;
            }

            set
            {
                _previousName = value;

                NotifyOfPropertyChange(() => PreviousRemoteDeviceName);
            }
        }

        public string NextRemoteDeviceName
        {
            get
            {
                return _nextName;
            }
            set
            {
                _nextName = value;

                NotifyOfPropertyChange(() => NextRemoteDeviceName);
            }
        }

        public bool IsPreviousEyeTrackable
        {
            get
            {
                // With two remotes the previous name is empty, so only the next arrow counts as
                // eye-trackable.
                return !String.IsNullOrEmpty(PreviousRemoteDeviceName);
            }
        }

        public bool IsNextEyeTrackable
        {
            get
            {
                return !String.IsNullOrEmpty(NextRemoteDeviceName);
            }
        }

        public bool AreNavigationArrowsEyeTrackable
        {
            get
            {
                // Depends only on the count, so with two remotes this is true even though the
                // previous label is empty.
                return RemoteControllerCollection.Count > 1;
            }  
        }

        public void PreviousRemoteDevice(object args)
        {
            // With an empty collection the command does nothing and publishes no message.
            if (RemoteControllerCollection.Count > 0)
            {
                RemoteControllerCollection.Previous();
                // The name is set before the brand; both setters read the neighbours of the remote
                // the step just made current.
                CurrentRemoteDeviceName = CurrentRemote.Name;
                CurrentRemoteDeviceBrand = CurrentRemote.Brand;
                EventAggregatorWrapper.PublishOnUIThread(new ChangeDeviceMessage(ChangeDirection.Previous));
            }
        }

        public void NextRemoteDevice(object args)
        {
            if (RemoteControllerCollection.Count > 0)
            {
                RemoteControllerCollection.Next();
                CurrentRemoteDeviceName = CurrentRemote.Name;
                CurrentRemoteDeviceBrand = CurrentRemote.Brand;
                EventAggregatorWrapper.PublishOnUIThread(new ChangeDeviceMessage(ChangeDirection.Next));
            }
        }
    }
}
