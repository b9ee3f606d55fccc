/*
 * Runs a numeric keypad that collects digit presses into a pending sequence and sends it as one
 * message. Outside edit mode, a press on a programmed button is routed to one of three actions.
 * Clear empties the sequence, Enter publishes a copy of it and then clears it, and any other key
 * appends to it. Sequence holds the pressed buttons, and SequenceText and SequenceVisible mirror
 * it for the view. A reload through UpdateButtonsImpl also drops any pending sequence.
 */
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

        /// <summary>
        /// Only the Id strings of these two ids are used, to recognise the Clear and Enter keys in
        /// ButtonClicked.
        /// </summary>
        private readonly ButtonId _clearId;
        private readonly ButtonId _enterId;

        #endregion

        #region Fields

        private string _sequenceText;
        private bool _sequenceVisible;

        #endregion

        #region PublicProperties

        /// <summary>
        /// Raises a change notification on every set so the bound display updates as digits are
        /// added or cleared.
        /// </summary>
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

        /// <summary>
        /// Holds the pressed buttons in click order. The list instance is reused: ClearSequence
        /// empties it in place rather than replacing it.
        /// </summary>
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
            // Starting outside edit mode means clicks build a sequence until edit mode is entered.
            IsInEditMode = false;
        }

        public override void CreateButtonSet()
        {
            ButtonId key1Id = new ButtonId(PadButton.Key1);
            ButtonId key2Id = new ButtonId(PadButton.Key2);
            ButtonId key3Id = new ButtonId(PadButton.Key3);
            ButtonId key4Id = new ButtonId(PadButton.Key4);
            ButtonId key5Id = new ButtonId(PadButton.Key5);
            ButtonId key6Id = new ButtonId(PadButton.Key6);
            ButtonId key7Id = new ButtonId(PadButton.Key7);
            ButtonId key8Id = new ButtonId(PadButton.Key8);
            ButtonId key9Id = new ButtonId(PadButton.Key9);
            ButtonId key0Id = new ButtonId(PadButton.Key0);
            ButtonId clearId = new ButtonId(PadButton.Clear);
            ButtonId enterId = new ButtonId(PadButton.Enter);

            IRemoteButton key1 = new RemoteButton(key1Id);
            IRemoteButton key2 = new RemoteButton(key2Id);
            IRemoteButton key3 = new RemoteButton(key3Id);
            IRemoteButton key4 = new RemoteButton(key4Id);
            IRemoteButton key5 = new RemoteButton(key5Id);
            IRemoteButton key6 = new RemoteButton(key6Id);
            IRemoteButton key7 = new RemoteButton(key7Id);
            IRemoteButton key8 = new RemoteButton(key8Id);
            IRemoteButton key9 = new RemoteButton(key9Id);
            // Clear and Enter are created as SelfLearned and already Programmed, so they pass the
            // Programmed check in ButtonClicked. The digit keys keep the default state of the
            // single-argument constructor.
            IRemoteButton clear = new RemoteButton(clearId, ButtonType.SelfLearned, false, ButtonState.Programmed);
            IRemoteButton key0 = new RemoteButton(key0Id);
            IRemoteButton enter = new RemoteButton(enterId, ButtonType.SelfLearned, false, ButtonState.Programmed);

            CurrentRemote.AddButtons(Name, new List<IRemoteButton>());
            CurrentRemote.AddButton(Name,key1);
            CurrentRemote.AddButton(Name,key2);
            CurrentRemote.AddButton(Name,key3);
            CurrentRemote.AddButton(Name,key4);
            CurrentRemote.AddButton(Name,key5);
            CurrentRemote.AddButton(Name,key6);
            CurrentRemote.AddButton(Name,key7);
            CurrentRemote.AddButton(Name,key8);
            CurrentRemote.AddButton(Name,key9);
            CurrentRemote.AddButton(Name, clear);
            CurrentRemote.AddButton(Name,key0);
            CurrentRemote.AddButton(Name, enter);
            Buttons = new System.Collections.ObjectModel.ObservableCollection<VirtualRemote.Models.Interfaces.IRemoteButton>(CurrentRemote.Buttons[Name]);
        }


        public override void ButtonClicked(object sender)
        {
            IRemoteButton button = (IRemoteButton)sender;
            // The base ButtonClicked is not called here, so number-pad clicks never set the
            // continuous-sending flag. In edit mode, or for a button that is not Programmed, no
            // sequence change happens.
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

                // Enter therefore both publishes the sequence and is reported as a click, after
                // SendSequence has already cleared the sequence.
                PublishButtonClicked(new ButtonPadMessage(Name,PadPosition,button,GetButtonPosition(button.ButtonId)));
            }
            else
            {
                // In edit mode or for unprogrammed buttons, the click is still published so other
                // listeners can react to it.
                EventAggregatorWrapper.PublishOnUIThread(new ButtonPadMessage(Name, PadPosition, button,GetButtonPosition(button.ButtonId)));
            }
            
        }

        public override void UpdateButton(IButtonId id)
        {
            IRemoteButton newButton = CurrentRemote.GetButton(Name,id);
            // Replacing the button at the same index keeps its grid position. If the id is not in
            // Buttons, FindIndex returns -1 and RemoveAt throws ArgumentOutOfRangeException.
            int index = Buttons.ToList().FindIndex(b => b.ButtonId.Id == id.Id);
            Buttons.RemoveAt(index);
            Buttons.Insert(index, newButton);
        }

        protected override void UpdateButtonsImpl()
        {
            base.UpdateButtonsImpl();
            // Runs after the base reload so that digits typed against the old button set are not
            // kept.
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
            // Appends the id string with its first three characters removed. An id shorter than
            // three characters makes Substring throw, and an id of exactly three characters adds
            // nothing.
            SequenceText += button.ButtonId.Id.Substring(3);
            Sequence.Add(button);
        }

        private void SendSequence()
        {
            if (Sequence.Count > 0)
            {
                // The copy is needed because ClearSequence empties Sequence in place right after
                // publishing. Without it, the message's list would be emptied too. An empty
                // sequence publishes nothing.
                List< IRemoteButton> newSequence = new List<IRemoteButton>();
                newSequence.AddRange(Sequence);
                EventAggregatorWrapper.PublishOnUIThread(new ButtonSequenceMessage(newSequence));
                ClearSequence();
            }
        }

    }
}
