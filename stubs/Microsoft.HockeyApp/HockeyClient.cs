// Stand-in for the crash-reporting and telemetry service client: events and exceptions are
// written to Trace, nothing is sent, and it works whether or not Configure was called.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.HockeyApp
{
    public interface IHockeyClient
    {
        IHockeyClient Configure(string appId);
        void Flush();
        void TrackEvent(string eventName, IDictionary<string, string> properties);
        void TrackException(Exception exception);
        Task<bool> SendCrashesAsync();
    }

    public sealed class HockeyClient : IHockeyClient
    {
        private HockeyClient()
        {
        }

        public static IHockeyClient Current { get; } = new HockeyClient();

        internal string AppId { get; private set; }

        public IHockeyClient Configure(string appId)
        {
            AppId = appId;
            return this;
        }

        // Nothing is queued, so there is nothing to send.
        public void Flush()
        {
        }

        public void TrackEvent(string eventName, IDictionary<string, string> properties)
        {
            var pairs = properties == null
                ? string.Empty
                : string.Concat(properties.Select(p => $" {p.Key}={p.Value}"));
            Trace.WriteLine($"HockeyApp event {eventName}{pairs}");
        }

        public void TrackException(Exception exception)
        {
            Trace.WriteLine($"HockeyApp exception {exception}");
        }

        // No crash reports are stored here, so none are sent.
        public Task<bool> SendCrashesAsync()
        {
            return Task.FromResult(false);
        }
    }

    public static class HockeyAppWorkaroundInitializer
    {
        public static Task InitializeAsync()
        {
            return Task.FromResult(0);
        }
    }
}
