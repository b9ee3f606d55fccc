using System;

namespace EnvironmentalControlApplication.Interop
{
    /// <summary>
    /// The event aggregator behind an interface, so view models can be given a replacement.
    /// </summary>
    public interface IEventAggregatorWrapper
    {
        void Subscribe(object subscriber);

        void Unsubscribe(object subscriber);

        void PublishOnUIThread(object message);

        void PublishOnBackgroundThread(object message);

        void PublishOnCurrentThread(object message);

        bool HandlerExistsFor(Type messageType);
    }
}
