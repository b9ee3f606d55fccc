/*
 * Message asking to move to the previous or next remote device; its direction is fixed at
 * construction.
 */
using EnvironmentalControlApplication.Interop.Interfaces;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class ChangeDeviceMessage : IRemoteMessage
    {
        public ChangeDeviceMessage(ChangeDirection direction)
        {
            Direction = direction;
        }

        public ChangeDirection Direction { get; private set; }
    }
}
