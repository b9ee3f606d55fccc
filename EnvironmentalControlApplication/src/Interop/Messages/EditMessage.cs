/*
 * Carries no data; the message type itself is the signal.
 */
using EnvironmentalControlApplication.Interop.Interfaces;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class EditMessage : IRemoteMessage
    {
        public EditMessage()
        {
        }
    }
}
