#region

using System.Collections.Generic;
using EnvironmentalControlApplication.Interop;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;

#endregion

namespace EnvironmentalControlApplication.ViewModels.Controls
{
    public class VolumeChannelPadViewModel : VolumeChannelPadBaseViewModel
    {
        public VolumeChannelPadViewModel(IEventAggregatorWrapper eventAggregatorWrapper, LocalizedResourceManager resourceManager, VirtualRemote.Models.Interfaces.IRemoteControllerCollection remoteControllerCollection, HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            Name = PadName.VolumeAndChannel;
        }

        protected override List<IRemoteButton> GetCustomizedButtons()
        {
            var prevButtonId = new ButtonId(PadButton.PreviousChannel);
            var nextButtonId = new ButtonId(PadButton.NextChannel);
            var previous = new RemoteButton(prevButtonId, ButtonType.Fixed, false, ButtonState.Normal);
            var next = new RemoteButton(nextButtonId, ButtonType.Fixed, false, ButtonState.Normal);
            return new List<IRemoteButton> { previous, next };
        }
    }
}
