#region References

using System;
using Xamarin.Forms;

#endregion

namespace Velteno.Behaviours
{
    /// <summary>
    /// A base implementation of behavior for various controls
    /// This will give the BehaviorBase a reference to the object that the behavior
    /// is attached to, this is useful for manipulation during the behavior interactions
    /// </summary>
    /// <typeparam name="T">Class that inherits from BehaviorBase</typeparam>
    public class BehaviorBase<T> : Behavior<T> where T : BindableObject
    {
        /// <summary>
        /// Gets the associatedObject
        /// </summary>
        public T AssociatedObject { get; private set; }

        /// <summary>
        /// Hook onAttachedTo to attach the events to be triggered
        /// </summary>
        /// <param name="bindable">The object that is being bound to</param>
        protected override void OnAttachedTo(T bindable)
        {
            base.OnAttachedTo(bindable);
            AssociatedObject = bindable;

            // A context set before attaching raised no event this behavior saw, so it is copied
            // now.
            if (bindable.BindingContext != null)
            {
                BindingContext = bindable.BindingContext;
            }

            // Must be removed in OnDetachingFrom, or the element keeps this behavior reachable and
            // keeps calling it.
            bindable.BindingContextChanged += OnBindingContextChanged;
        }

        /// <summary>
        /// Hook onDetachingFrom to remove the events
        /// </summary>
        /// <param name="bindable">The object that is being unbound from</param>
        protected override void OnDetachingFrom(T bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.BindingContextChanged -= OnBindingContextChanged;
            // Cleared only after unsubscribing, so the event handler never runs with a null
            // AssociatedObject.
            AssociatedObject = null;
        }

        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            OnBindingContextChanged();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Mirrors the element's current context, so bindings declared on the behavior follow
            // the element.
            BindingContext = AssociatedObject.BindingContext;
        }
    }
}
