using System.Collections.Generic;
using System.Linq;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels.Controls
{
    public class NumberPadViewModel : PadViewModel
    {
        #region Constants

        private readonly ButtonId _clearId;
        private readonly ButtonId _enterId;

        #endregion

        #region Fields

        private string _sequenceText;
        private bool _sequenceVisible;

        #endregion

        #region PublicProperties

        public string SequenceText
        {
            get { return _sequenceText; }
            set
            {
                _sequenceText = value;
                NotifyOfPropertyChange("SequenceText");
            }
        }

        public bool SequenceVisible
        {
            get { return _sequenceVisible; }
            set
            {
                _sequenceVisible = value;
                NotifyOfPropertyChange("SequenceVisible");
            }
        }

        public List<IRemoteButton> Sequence { get; set; } 

        #endregion
        
        public NumberPadViewModel(IEventAggregatorWrapper eventAggregatorWrapper
                                , TobiiDynavox.SharedComponents.Localization.LocalizedResourceManager resourceManager
                                , IRemoteControllerCollection remoteControllerCollection
                                , TobiiDynavox.FrameworkAbstraction.Client.HostManager hostManager) :
                base(eventAggregatorWrapper, resourceManager, remoteControllerCollection,hostManager)
        {
            Name = PadName.Number;
            _clearId = new ButtonId(PadButton.Clear);
            _enterId = new ButtonId(PadButton.Enter);
            SequenceText = string.Empty;
            Sequence = new List<IRemoteButton>();
            IsInEditMode = false;
        }

        public override void CreateButtonSet()
        {
            ButtonId zeroId = new ButtonId(PadButton.Key1);
            ButtonId oneId = new ButtonId(PadButton.Key2);
            ButtonId twoId = new ButtonId(PadButton.Key3);
            ButtonId threeId = new ButtonId(PadButton.Key4);
            ButtonId fourId = new ButtonId(PadButton.Key5);
            ButtonId fiveId = new ButtonId(PadButton.Key6);
            ButtonId sixId = new ButtonId(PadButton.Key7);
            ButtonId sevenId = new ButtonId(PadButton.Key8);
            ButtonId eightId = new ButtonId(PadButton.Key9);
            ButtonId nineId = new ButtonId(PadButton.Key0);
            ButtonId clearId = new ButtonId(PadButton.Clear);
            ButtonId enterId = new ButtonId(PadButton.Enter);

            IRemoteButton zero = new RemoteButton(zeroId);
            IRemoteButton one = new RemoteButton(oneId);
            IRemoteButton two = new RemoteButton(twoId);
            IRemoteButton three = new RemoteButton(threeId);
            IRemoteButton four = new RemoteButton(fourId);
            IRemoteButton five = new RemoteButton(fiveId);
            IRemoteButton six = new RemoteButton(sixId);
            IRemoteButton seven = new RemoteButton(sevenId);
            IRemoteButton eight = new RemoteButton(eightId);
            IRemoteButton clear = new RemoteButton(clearId, ButtonType.SelfLearned, false, ButtonState.Programmed);
            IRemoteButton nine = new RemoteButton(nineId);
            IRemoteButton enter = new RemoteButton(enterId, ButtonType.SelfLearned, false, ButtonState.Programmed);

            CurrentRemote.AddButtons(Name, new List<IRemoteButton>());
            CurrentRemote.AddButton(Name,zero);
            CurrentRemote.AddButton(Name,one);
            CurrentRemote.AddButton(Name,two);
            CurrentRemote.AddButton(Name,three);
            CurrentRemote.AddButton(Name,four);
            CurrentRemote.AddButton(Name,five);
            CurrentRemote.AddButton(Name,six);
            CurrentRemote.AddButton(Name,seven);
            CurrentRemote.AddButton(Name,eight);
            CurrentRemote.AddButton(Name, clear);
            CurrentRemote.AddButton(Name,nine);
            CurrentRemote.AddButton(Name, enter);
            Buttons = new System.Collections.ObjectModel.ObservableCollection<VirtualRemote.Models.Interfaces.IRemoteButton>(CurrentRemote.Buttons[Name]);
        }


        public override void ButtonClicked(object sender)
        {
            IRemoteButton button = (IRemoteButton)sender;
            if (!IsInEditMode && button.IsProgrammed==ButtonState.Programmed)
            {
                if (button.ButtonId.Id == _clearId.Id)
                {
                    ClearSequence();
                }
                else if(button.ButtonId.Id==_enterId.Id)
                {
                    SendSequence();
                }
                else
                {
                    AddToSequence(button);
                }

                PublishButtonClicked(new ButtonPadMessage(Name,PadPosition,button,GetButtonPosition(button.ButtonId)));
            }
            else
            {
                EventAggregatorWrapper.PublishOnUIThread(new ButtonPadMessage(Name, PadPosition, button,GetButtonPosition(button.ButtonId)));
            }
            
        }

        public override void UpdateButton(IButtonId id)
        {
            IRemoteButton newButton = CurrentRemote.GetButton(Name,id);
            int index = Buttons.ToList().FindIndex(b => b.ButtonId.Id == id.Id);
            Buttons.RemoveAt(index);
            Buttons.Insert(index, newButton);
        }

        protected override void UpdateButtonsImpl()
        {
            base.UpdateButtonsImpl();
            ClearSequence();
        }

        private void ClearSequence()
        {
            SequenceVisible = false;
            SequenceText = string.Empty;
            Sequence.Clear();
        }

        private void AddToSequence(IRemoteButton button)
        {
            SequenceVisible = true;
            SequenceText += button.ButtonId.Id.Substring(3);
            Sequence.Add(button);
        }

        private void SendSequence()
        {
            if (Sequence.Count > 0)
            {
                List< IRemoteButton> newSequence = new List<IRemoteButton>();
                newSequence.AddRange(Sequence);
                EventAggregatorWrapper.PublishOnUIThread(new ButtonSequenceMessage(newSequence));
                ClearSequence();
            }
        }

    }
}
