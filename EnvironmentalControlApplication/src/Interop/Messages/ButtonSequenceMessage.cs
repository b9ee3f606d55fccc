/*
 * Carries an ordered list of remote buttons; the list is stored by reference, so later changes to
 * it show through Sequence.
 */
using System.Collections.Generic;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class ButtonSequenceMessage
    {
        public ButtonSequenceMessage(List<IRemoteButton> sequence)
        {
            Sequence = sequence;
        }

        public List<IRemoteButton> Sequence { get; set; }
    }
}
