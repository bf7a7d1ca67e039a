/*
 * A message input control with three handlers: completing the text entry, adding an attachment and
 * deleting one. Each picks a parameter (CommandParameter if set, otherwise the event args), asks
 * the shared Command whether it can run, raises its own event, and then executes the command. All
 * three handlers work through the one bindable Command. The control also manages focus on
 * msgTextInput, and on iOS its height follows that input.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageInputView : ContentView
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(ImageButton), default(ICommand), BindingMode.OneWay, null,
            (bindable, oldValue, newValue) =>
            {
            }, null, null);

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object),
            typeof(ImageButton), default(object));

        public MessageInputView()
        {
            InitializeComponent();
            // On iOS the view's HeightRequest is bound one way to the msgTextInput Height, so the
            // view resizes as the text input resizes.
            if (Device.RuntimePlatform == Device.iOS)
            {
                this.SetBinding(HeightRequestProperty, new Binding("Height", BindingMode.OneWay, source: msgTextInput));
            }
        }

        public void Handle_Completed(object sender, EventArgs args)
        {
            object parameter;
            if (CommandParameter != null)
            {
                // If a command parameter was explicitly set, use that.
                parameter = CommandParameter;
            }
            else
            {
                // If not, just pass the EventArgs to the callback.
                parameter = args;
            }

            // With no Command bound, the `?? true` lets the check pass, so Tapped still fires and
            // only Execute is skipped. If a bound command returns false from CanExecute, both the
            // event and Execute are suppressed.
            if (Command?.CanExecute(parameter) ?? true)
            {
                Tapped?.Invoke(this, args);
                Command?.Execute(parameter);
            }

            // Focus is requested again whether or not the command ran.
            msgTextInput.Focus();
        }

        public event EventHandler<EventArgs> Tapped;
        public event EventHandler<EventArgs> AttachmentTapped;
        public event EventHandler<EventArgs> DeleteTapped;

        /// <summary>
        /// Handle_Completed, AddAttachment and DeleteAttachment all execute this same command. When
        /// CommandParameter is set, all three pass that same value.
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand) GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public void AddAttachment(object sender, EventArgs args)
        {
            object parameter;
            if (CommandParameter != null)
            {
                // If a command parameter was explicitly set, use that.
                parameter = CommandParameter;
            }
            else
            {
                // If not, just pass the EventArgs to the callback.
                parameter = args;
            }

            if (Command?.CanExecute(parameter) ?? true)
            {
                AttachmentTapped?.Invoke(this, args);
                Command?.Execute(parameter);
            }

            // Unlike Handle_Completed, focus is requested again only when the input already has
            // it.
            if (msgTextInput.IsFocused)
            {
                msgTextInput.Focus();
            }
        }

        public void DeleteAttachment(object sender, EventArgs args)
        {
            object parameter;
            if (CommandParameter != null)
            {
                // If a command parameter was explicitly set, use that.
                parameter = CommandParameter;
            }
            else
            {
                // If not, just pass the EventArgs to the callback.
                parameter = args;
            }

            if (Command?.CanExecute(parameter) ?? true)
            {
                DeleteTapped?.Invoke(this, args);
                Command?.Execute(parameter);
            }

            if (msgTextInput.IsFocused)
            {
                msgTextInput.Focus();
            }
        }

        protected void OnButtonTapped(object sender, EventArgs args)
        {
        }

        public void UnFocusEntry()
        {
            msgTextInput?.Unfocus();
        }
    }
}
