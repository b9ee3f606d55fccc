/*
 * Adapts the button edit popup to the volume and channel pad, whose buttons sit from grid column
 * 18 onward with actions laid out to the left instead of the right. The channel and volume step
 * buttons, identified by IsBarButton, get a reduced set: no relabel, icon caption, row captions or
 * delete, and program and new signal sit on the button's own row. IconButton is a remote button
 * that always starts with normal signal length and carries a chosen flag.
 */
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Utilities.Interfaces;
using EnvironmentalControlApplication.ViewModels.Edit.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels.Edit
{
    public class VolumeChannelPadEditViewModel : PadEditViewModelBase, IHandle<EditButtonMessage>
    {
        /// <summary>
        /// Column is not doubled here, so ButtonColumn 1 gives Column 19.
        /// </summary>
        private const int FirstButtonColumn = 18;
      
        public VolumeChannelPadEditViewModel(IEventAggregatorWrapper eventAggregatorWrapper, LocalizedResourceManager resourceManager, IWindowManager windowManager,
            IRemoteControllerCollection remoteControllerCollection, HostManager hostManager, IHabeyIrClient habeyIrClient)
            : base(eventAggregatorWrapper, resourceManager, windowManager, remoteControllerCollection, hostManager, habeyIrClient)
        {
        }

        public override int Row
        {
            get { return ButtonPosition.ButtonRow * 2; }
        }

        public override int Column
        {
            get { return FirstButtonColumn + ButtonPosition.ButtonColumn; }
        }

        public override int EditedButtonRow
        {
            get { return ButtonPosition.ButtonRow; }
        }

        public override int EditedButtonColumn
        {
            get { return ButtonPosition.ButtonColumn; }
        }

        /// <summary>
        /// Actions step leftwards five columns at a time. For Column 19, text and icon actions are
        /// at 14, delete-all at 9, program or new signal at 9, and signal length at 4. Bar buttons
        /// move program and new signal to 14 and signal length to 9.
        /// </summary>
        public override int DeleteAllButtonColumn
        {
            get { return ChangeTextButtonColumn - 5; }
        }

        public override int ChangeTextButtonColumn
        {
            get { return Column - 5; }
        }

        /// <summary>
        /// For bar buttons, program and new signal take the text action's column, Column - 5,
        /// instead of stepping one further left.
        /// </summary>
        public override int ProgramButtonColumn
        {
            get
            {
                if (IsBarButton)
                {
                    return Column - 5;
                }
                return ChangeTextButtonColumn - 5;
            }
        }

        public override int NewSignalButtonColumn
        {
            get
            {
                if (IsBarButton)
                {
                    return Column - 5;
                }
                return ChangeTextButtonColumn - 5;
            }
        }

        public bool IsRelabelVisible
        {
            get { return !IsBarButton; }
        }

        /// <summary>
        /// Each of these hides its element for bar buttons and otherwise defers to the base rule.
        /// </summary>
        public override bool IsChangeIconTextVisible
        {
            get
            {
                if (IsBarButton)
                {
                    return false;
                }
                return base.IsChangeIconTextVisible;
            }
        }

        public override bool IsFirstRowTextVisible
        {
            get
            {
                if (IsBarButton)
                {
                    return false;
                }
                return base.IsFirstRowTextVisible;
            }
        }

        public override bool IsOtherRowsTextVisible
        {
            get
            {
                if (IsBarButton)
                {
                    return false;
                }
                return base.IsOtherRowsTextVisible;
            }
        }

        public override bool IsDeleteVisible
        {
            get
            {
                if (IsBarButton)
                {
                    return false;
                }
                return base.IsDeleteVisible;
            }
        }

        /// <summary>
        /// Bar buttons place program and new signal on their own grid row instead of the base
        /// text-action row.
        /// </summary>
        public override int ProgramButtonRow
        {
            get
            {
                if (IsBarButton)
                {
                    return Row;
                }
                return base.ProgramButtonRow;
            }
        }

        public override int NewSignalButtonRow
        {
            get
            {
                if (IsBarButton)
                {
                    return Row;
                }
                return base.NewSignalButtonRow;
            }
        }

        /// <summary>
        /// Signal length always sits one step left of new signal and on the same row, so it follows
        /// the bar-button placement too.
        /// </summary>
        public override int SignalLengthButtonColumn
        {
            get { return NewSignalButtonColumn - 5; }
        }

        public override int SignalLengthButtonRow
        {
            get { return NewSignalButtonRow; }
        }

        /// <summary>
        /// Matches the four ids exactly and case-sensitively; it reads RemoteButton, so it needs a
        /// button from Handle first.
        /// </summary>
        public bool IsBarButton
        {
            get
            {
                var buttonId = RemoteButton.ButtonId.Id;
                if (buttonId == "Chup" || buttonId == "Chdn" || buttonId == "Volup" || buttonId == "Voldn")
                {
                    return true;
                }
                return false;
            }
        }
    }

    /// <summary>
    /// Passes Normal as the signal length to the base constructor; by default it creates an
    /// unprogrammed button with no icon.
    /// </summary>
    public class IconButton : RemoteButton, IIconButton
    {
        public IconButton(IButtonId buttonId, ButtonType buttonType, bool hasIcon = false, ButtonState isProgrammed = ButtonState.Unprogrammed) 
            : base(buttonId, buttonType, hasIcon, isProgrammed, SignalLength.Normal)
        {
        }

        /// <summary>
        /// Plain settable flag, false until assigned.
        /// </summary>
        public bool IsChosen { get; set; }
    }
}
