using System;

namespace EnvironmentalControlApplication.Interop
{
    public class EventAggregatorWrapper : IEventAggregatorWrapper
    {
        public Action<object> SubscribeDelegate { get; private set; }

        public Action<object> UnsubscribeDelegate { get; private set; }

        public Action<object> PublishOnUiDelegate { get; private set; }

        public Action<object> PublishOnBackgroundThreadDelegate { get; private set; }

        public Action<object> PublishOnCurrentThreadDelegate { get; private set; }

        public Func<Type, bool> HandlerExistsForDelegate { get; private set; }

        public void Subscribe(object subscriber)
        {
            SubscribeDelegate(subscriber);
        }

        public void Unsubscribe(object subscriber)
        {
            UnsubscribeDelegate(subscriber);
        }

        public void PublishOnUIThread(object message)
        {
            PublishOnUiDelegate(message);
        }

        void IEventAggregatorWrapper.PublishOnCurrentThread(object message)
        {
            PublishOnCurrentThreadDelegate(message);
        }

        void IEventAggregatorWrapper.PublishOnBackgroundThread(object message)
        {
            PublishOnBackgroundThreadDelegate(message);
        }

        public bool HandlerExistsFor(Type messageType)
        {
            return HandlerExistsForDelegate(messageType);
        }
    }
}
