/*
 * Edit panel for a middle-pad button that places its controls on a grid twice as fine as the pad's
 * button grid, shifted right by a fixed starting column. Every action-button column derives from
 * ChangeTextButtonColumn, which derives from Column, so changing Column shifts them all together.
 */
using System.ComponentModel.Composition;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Properties;
using EnvironmentalControlApplication.Utilities.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels.Edit
{
    [Export("MiddlePadEditView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(MiddlePadEditViewModel))]
    public class MiddlePadEditViewModel : PadEditViewModelBase, IHandle<EditButtonMessage>
    {
        /// <summary>
        /// Added to the doubled button column to form Column.
        /// </summary>
        private const int FirstButtonColumn = 10;

        [ImportingConstructor]
        public MiddlePadEditViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager resourceManager, IWindowManager windowManager, IRemoteControllerCollection remoteControllerCollection, HostManager hostManager, IHabeyIrClient habeyIrClient)
            : base(eventAggregatorWrapper, resourceManager, windowManager, remoteControllerCollection, hostManager, habeyIrClient)
        {
        }

        public override int Row
        {
            // Button positions are doubled: a button at ButtonRow 2, ButtonColumn 1 gives Row 4
            // and Column 12.
            get { return ButtonPosition.ButtonRow * 2; }
        }

        public override int Column
        {
            get { return (FirstButtonColumn + (ButtonPosition.ButtonColumn * 2)); }
        }

        /// <summary>
        /// The edited button's position is passed through undoubled, unlike Row and Column.
        /// </summary>
        public override int EditedButtonRow
        {
            get { return ButtonPosition.ButtonRow; }
        }

        public override int EditedButtonColumn
        {
            get { return ButtonPosition.ButtonColumn; }
        }

        public override int DeleteAllButtonColumn
        {
            // In the example above ChangeTextButtonColumn is 15, so delete-all, program and
            // new-signal sit at column 7 and signal-length at column 2. With ButtonColumn 0 these
            // become 13, 5 and 0.
            get { return ChangeTextButtonColumn - 8; }
        }

        public override int ChangeTextButtonColumn
        {
            get { return Column + 3; }
        }

        public override int ProgramButtonColumn
        {
            get { return ChangeTextButtonColumn - 8; }
        }

        public override int NewSignalButtonColumn
        {
            get { return ChangeTextButtonColumn - 8; }
        }

        public override int SignalLengthButtonColumn
        {
            get { return NewSignalButtonColumn - 5; }
        }
    }
}
