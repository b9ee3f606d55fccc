// Stand-in for the behaviours SDK (System.Windows.Interactivity): a trigger that attaches to an object and, when its event
// occurs, invokes its actions.
using System.Collections.Generic;

namespace System.Windows.Interactivity
{
    public abstract class TriggerAction
    {
        protected abstract void Invoke(object parameter);

        internal void CallInvoke(object parameter)
        {
            Invoke(parameter);
        }
    }

    public abstract class EventTriggerBase<T> : IAttachedObject where T : DependencyObject
    {
        public List<TriggerAction> Actions { get; } = new List<TriggerAction>();

        protected T AssociatedObject { get; private set; }

        DependencyObject IAttachedObject.AssociatedObject => AssociatedObject;

        /// <summary>
        /// Attaching here subscribes to no event and GetEventName is never called; the SDK's
        /// trigger hooks the event it names, whereas here actions run only when a subclass calls
        /// OnEvent.
        /// </summary>
        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == AssociatedObject)
            {
                return;
            }

            if (AssociatedObject != null)
            {
                throw new InvalidOperationException("The trigger is already attached to another object.");
            }

            if (dependencyObject != null && !(dependencyObject is T))
            {
                throw new InvalidOperationException($"The trigger can only be attached to a {typeof(T).Name}.");
            }

            AssociatedObject = (T)dependencyObject;
            OnAttached();
        }

        public void Detach()
        {
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected abstract string GetEventName();

        /// <summary>Fires the trigger: invokes each action with the event's arguments.</summary>
        protected virtual void OnEvent(EventArgs e)
        {
            foreach (var action in Actions.ToArray())
            {
                action.CallInvoke(e);
            }
        }
    }
}
