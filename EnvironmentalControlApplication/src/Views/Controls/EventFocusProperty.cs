/*
 * Attached property that moves keyboard focus to a chosen control when its host element is pressed
 * with the mouse. Setting the property hooks a PreviewMouseDown handler that reads the current
 * target at press time and focuses it if set.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Controls
{
    public class EventFocusProperty
    {
        public static readonly DependencyProperty ElementToFocusProperty =
            DependencyProperty.RegisterAttached("ElementToFocus",
                typeof(Control),
                typeof(EventFocusProperty),
                new UIPropertyMetadata(null, ElementToFocusPropertyChanged));

        public static Control GetElementToFocus(FrameworkElement element)
        {
            return (Control)element.GetValue(ElementToFocusProperty);
        }

        public static void SetElementToFocus(FrameworkElement element, Control value)
        {
            element.SetValue(ElementToFocusProperty, value);
        }

        public static void ElementToFocusPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Hosts that are not FrameworkElements are ignored and get no handler.
            var element = sender as FrameworkElement;
            if (element == null)
                return;

            // Each change of the property adds another handler; because each handler reads the
            // value when pressed, clearing the property to null makes presses do nothing.
            element.PreviewMouseDown += (s, args) =>
            {
                var ctrl = GetElementToFocus(element);
                if (ctrl != null)
                {
                    ctrl.Focus();
                }
            };
        }
    }
}
