/*
 * Edit panel for a left-pad button that changes which options appear when the button belongs to
 * the Number pad. On that pad the text, icon and delete options are hidden, relabelling is offered
 * only for Enter and Clear, and the program and new-signal buttons move to the edited button's
 * row, three columns to the right. For any other pad every member takes the PadEditViewModelBase
 * value, apart from IsRelabelVisible, which is then true.
 */
using System.ComponentModel.Composition;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Properties;
using EnvironmentalControlApplication.Utilities.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels.Edit
{
    /// <summary>
    /// Exported both under a string contract name and under its own type; NonShared gives each
    /// import a new instance.
    /// </summary>
    [Export("LeftPadEditView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(LeftPadEditViewModel))]
    public class LeftPadEditViewModel : PadEditViewModelBase, IHandle<EditButtonMessage>
    {
        [ImportingConstructor]
        public LeftPadEditViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager resourceManager, IWindowManager windowManager, IRemoteControllerCollection remoteControllerCollection, HostManager hostManager, IHabeyIrClient habeyIrClient)
            : base(eventAggregatorWrapper, resourceManager, windowManager, remoteControllerCollection, hostManager, habeyIrClient)
        {
        }

        public bool IsRelabelVisible
        {
            get
            {
                // Button ids are compared with string ==, which is ordinal and case-sensitive, so
                // only exactly "Enter" or "Clear" match.
                bool isEnterOrClearOnLeftPad = ((EditButtonMessage.PadName == PadName.Number) &&
                                                ((RemoteButton.ButtonId.Id == "Enter") || RemoteButton.ButtonId.Id == "Clear"));

                // Worked cases: Direction pad with any button gives true; Number pad with "Enter"
                // gives true; Number pad with any other id gives false.
                return ((EditButtonMessage.PadName != PadName.Number) || isEnterOrClearOnLeftPad);
            }
        }

        public override bool IsChangeIconTextVisible
        {
            // Each of these four flags is forced false on the Number pad and otherwise takes the
            // base value.
            get { return (EditButtonMessage.PadName != PadName.Number) && base.IsChangeIconTextVisible; }
        }

        public override bool IsFirstRowTextVisible
        {
            get { return (EditButtonMessage.PadName != PadName.Number) && base.IsFirstRowTextVisible; }
        }

        public override bool IsOtherRowsTextVisible
        {
            get { return (EditButtonMessage.PadName != PadName.Number) && base.IsOtherRowsTextVisible; }
        }

        public override bool IsDeleteVisible
        {
            get { return (EditButtonMessage.PadName != PadName.Number) && base.IsDeleteVisible; }
        }

        public override int ProgramButtonRow
        {
            // On the Number pad the program and new-signal buttons sit on the edited button's row,
            // three columns over; with Column 4 they land at column 7.
            get { return ((EditButtonMessage.PadName == PadName.Number) ? Row : base.ProgramButtonRow); }
        }

        public override int ProgramButtonColumn
        {
            get { return ((EditButtonMessage.PadName == PadName.Number) ? Column + 3 : base.ProgramButtonColumn); }
        }

        public override int NewSignalButtonRow
        {
            get { return ((EditButtonMessage.PadName == PadName.Number) ? Row : base.NewSignalButtonRow); }
        }

        public override int NewSignalButtonColumn
        {
            get { return ((EditButtonMessage.PadName == PadName.Number) ? Column + 3 : base.NewSignalButtonColumn); }
        }
    }
}
