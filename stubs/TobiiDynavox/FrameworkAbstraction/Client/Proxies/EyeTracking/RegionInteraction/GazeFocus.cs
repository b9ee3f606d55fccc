// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction
{
    /// <summary>
    /// The attached gaze-focus event, raised on a button when gaze enters or leaves it. No eye
    /// tracker is attached here, so the mouse pointer stands for the gaze point: the pointer
    /// entering a button is gaze gained, leaving it is gaze lost.
    /// </summary>
    public static class GazeFocus
    {
        public static readonly RoutedEvent HasGazeFocusChangedEvent = EventManager.RegisterRoutedEvent(
            "HasGazeFocusChanged", RoutingStrategy.Bubble, typeof(HasGazeFocusChangedEventHandler), typeof(GazeFocus));

        static GazeFocus()
        {
            EventManager.RegisterClassHandler(typeof(Button), UIElement.MouseEnterEvent, new MouseEventHandler(OnMouseEnter));
            EventManager.RegisterClassHandler(typeof(Button), UIElement.MouseLeaveEvent, new MouseEventHandler(OnMouseLeave));
        }

        public static void AddHasGazeFocusChangedHandler(DependencyObject element, HasGazeFocusChangedEventHandler handler)
        {
            ((UIElement)element).AddHandler(HasGazeFocusChangedEvent, handler);
        }

        public static void RemoveHasGazeFocusChangedHandler(DependencyObject element, HasGazeFocusChangedEventHandler handler)
        {
            ((UIElement)element).RemoveHandler(HasGazeFocusChangedEvent, handler);
        }

        private static void OnMouseEnter(object sender, MouseEventArgs e)
        {
            ((UIElement)sender).RaiseEvent(new HasGazeFocusChangedEventArgs(sender, true));
        }

        private static void OnMouseLeave(object sender, MouseEventArgs e)
        {
            ((UIElement)sender).RaiseEvent(new HasGazeFocusChangedEventArgs(sender, false));
        }
    }
}
