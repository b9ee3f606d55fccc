/*
 * Carries no data: receiving an instance of this type is itself the whole signal.
 */
using EnvironmentalControlApplication.Interop.Interfaces;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class DataAcceptanceChangedMessage : IRemoteMessage
    {
        public DataAcceptanceChangedMessage()
        {
        }
    }
}
