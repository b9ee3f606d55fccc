/*
 * Focuses the attached element on any mouse press, which pulls focus off a text box it contains.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace EnvironmentalControlApplication.Views.Controls
{
    public class RemoveFocusFromTextBoxBehavior : Behavior<FrameworkElement>
    {
        protected override void OnAttached()
        {
            base.AssociatedObject.MouseDown += (sender, e) =>
            {
                // Focus only succeeds if the element is focusable.
                base.AssociatedObject.Focus();
            };
        }
    }
}
