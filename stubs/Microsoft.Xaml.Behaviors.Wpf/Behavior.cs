// Stands in for Microsoft.Xaml.Behaviors.Behavior<T> (WPF behaviours, not served): a behaviour that
// is attached to one element and told when it is attached and detached.
using System;
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    public abstract class Behavior<T> : DependencyObject where T : DependencyObject
    {
        /// <summary>The element the behaviour is attached to; null while detached.</summary>
        protected T AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject is not T associatedObject)
            {
                throw new InvalidOperationException($"{GetType().Name} attaches only to {typeof(T).Name}.");
            }

            AssociatedObject = associatedObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }
}
