/*
 * Empty message with no data; its type alone is what subscribers react to.
 */
using EnvironmentalControlApplication.Interop.Interfaces;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class UpdateMainViewMessage : IRemoteMessage
    {
        public UpdateMainViewMessage()
        {
        }
    }
}
