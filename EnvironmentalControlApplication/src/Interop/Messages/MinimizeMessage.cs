/*
 * Message with no data; its type alone is what subscribers react to.
 */
using EnvironmentalControlApplication.Interop.Interfaces;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class MinimizeMessage : IRemoteMessage
    {
        public MinimizeMessage()
        {
        }
    }
}
