// Stand-in for the behaviours SDK (System.Windows.Interactivity): an object that can be attached to an element.
namespace System.Windows.Interactivity
{
    public interface IAttachedObject
    {
        DependencyObject AssociatedObject { get; }
        void Attach(DependencyObject dependencyObject);
        void Detach();
    }
}
