#region

using System.Collections.Generic;
using EnvironmentalControlApplication.Interop;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

#endregion

namespace EnvironmentalControlApplication.ViewModels.Controls
{
    public class VolumeChannelPadViewModel : VolumeChannelPadBaseViewModel
    {
        public VolumeChannelPadViewModel(IEventAggregatorWrapper eventAggregatorWrapper, LocalizedResourceManager resourceManager, VirtualRemote.Models.Interfaces.IRemoteControllerCollection remoteControllerCollection, HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            Name = PadName.VolumeChannel;
        }

        protected override List<IRemoteButton> GetCustomizedButtons()
        {
            var prevButtonId = new ButtonId(PadButton.VolumeGhost1);
            var nextButtonId = new ButtonId(PadButton.VolumeGhost2);
            var previous = new RemoteButton(prevButtonId, ButtonType.SelfLearned, false, ButtonState.Unprogrammed);
            var next = new RemoteButton(nextButtonId, ButtonType.SelfLearned, false, ButtonState.Unprogrammed);
            return new List<IRemoteButton> { previous, next };
        }
    }
}
