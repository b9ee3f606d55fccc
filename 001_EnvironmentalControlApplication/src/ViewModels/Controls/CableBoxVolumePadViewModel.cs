#region

using EnvironmentalControlApplication.Interop;
using System.Collections.Generic;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;

#endregion

namespace EnvironmentalControlApplication.ViewModels.Controls
{
	    public class CableBoxVolumePadViewModel : VolumeChannelPadBaseViewModel
	    {

        public CableBoxVolumePadViewModel(IEventAggregatorWrapper eventAggregatorWrapper, LocalizedResourceManager resourceManager, VirtualRemote.Models.Interfaces.IRemoteControllerCollection remoteControllerCollection, HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            Name = PadName.CableBoxVolume;
        }

        protected override List<IRemoteButton> GetCustomizedButtons()
        {
            var guideButtonId = new ButtonId(PadButton.BuilInGuide);
            var closeButtonId = new ButtonId(PadButton.BuilInClose);
            var guide = new RemoteButton(guideButtonId, ButtonType.Fixed, true, ButtonState.Normal);
            guide.IconName = "GuideIcon";
            guide.IconGeometry = GetIcon(guide.IconName);
            var close = new RemoteButton(closeButtonId, ButtonType.Fixed, true, ButtonState.Normal);
            close.IconName = "CloseIcon";
            close.IconGeometry = GetIcon(close.IconName);

            return new List<IRemoteButton> { guide, close };
        }
    }
}
