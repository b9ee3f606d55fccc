/*
 * Sets up the cable box volume pad. It takes its volume and channel behaviour from its base class
 * and sets its own pad name in the constructor. Its override hands back two extra icon buttons,
 * guide and exit, for the base class to use.
 */
#region

using EnvironmentalControlApplication.Interop;
using System.Collections.Generic;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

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

        /// <summary>
        /// Builds two new buttons on each call: guide, keyed by PadButton.Guide, and close, keyed
        /// by PadButton.Exit. Both are self-learned, unprogrammed and pass true, unlike ghost
        /// buttons elsewhere, which pass false. Each icon name is set before GetIcon reads it back,
        /// so that the geometry matches the name.
        /// </summary>
        protected override List<IRemoteButton> GetCustomizedButtons()
        {
            var guideButtonId = new ButtonId(PadButton.Guide);
            var closeButtonId = new ButtonId(PadButton.Exit);
            var guide = new RemoteButton(guideButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed);
            guide.IconName = "GuideIcon";
            guide.IconGeometry = GetIcon(guide.IconName);
            var close = new RemoteButton(closeButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed);
            close.IconName = "CloseIcon";
            close.IconGeometry = GetIcon(close.IconName);

            return new List<IRemoteButton> { guide, close };
        }
    }
}
