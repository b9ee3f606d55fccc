/*
 * Defines a twelve-button generic pad. The pad's buttons are registered on the current remote
 * under its PadName, then copied into the observable Buttons collection that the view binds to.
 * The order of the AddButton calls sets each button's index in Buttons.
 * PadViewModel.GetButtonPosition turns that index into a row and column on a three-column grid.
 */
using System.Collections.Generic;
using EnvironmentalControlApplication.Interop;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels.Controls
{
    public class GenericPadViewModel : PadViewModel
    {
        public GenericPadViewModel(IEventAggregatorWrapper eventAggregatorWrapper
            , TobiiDynavox.SharedComponents.Localization.LocalizedResourceManager resourceManager
            , IRemoteControllerCollection remoteControllerCollection
            , TobiiDynavox.FrameworkAbstraction.Client.HostManager hostManager) :
                base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            // This name is the key under which CreateButtonSet stores the buttons in CurrentRemote
            // and later reads them back.
            Name = PadName.Generic1;
        }

        /// <summary>
        /// Every button is made with only its id, so none is created here as Programmed the way the
        /// number pad's Clear and Enter keys are.
        /// </summary>
        public override void CreateButtonSet()
        {
            ButtonId oneId = new ButtonId(PadButton.Generic1);
            ButtonId twoId = new ButtonId(PadButton.Generic2);
            ButtonId threeId = new ButtonId(PadButton.Generic3);
            ButtonId fourId = new ButtonId(PadButton.Generic4);
            ButtonId fiveId = new ButtonId(PadButton.Generic5);
            ButtonId sixId = new ButtonId(PadButton.Generic6);
            ButtonId sevenId = new ButtonId(PadButton.Generic7);
            ButtonId eightId = new ButtonId(PadButton.Generic8);
            ButtonId nineId = new ButtonId(PadButton.Generic9);
            ButtonId tenId = new ButtonId(PadButton.Generic10);
            ButtonId elevenId = new ButtonId(PadButton.Generic11);
            ButtonId twelveId = new ButtonId(PadButton.Generic12);

            IRemoteButton one = new RemoteButton(oneId);
            IRemoteButton two = new RemoteButton(twoId);
            IRemoteButton three = new RemoteButton(threeId);
            IRemoteButton four = new RemoteButton(fourId);
            IRemoteButton five = new RemoteButton(fiveId);
            IRemoteButton six = new RemoteButton(sixId);
            IRemoteButton seven = new RemoteButton(sevenId);
            IRemoteButton eight = new RemoteButton(eightId);
            IRemoteButton nine = new RemoteButton(nineId);
            IRemoteButton ten = new RemoteButton(tenId);
            IRemoteButton eleven = new RemoteButton(elevenId);
            IRemoteButton twelve = new RemoteButton(twelveId);

            // The pad's entry starts as an empty list and is filled in display order: Generic1 is
            // index 0 (row 0, column 0) and Generic12 is index 11 (row 3, column 2).
            CurrentRemote.AddButtons(Name,new List<IRemoteButton>());
            CurrentRemote.AddButton(Name,one);
            CurrentRemote.AddButton(Name,two);
            CurrentRemote.AddButton(Name,three);
            CurrentRemote.AddButton(Name,four);
            CurrentRemote.AddButton(Name,five);
            CurrentRemote.AddButton(Name,six);
            CurrentRemote.AddButton(Name,seven);
            CurrentRemote.AddButton(Name,eight);
            CurrentRemote.AddButton(Name,nine);
            CurrentRemote.AddButton(Name, ten);
            CurrentRemote.AddButton(Name, eleven);
            CurrentRemote.AddButton(Name, twelve);
            // The ObservableCollection constructor copies the remote's list, so Buttons is a
            // separate collection. Later changes to the remote list show up only through
            // UpdateButtons or UpdateButton.
            Buttons = new System.Collections.ObjectModel.ObservableCollection<VirtualRemote.Models.Interfaces.IRemoteButton>(CurrentRemote.Buttons[Name]);
        }
    }
}
