/*
 * Keeps remotes in a linked list used as a ring, with a cursor node, _current, that Next, Previous
 * and the Current setter move and that Add, AddRange and Remove reposition. Reads on an empty
 * collection return a new RemoteController that is not added to the list.
 */
using System.Collections.Generic;
using System.Linq;
using Tobii.HgbIRLibrary;
using VirtualRemote.Models.Interfaces;

namespace VirtualRemote.Models
{
    public class RemoteControllerCollection : IRemoteControllerCollection
    {
        private readonly LinkedList<IRemoteController> _remoteControllers;
        private LinkedListNode<IRemoteController> _current;

        public RemoteControllerCollection()
        {
            _remoteControllers = new LinkedList<IRemoteController>();
        }

        public IRemoteController Current
        {
            get
            {
                if (_remoteControllers.Count > 0)
                {
                    return _current.Value;
                }
                return new RemoteController();
            }
            set
            {
                var steps = 0;
                // Steps forward at most Count times, comparing references. A remote that isn't in
                // the list brings the cursor back to where it started, e.g. three Next calls with
                // three remotes.
                while (_current.Value != value && steps < _remoteControllers.Count)
                {
                    Next();
                    steps++;
                }
            }
        }

        public IRemoteController NextRemoteController
        {
            // Past the last node Next is null, so the first node is used; PreviousRemoteController
            // wraps the other way.
            get { return _remoteControllers.Count > 0 ? (_current.Next ?? _current.List.First).Value : new RemoteController(); }
        }

        public IRemoteController PreviousRemoteController
        {
            get { return _remoteControllers.Count > 0 ? (_current.Previous ?? _current.List.Last).Value : new RemoteController(); }
        }

        public LinkedList<IRemoteController> Controllers
        {
            get { return _remoteControllers; }
        }

        public int Count
        {
            get { return _remoteControllers.Count; }
        }

        public IRemoteController Next()
        {
            if (_remoteControllers.Count > 0)
            {
                _current = _current.Next ?? _current.List.First;
                return _current.Value;
            }
            return new RemoteController();
        }

        public IRemoteController Previous()
        {
            if (_remoteControllers.Count > 0)
            {
                _current = _current.Previous ?? _current.List.Last;
                return _current.Value;
            }
            return new RemoteController();
        }

        public LinkedListNode<IRemoteController> Add(IRemoteController remoteController)
        {
            if (_remoteControllers.Count == 0)
            {
                _current = _remoteControllers.AddFirst(remoteController);
            }
            else if((_remoteControllers.Count % 2) == 0)
            {
                _current = _remoteControllers.AddAfter(_current, remoteController);
            }
            else if ((_remoteControllers.Count % 2) == 1)
            {
                _current = _remoteControllers.AddBefore(_current, remoteController);
            } 
            return _current;
        }

        public void AddRange(IEnumerable<IRemoteController> remoteControllers)
        {
            foreach (var remoteController in remoteControllers)
            {
                // Each remote goes after the one added before it, so adding X and Y with A current
                // gives A X Y, with Y current.
                _current = _remoteControllers.Count == 0 ? _remoteControllers.AddFirst(remoteController) : _remoteControllers.AddAfter(_current, remoteController);
            }
        }

        public bool Remove(IRemoteController remoteController)
        {
            var toBeRemoved = _remoteControllers.Find(remoteController);

            // When the current remote is removed and others remain, the cursor first moves to the
            // one before it, wrapping to the last node.
            if (toBeRemoved != null && toBeRemoved.Value.Equals(_current.Value) && _remoteControllers.Count > 1)
            {
                _current = _remoteControllers.Find(PreviousRemoteController);
            }

            return _remoteControllers.Remove(remoteController);
        }

        public int CountNotBrandedOfType(DeviceType deviceType)
        {
            // A ModelIndex of 0 is what counts as not preprogrammed.
            return _remoteControllers.Count(n => n.DeviceType == deviceType && !n.IsPreprogrammed);
        }
    }
}
