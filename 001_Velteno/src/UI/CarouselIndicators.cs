/*
 * Draws a centered horizontal row of image dots, one per item of ItemsSource. Every bindable
 * property shares one change handler, which throws the dots away and builds them again from the
 * current values. So any change, Position included, redraws the whole row.
 */
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace Velteno.UI
{
    /// <summary>
    /// One dot per item of ItemsSource; the dot at Position shows SelectedIndicator, the others
    /// UnselectedIndicator.
    /// </summary>
    public class CarouselIndicators : StackLayout
    {
        /// <summary>
        /// Height and width apply to every dot alike, selected or not.
        /// </summary>
        public static readonly BindableProperty IndicatorHeightProperty =
            BindableProperty.Create(nameof(IndicatorHeight), typeof(double), typeof(CarouselIndicators), 0.0, propertyChanged: OnChanged);

        public static readonly BindableProperty IndicatorWidthProperty =
            BindableProperty.Create(nameof(IndicatorWidth), typeof(double), typeof(CarouselIndicators), 0.0, propertyChanged: OnChanged);

        public static readonly BindableProperty SelectedIndicatorProperty =
            BindableProperty.Create(nameof(SelectedIndicator), typeof(string), typeof(CarouselIndicators), null, propertyChanged: OnChanged);

        public static readonly BindableProperty UnselectedIndicatorProperty =
            BindableProperty.Create(nameof(UnselectedIndicator), typeof(string), typeof(CarouselIndicators), null, propertyChanged: OnChanged);

        /// <summary>
        /// Position is only compared with each dot's index. A value below 0, or at or past the item
        /// count, selects no dot; for example, Position 3 with three items draws three unselected
        /// dots.
        /// </summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(int), typeof(CarouselIndicators), 0, propertyChanged: OnChanged);

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselIndicators), null, propertyChanged: OnChanged);

        public CarouselIndicators()
        {
            // Dots sit side by side, and the row is centered horizontally in its parent.
            Orientation = StackOrientation.Horizontal;
            HorizontalOptions = LayoutOptions.Center;
        }

        public double IndicatorHeight
        {
            get => (double)GetValue(IndicatorHeightProperty);
            set => SetValue(IndicatorHeightProperty, value);
        }

        public double IndicatorWidth
        {
            get => (double)GetValue(IndicatorWidthProperty);
            set => SetValue(IndicatorWidthProperty, value);
        }

        public string SelectedIndicator
        {
            get => (string)GetValue(SelectedIndicatorProperty);
            set => SetValue(SelectedIndicatorProperty, value);
        }

        public string UnselectedIndicator
        {
            get => (string)GetValue(UnselectedIndicatorProperty);
            set => SetValue(UnselectedIndicatorProperty, value);
        }

        public int Position
        {
            get => (int)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        private static void OnChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (CarouselIndicators)bindable;
            // ItemsSource may be any IEnumerable, so it is counted by enumerating it on every
            // change; a null source gives zero dots. Adding or removing items inside the same
            // collection does not redraw; only setting a property does.
            var count = view.ItemsSource?.Cast<object>().Count() ?? 0;
            // Clearing first keeps the row at exactly count images after each redraw.
            view.Children.Clear();
            for (var i = 0; i < count; i++)
            {
                // With Position 1 and three items, indices 0, 1 and 2 get Unselected, Selected and
                // Unselected. The string sources become ImageSource through its implicit
                // conversion from string.
                view.Children.Add(new Image
                {
                    HeightRequest = view.IndicatorHeight,
                    WidthRequest = view.IndicatorWidth,
                    Source = i == view.Position ? view.SelectedIndicator : view.UnselectedIndicator
                });
            }
        }
    }
}
