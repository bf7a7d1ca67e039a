/*
 * List cell exposing two bindable colors whose change callbacks copy each new value straight onto
 * named child views, so bound colors reach the visuals.
 */
using Velteno.Controls;
using Velteno.Utils;
using Xamarin.Forms;

namespace Velteno.UI
{
    public partial class WellnessToolCell : ViewCell
    {

        /// <summary>
        /// Defaults to Colors.TextColor; on each change the new value is assigned to
        /// TitleView.TextColor.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindablePropertyEx.Create<WellnessToolCell, Color>(p => p.TextColor, Colors.TextColor, BindingMode.TwoWay,
           propertyChanged: (bindable, oldValue, newValue) => { ((WellnessToolCell)bindable).TitleView.TextColor = newValue; } );

        /// <summary>
        /// Defaults to white; each change is written to gridView.BackgroundColor.
        /// </summary>
        public static readonly BindableProperty BackgroundColorProperty = BindablePropertyEx.Create<WellnessToolCell, Color>(p => p.TextColor, Color.White, BindingMode.TwoWay,
          propertyChanged: (bindable, oldValue, newValue) => { ((WellnessToolCell)bindable).gridView.BackgroundColor = newValue; } );

        public WellnessToolCell()
        {
            InitializeComponent();
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        /// <summary>
        /// Reads and writes go through BackgroundColorProperty, so setting this triggers the
        /// gridView update.
        /// </summary>
        public Color BackgroundColor
        {
            get => (Color)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }


    }
}
