/*
 * Forwards subscription and publishing calls to a Caliburn.Micro IEventAggregator by binding each
 * of its methods to a delegate property in the constructor, and every wrapper method just invokes
 * the matching delegate. The delegates are bound to the one aggregator instance passed in. Their
 * setters are private, so that binding never changes after construction, while the public getters
 * let callers reach the delegates directly.
 */
using System;
using Caliburn.Micro;

namespace EnvironmentalControlApplication.Interop
{
    public class EventAggregatorWrapper : IEventAggregatorWrapper
    {
        public EventAggregatorWrapper(IEventAggregator eventAggregator)
        {
            SubscribeDelegate = eventAggregator.Subscribe;
            UnsubscribeDelegate = eventAggregator.Unsubscribe;
            PublishOnUiDelegate = eventAggregator.PublishOnUIThread;
            PublishOnBackgroundThreadDelegate = eventAggregator.PublishOnBackgroundThread;
            PublishOnCurrentThreadDelegate = eventAggregator.PublishOnCurrentThread;
            HandlerExistsForDelegate = eventAggregator.HandlerExistsFor;
        }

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

        /// <summary>
        /// Explicit interface implementation: this method and the background-thread variant can
        /// only be called through an IEventAggregatorWrapper reference, not on the concrete type.
        /// </summary>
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
