/*
 * Drives the edit screen for a remote: it builds a pool of ten button pads once, then picks three
 * of them for the left, middle and right slots according to the current remote's device type.
 * UpdateView is the refresh path, run by the constructor and on UpdateEditModeViewMessage. It
 * chooses the pads, maps a preprogrammed remote's buttons, refreshes the chosen pads and updates
 * the navigation bar labels. A ChangeDeviceMessage repeats only the pad choice and refresh, and
 * only while edit mode is on. ButtonEditPads is the pool that selection searches, and
 * CurrentEditButtonPads holds the three pads from the last selection.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.ViewModels.Edit.Interfaces;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using Tobii.HgbIRLibrary;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using VirtualRemote.Models.Enums;

namespace EnvironmentalControlApplication.ViewModels.Edit
{
    /// <summary>
    /// NonShared creation gives each MEF import its own instance, exported under the
    /// IEditModeViewModel contract.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IEditModeViewModel))]
    public class EditModeViewModel : RemoteAppBaseViewModel, IHandle<ChangeDeviceMessage>, IHandle<UpdateEditModeViewMessage>, IEditModeViewModel
    {
        /// <summary>
        /// Backing fields for the three visible slots; SetPadsForDevice points them at pads taken
        /// from the pool in _buttonEditPads.
        /// </summary>
        private IButtonPad _leftEditPad;
        private IButtonPad _middleEditPad;
        private IButtonPad _rightEditPad;
        private List<IButtonPad> _buttonEditPads;
        /// <summary>
        /// Holds the three pads last placed in the slots, in left, middle, right order; UpdateView
        /// and the ChangeDeviceMessage handler call UpdateButtons on exactly these.
        /// </summary>
        private List<IButtonPad> _currentEditButtonPads;
        private IEditNavigationBarViewModel _editNavigationBar;

        public EditModeViewModel(RemoteDeviceViewModelParams remoteDeviceViewModelParams) : base(remoteDeviceViewModelParams)
        {
            // Fields are set directly here, so no property-change notification fires. These
            // starting pads stay in the slots only if UpdateView returns early because the remote
            // collection is empty.
            _leftEditPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("numberPad");
            _middleEditPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("directionPad");
            _rightEditPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("volumeChannelPad");
            LeftEditPad.PadPosition = PadPosition.Left;
            MiddleEditPad.PadPosition = PadPosition.Middle;
            RightEditPad.PadPosition = PadPosition.Right;

            var playPausePad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("playPausePad");
            var playPauseStereoPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("playPauseStereoPad");
            var genericPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("genericPad");
            // Three pads come from the same "genericPad" key and are told apart only by the Name
            // set below, which SetPadsForDevice matches for unsupported devices.
            var fanLightPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("genericPad");
            var hvacPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("genericPad");
            var cableBoxPad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("cableBoxPad");
            var cableBoxVolumePad = ViewModelInstanceFactory.GetViewModel<IButtonPad>("cableBoxVolumePad");
            genericPad.Name = PadName.Generic1;
            fanLightPad.Name = PadName.Generic2;
            hvacPad.Name = PadName.Generic3;

            _editNavigationBar = ViewModelInstanceFactory.GetViewModel<IEditNavigationBarViewModel>("editNavBar");
            ButtonEditPads = new List<IButtonPad>();
            CurrentEditButtonPads = new List<IButtonPad>();

            // Pool order matters only to First: if two pads share a Name, the earlier one is
            // chosen.
            ButtonEditPads.Add(_leftEditPad);
            ButtonEditPads.Add(_middleEditPad);
            ButtonEditPads.Add(_rightEditPad);
            ButtonEditPads.Add(playPausePad);
            ButtonEditPads.Add(playPauseStereoPad);
            ButtonEditPads.Add(genericPad);
            ButtonEditPads.Add(fanLightPad);
            ButtonEditPads.Add(hvacPad);
            ButtonEditPads.Add(cableBoxPad);
            ButtonEditPads.Add(cableBoxVolumePad);

            // The can-execute predicate always returns true, so exiting is never disabled.
            ExitEditModeCommand = new Command(ExitEditMode, p => true);

            // Runs the first refresh so the slots match the current remote as soon as the view
            // model exists.
            UpdateView();
        }

        public ICommand ExitEditModeCommand { get; private set; }

        public IButtonPad LeftEditPad
        {
            get { return _leftEditPad; }
            private set
            {
                _leftEditPad = value;
                NotifyOfPropertyChange("LeftEditPad");
            }
        }

        public IButtonPad MiddleEditPad
        {
            get { return _middleEditPad; }
            private set
            {
                _middleEditPad = value;
                NotifyOfPropertyChange("MiddleEditPad");
            }
        }

        public IButtonPad RightEditPad
        {
            get { return _rightEditPad; }
            private set
            {
                _rightEditPad = value;
                NotifyOfPropertyChange("RightEditPad");
            }
        }

        public IEditNavigationBarViewModel EditNavigationBar { get { return _editNavigationBar; } }

        public List<IButtonPad> ButtonEditPads
        {
            get { return _buttonEditPads; }
            private set
            {
                _buttonEditPads = value;
                NotifyOfPropertyChange("ButtonEditPads");
            }
        }

        public List<IButtonPad> CurrentEditButtonPads
        {
            get { return _currentEditButtonPads; }
            private set
            {
                _currentEditButtonPads = value;
            }
        }

        /// <summary>
        /// Clears edit mode before publishing, so the ChangeDeviceMessage handler ignores later
        /// device changes. It then switches to the remote page, asks the main view to refresh, and
        /// only after both messages awaits SaveApplicationState.
        /// </summary>
        public async void ExitEditMode(object args)
        {
            IsInEditMode = false;
            EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(RemoteDeviceViewModel)));
            EventAggregatorWrapper.PublishOnUIThread(new UpdateMainViewMessage());
            await SaveApplicationState();
        }

        public void Handle(UpdateEditModeViewMessage message)
        {
            UpdateView();
        }

        public void Handle(ChangeDeviceMessage changeDeviceMessage)
        {
            // Device changes outside edit mode are ignored. Unlike UpdateView, this path neither
            // checks for an empty remote collection nor maps buttons or updates the navigation
            // bar.
            if (!IsInEditMode)
            {
                return;
            }

            SetPadsForDevice(CurrentRemote.DeviceType);
            CurrentEditButtonPads.ForEach(pad =>
            {
                pad.UpdateButtons();
            });
        }

        public void UpdateView()
        {
            // With no remotes the whole refresh is skipped, leaving the slots and pads as they
            // were.
            if (RemoteControllerCollection.Count == 0)
                return;

            // Slots are chosen first, a preprogrammed remote's buttons are mapped next, and only
            // then are the chosen pads refreshed. In that order UpdateButtons runs on the new pad
            // set after any mapping.
            SetPadsForDevice(CurrentRemote.DeviceType);

            if (CurrentRemote.IsPreprogrammed)
                CurrentRemote.MapButtons();

            CurrentEditButtonPads.ForEach(pad =>
            {
                pad.UpdateButtons();
            });

            UpdateNavigationBar();
        }

        /// <summary>
        /// With a brand, the type text is shown as the name and is also written into
        /// CurrentRemote.Name, replacing whatever name it had. Without a brand, the remote's own
        /// name is shown and left unchanged. The brand is passed through in both branches,
        /// including when it is null or empty.
        /// </summary>
        private void UpdateNavigationBar()
        {
            if (!string.IsNullOrEmpty(CurrentRemote.Brand))
            {
                EditNavigationBar.CurrentRemoteDeviceName = CurrentRemote.TypeText;
                EditNavigationBar.CurrentRemoteDeviceBrand = CurrentRemote.Brand;
                CurrentRemote.Name = CurrentRemote.TypeText;
            }
            else
            {
                EditNavigationBar.CurrentRemoteDeviceName = CurrentRemote.Name;
                EditNavigationBar.CurrentRemoteDeviceBrand = CurrentRemote.Brand;
            }
        }

        /// <summary>
        /// Maps a device type to three pad names and takes those pads from the pool;
        /// Enumerable.First throws InvalidOperationException if no pad in ButtonEditPads has the
        /// wanted Name. For example, a CableBox gets Number, CableBoxMiddle and CableBoxVolume, and
        /// any type without its own case gets the TV layout.
        /// </summary>
        private void SetPadsForDevice(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.TV:
                    LeftEditPad = ButtonEditPads.First(p => p.Name == PadName.Number);
                    MiddleEditPad = ButtonEditPads.First(p => p.Name == PadName.Direction);
                    RightEditPad = ButtonEditPads.First(p => p.Name == PadName.VolumeChannel);
                    break;
                case DeviceType.Dvd:
                    LeftEditPad = ButtonEditPads.First(p => p.Name == PadName.PlayPause);
                    MiddleEditPad = ButtonEditPads.First(p => p.Name == PadName.Direction);
                    RightEditPad = ButtonEditPads.First(p => p.Name == PadName.VolumeChannel);
                    break;
                case DeviceType.CableBox:
                    LeftEditPad = ButtonEditPads.First(p => p.Name == PadName.Number);
                    MiddleEditPad = ButtonEditPads.First(p => p.Name == PadName.CableBoxMiddle);
                    RightEditPad = ButtonEditPads.First(p => p.Name == PadName.CableBoxVolume);
                    break;
                case DeviceType.Audio:
                    LeftEditPad = ButtonEditPads.First(p => p.Name == PadName.PlayPauseStereo);
                    MiddleEditPad = ButtonEditPads.First(p => p.Name == PadName.Direction);
                    RightEditPad = ButtonEditPads.First(p => p.Name == PadName.VolumeChannel);
                    break;
                case DeviceType.Unsupported:
                    LeftEditPad = ButtonEditPads.First(p => p.Name == PadName.Generic1);
                    MiddleEditPad = ButtonEditPads.First(p => p.Name == PadName.Generic2);
                    RightEditPad = ButtonEditPads.First(p => p.Name == PadName.Generic3);
                    break;
                default:
                    LeftEditPad = ButtonEditPads.First(p => p.Name == PadName.Number);
                    MiddleEditPad = ButtonEditPads.First(p => p.Name == PadName.Direction);
                    RightEditPad = ButtonEditPads.First(p => p.Name == PadName.VolumeChannel);
                    break;
            }

            // Each chosen pad is given the position of the slot it now fills, whichever case
            // picked it.
            LeftEditPad.PadPosition = PadPosition.Left;
            MiddleEditPad.PadPosition = PadPosition.Middle;
            RightEditPad.PadPosition = PadPosition.Right;

            // The list is cleared and refilled in place, so the instance exposed by
            // CurrentEditButtonPads stays the same.
            CurrentEditButtonPads.Clear();
            CurrentEditButtonPads.Add(LeftEditPad);
            CurrentEditButtonPads.Add(MiddleEditPad);
            CurrentEditButtonPads.Add(RightEditPad);
        }
    }
}
