/*
 * Bridges a view event, chosen by name at run time, to an ICommand. Attaching the behavior or
 * renaming EventName looks the event up by reflection and adds a handler built from OnEvent.
 * Detaching or renaming removes that handler again through the one stored delegate.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace Velteno.Behaviours
{
    /// <summary>
    /// Runs Command when the attached view raises the event named by EventName, passing the event
    /// arguments.
    /// </summary>
    public class EventToCommandBehavior : BehaviorBase<View>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior), null, propertyChanged: OnEventNameChanged);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior), null);

        /// <summary>
        /// The delegate added to the event. It is kept because removal needs the same instance, and
        /// it is null while nothing is registered.
        /// </summary>
        private Delegate _eventHandler;

        public string EventName
        {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            // If EventName was set while AssociatedObject was still null, RegisterEvent returned
            // early, so registration is tried again here.
            RegisterEvent(EventName);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            DeregisterEvent(EventName);
            base.OnDetachingFrom(bindable);
        }

        private void RegisterEvent(string name)
        {
            if (string.IsNullOrWhiteSpace(name) || AssociatedObject == null)
            {
                return;
            }

            var eventInfo = AssociatedObject.GetType().GetRuntimeEvent(name);
            if (eventInfo == null)
            {
                // Thrown when the view's runtime type has no event with this name, so a misspelled
                // EventName fails loudly rather than silently.
                throw new ArgumentException($"EventToCommandBehavior: can't register the '{name}' event.");
            }
            var methodInfo = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent));
            // OnEvent takes (object, object), and CreateDelegate binds it to this instance under
            // the event's own handler type; this succeeds for handler types whose two parameters
            // are reference types that object can accept.
            _eventHandler = methodInfo.CreateDelegate(eventInfo.EventHandlerType, this);
            eventInfo.AddEventHandler(AssociatedObject, _eventHandler);
        }

        private void DeregisterEvent(string name)
        {
            if (string.IsNullOrWhiteSpace(name) || _eventHandler == null || AssociatedObject == null)
            {
                return;
            }

            var eventInfo = AssociatedObject.GetType().GetRuntimeEvent(name);
            // If the event cannot be found on the type, removal is skipped, but the stored
            // delegate is still cleared.
            eventInfo?.RemoveEventHandler(AssociatedObject, _eventHandler);
            _eventHandler = null;
        }

        private void OnEvent(object sender, object eventArgs)
        {
            // The event arguments are passed to both CanExecute and Execute; with no command set,
            // the event is ignored.
            if (Command != null && Command.CanExecute(eventArgs))
            {
                Command.Execute(eventArgs);
            }
        }

        private static void OnEventNameChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var behavior = (EventToCommandBehavior)bindable;
            // The old name is deregistered before the new one is registered, because RegisterEvent
            // overwrites _eventHandler and the old handler could no longer be removed afterwards.
            behavior.DeregisterEvent((string)oldValue);
            behavior.RegisterEvent((string)newValue);
        }
    }
}
