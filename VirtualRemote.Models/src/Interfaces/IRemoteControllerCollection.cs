/*
 * Contract for an ordered set of remotes with a current one that Next and Previous move through.
 * The two peek properties read a neighbour without moving, and CountNotBrandedOfType counts
 * remotes of one type that aren't preprogrammed.
 */
using System.Collections.Generic;
using Tobii.HgbIRLibrary;

namespace VirtualRemote.Models.Interfaces
{
    public interface IRemoteControllerCollection
    {
        int Count { get; }
        IRemoteController Current { get; set; }
        IRemoteController NextRemoteController { get; }
        IRemoteController PreviousRemoteController { get; }
        LinkedList<IRemoteController> Controllers { get; }

        IRemoteController Previous();

        IRemoteController Next();
        LinkedListNode<IRemoteController> Add(IRemoteController remoteController);
        void AddRange(IEnumerable<IRemoteController> remoteControllers);
        bool Remove(IRemoteController remoteController);
        int CountNotBrandedOfType(DeviceType deviceType);
    }
}
