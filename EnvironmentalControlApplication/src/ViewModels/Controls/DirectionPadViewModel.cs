/*
 * Defines the direction pad by tagging the view model with PadName.Direction and handing its base
 * class a set of customized buttons. All other pad behaviour is inherited from
 * DirectionPadBaseViewModel.
 */
using System.Collections.Generic;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels.Controls
{
    public class DirectionPadViewModel : DirectionPadBaseViewModel
    {
        public DirectionPadViewModel(IEventAggregatorWrapper eventAggregatorWrapper
            , TobiiDynavox.SharedComponents.Localization.LocalizedResourceManager resourceManager
            , IRemoteControllerCollection remoteControllerCollection
            , TobiiDynavox.FrameworkAbstraction.Client.HostManager hostManager) :
                base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            Name = PadName.Direction;
        }

        /// <summary>
        /// Builds a new list on every call. It holds five RemoteButtons, DirectionGhost0 through
        /// DirectionGhost4 in that order, each made with only an id, so each keeps the defaults of
        /// the single-argument RemoteButton constructor.
        /// </summary>
        protected override List<IRemoteButton> GetCustomizedButtons()
        {
            ButtonId ghost0Id = new ButtonId(PadButton.DirectionGhost0);
            ButtonId ghost1Id = new ButtonId(PadButton.DirectionGhost1);
            ButtonId ghost2Id = new ButtonId(PadButton.DirectionGhost2);
            ButtonId ghost3Id = new ButtonId(PadButton.DirectionGhost3);
            ButtonId ghost4Id = new ButtonId(PadButton.DirectionGhost4);

            IRemoteButton ghost0 = new RemoteButton(ghost0Id);
            IRemoteButton ghost1 = new RemoteButton(ghost1Id);
            IRemoteButton ghost2 = new RemoteButton(ghost2Id);
            IRemoteButton ghost3 = new RemoteButton(ghost3Id);
            IRemoteButton ghost4 = new RemoteButton(ghost4Id);

            return new List<IRemoteButton>() { ghost0, ghost1, ghost2, ghost3, ghost4 };
        }

    }
}
