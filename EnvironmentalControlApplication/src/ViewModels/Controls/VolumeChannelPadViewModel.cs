/*
 * Sets up the combined volume and channel pad. It takes its buttons and behaviour from its base
 * class and sets its own pad name. Its override adds no working buttons, only two ghost slots.
 */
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

        /// <summary>
        /// Returns two new ghost buttons, VolumeGhost1 and VolumeGhost2. Both are self-learned and
        /// unprogrammed and pass false where icon buttons pass true. Neither gets an icon name or
        /// geometry, so they fill slots without showing an icon.
        /// </summary>
        protected override List<IRemoteButton> GetCustomizedButtons()
        {
            var ghost1ButtonId = new ButtonId(PadButton.VolumeGhost1);
            var ghost2ButtonId = new ButtonId(PadButton.VolumeGhost2);
            var ghost1 = new RemoteButton(ghost1ButtonId, ButtonType.SelfLearned, false, ButtonState.Unprogrammed);
            var ghost2 = new RemoteButton(ghost2ButtonId, ButtonType.SelfLearned, false, ButtonState.Unprogrammed);
            return new List<IRemoteButton> { ghost1, ghost2 };
        }
    }
}
