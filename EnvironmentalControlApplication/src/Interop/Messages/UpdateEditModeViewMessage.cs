/*
 * Carries no data; receiving this type alone is the whole signal.
 */
using EnvironmentalControlApplication.Interop.Interfaces;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class UpdateEditModeViewMessage : IRemoteMessage
    {
        public UpdateEditModeViewMessage()
        {
        }
    }
}
