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

        protected override List<IRemoteButton> GetCustomizedButtons()
        {
            ButtonId leftId = new ButtonId(PadButton.DirectionGhost0);
            ButtonId rightId = new ButtonId(PadButton.DirectionGhost1);
            ButtonId upId = new ButtonId(PadButton.DirectionGhost2);
            ButtonId downId = new ButtonId(PadButton.DirectionGhost3);
            ButtonId okId = new ButtonId(PadButton.DirectionGhost4);

            IRemoteButton left = new RemoteButton(leftId);
            IRemoteButton right = new RemoteButton(rightId);
            IRemoteButton up = new RemoteButton(upId);
            IRemoteButton down = new RemoteButton(downId);
            IRemoteButton ok = new RemoteButton(okId);

            return new List<IRemoteButton>() { left, right, up, down, ok };
        }

    }
}
