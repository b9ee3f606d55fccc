/*
 * Carries a count of remotes; Count is get-only, so it is fixed at construction.
 */
using EnvironmentalControlApplication.Interop.Interfaces;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class RemotesCountMessage : IRemoteMessage
    {
        public RemotesCountMessage(int count)
        {
            Count = count;
        }

        public int Count { get; }
    }
}
