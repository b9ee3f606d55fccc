/*
 * Empty message published after a named button is stored in the current remote.
 */
using EnvironmentalControlApplication.Interop.Interfaces;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class UpdateButtonMessage : IRemoteMessage
    {
        public UpdateButtonMessage()
        {
        }
    }
}
