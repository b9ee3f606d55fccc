/*
 * Stops move events from reaching the attached element: mouse moves only while the left button is
 * held, and every touch move.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace EnvironmentalControlApplication.Views.Behaviors
{
    public class PreventMouseMoveOnPressedBehavior : Behavior<UIElement>
    {
        protected override void OnAttached()
        {
            base.AssociatedObject.PreviewMouseMove += (sender, e) =>
            {
                // Marking the preview event handled keeps the move from being processed further
                // during a press.
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    e.Handled = true;
                }
            };

            // Touch moves are blocked unconditionally, with no pressed check.
            base.AssociatedObject.PreviewTouchMove += (sender, e) =>
            {
                e.Handled = true;
            };
        }
    }
}
