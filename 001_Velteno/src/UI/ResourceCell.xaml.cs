/*
 * A Xamarin.Forms list cell whose three bindable properties push their values onto named XAML
 * elements through change callbacks: the background color to FrameView and GridView, arrow
 * visibility to ArrowView, and text color to TitleView.
 */
using Velteno.Controls;
using Velteno.Utils;
using System.Linq.Expressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    public partial class ResourceCell : ViewCell
    {
        /// <summary>
        /// The callback writes the new color to both the frame and its inner grid, so the two
        /// always share one background.
        /// </summary>
        public static readonly BindableProperty CellColorProperty = BindablePropertyEx.Create(
            (ResourceCell p) => p.BgColor,
            Color.White,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var color = (Color)newValue;
                var view = (ResourceCell)bindable;
                view.FrameView.BackgroundColor = color;
                view.GridView.BackgroundColor = color;
            });

        public Color BgColor
        {
            get => (Color)GetValue(CellColorProperty);
            set => SetValue(CellColorProperty, value);
        }

        public static readonly BindableProperty ShowArrowProperty = BindablePropertyEx.Create(
            (ResourceCell p) => p.ShowArrow,
            true,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                // Despite its name, this variable holds the visibility flag for the arrow.
                var color = (bool)newValue;
                var view = (ResourceCell)bindable;
                view.ArrowView.IsVisible = color;
            });

        public bool ShowArrow
        {
            get => (bool)GetValue(ShowArrowProperty);
            set => SetValue(ShowArrowProperty, value);
        }

        /// <summary>
        /// Only the title label takes this color, and its default comes from the shared
        /// Colors.TextColor value.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindablePropertyEx.Create(
            (ResourceCell p) => p.TextColor,
            Colors.TextColor,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var color = (Color)newValue;
                var view = (ResourceCell)bindable;
                view.TitleView.TextColor = color;
            });

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public ResourceCell()
        {
            // This creates the named elements that the property callbacks write to, so the
            // callbacks only work after it has run.
            InitializeComponent();
        }
    }
}
