/*
 * A view holding an ActivityIndicator above a Label, hidden until IsLoading is set. Each bindable
 * property passes its new value straight to an inner control: IsLoading to the view's visibility
 * and the spinner's running state, and the colour and text properties to the spinner and label.
 */
using Xamarin.Forms;

namespace Velteno.UI
{
    /// <summary>
    /// A spinner with a caption, shown only while IsLoading is set.
    /// </summary>
    public class LoadingIndicator : ContentView
    {
        /// <summary>
        /// Visibility and spinning change together, so the view is never hidden while spinning or
        /// shown while still.
        /// </summary>
        public static readonly BindableProperty IsLoadingProperty =
            BindableProperty.Create(nameof(IsLoading), typeof(bool), typeof(LoadingIndicator), false,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (LoadingIndicator)bindable;
                    view.IsVisible = (bool)newValue;
                    view._indicator.IsRunning = (bool)newValue;
                });

        public static readonly BindableProperty LoadingIndicatorColorProperty =
            BindableProperty.Create(nameof(LoadingIndicatorColor), typeof(Color), typeof(LoadingIndicator), Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((LoadingIndicator)bindable)._indicator.Color = (Color)newValue);

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(LoadingIndicator), null,
                propertyChanged: (bindable, oldValue, newValue) => ((LoadingIndicator)bindable)._label.Text = (string)newValue);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(LoadingIndicator), Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((LoadingIndicator)bindable)._label.TextColor = (Color)newValue);

        /// <summary>
        /// The inner controls are field-initialized, so they exist before any property callback on
        /// an instance can reach them.
        /// </summary>
        private readonly ActivityIndicator _indicator = new ActivityIndicator { HorizontalOptions = LayoutOptions.Center };
        private readonly Label _label = new Label { HorizontalTextAlignment = TextAlignment.Center };

        public LoadingIndicator()
        {
            // Starts hidden because IsLoading's default of false never fires its change callback,
            // which would otherwise be what hides the view.
            IsVisible = false;
            Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { _indicator, _label }
            };
        }

        public bool IsLoading
        {
            get => (bool)GetValue(IsLoadingProperty);
            set => SetValue(IsLoadingProperty, value);
        }

        public Color LoadingIndicatorColor
        {
            get => (Color)GetValue(LoadingIndicatorColorProperty);
            set => SetValue(LoadingIndicatorColorProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }
    }
}
