using System.Windows;
using System.Windows.Interactivity;

namespace EnvironmentalControlApplication.Utilities
{
    /// <summary>
    /// EventTrigger class for Any Routed event
    /// </summary>
    public class RoutedEventTrigger : EventTriggerBase<DependencyObject>
    {
        private RoutedEvent _routedEvent;
        /// <summary>
        /// Gets or sets the routed event.
        /// </summary>
        /// <value>
        /// The routed event.
        /// </value>
        public RoutedEvent RoutedEvent
        {
            get { return _routedEvent; }
            set { _routedEvent = value; }
        }

        /// <summary>
        /// Bind the OnRoutedEvent event handler to the associated object.
        /// </summary>
        /// <param name="sender">Ui Element</param>
        /// <param name="args">EventArgs for routed event</param>
        public void OnRoutedEvent(object sender, RoutedEventArgs args)
        {
            OnEvent(args);
        }

        protected override void OnAttached()
        {
            Behavior behavior = this.AssociatedObject as Behavior;
            FrameworkElement associatedElement = this.AssociatedObject as FrameworkElement;

            if (null != behavior)
            {
                associatedElement = ((IAttachedObject)behavior).AssociatedObject as FrameworkElement;
            }

            if (null == associatedElement)
            {
                throw new System.ArgumentException
                  ("Routed Event trigger can only be associated to framework elements");
            }

            if (null != RoutedEvent)
            {
                associatedElement.AddHandler(RoutedEvent, new RoutedEventHandler(OnRoutedEvent));
            }
        }

        protected override string GetEventName()
        {
            return RoutedEvent.Name;
        }
    }
}
