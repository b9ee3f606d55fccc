/*
 * Carries no data; receiving this type is itself the signal.
 */
using EnvironmentalControlApplication.Interop.Interfaces;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class TutorialDoneMessage : IRemoteMessage
    {
        public TutorialDoneMessage()
        {
        }
    }
}
