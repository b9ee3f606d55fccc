/*
 * Treats two buttons as equal when their ButtonId strings match, and hashes that same string so
 * Equals and GetHashCode always agree.
 */
using System.Collections.Generic;
using VirtualRemote.Models.Interfaces;

namespace VirtualRemote.Models
{
    public class ButtonIdComparer : IEqualityComparer<IRemoteButton>
    {
        public bool Equals(IRemoteButton x, IRemoteButton y)
        {
            return x.ButtonId.Id == y.ButtonId.Id;
        }

        public int GetHashCode(IRemoteButton button)
        {
            return button.ButtonId.Id.GetHashCode();
        }
    }
}
