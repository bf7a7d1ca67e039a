/*
 * A tappable check box view that pairs an image (checkBoxView) with a label (checkBoxText), both
 * named elements created by InitializeComponent. Bindable properties hold the text, colour,
 * alignment and checked state, and their change callbacks copy each new value onto the label or
 * switch the image between the checked and unchecked files. A tap flips Checked through its CLR
 * setter, which stores the value and then calls CheckedChanged. Bindings call SetValue directly,
 * so a bound change updates the image without calling that handler.
 */
using Velteno.Utils;

using System;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;

using Xamarin.Forms;
using Velteno.Controls;


namespace Velteno.UI
{
    public partial class CheckBox : ContentView
    {
        /// <summary>
        /// A public delegate field rather than an event, so outside code can replace it as well as
        /// add to it. Within this class it is invoked only from the Checked setter, on every
        /// assignment, including one that leaves the value unchanged.
        /// </summary>
        public EventHandler<EventArgs<bool>> CheckedChanged;

        #region CheckBoxText

        public static readonly BindableProperty CheckBoxTextProperty = BindableProperty.Create(
            propertyName: "CheckBoxText",
            returnType: typeof(string),
            declaringType: typeof(CheckBox),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = (CheckBox)bindable;
                // Change callbacks run only when the value actually changes. With the null
                // default, the label keeps whatever text the XAML gave it until a different value
                // is set.
                control.checkBoxText.Text = (string)newValue;
            }
        );

        public string CheckBoxText
        {
            get => (string)GetValue(CheckBoxTextProperty);
            set => SetValue(CheckBoxTextProperty, value);
        }

        #endregion

        #region CheckBoxTextColor

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
            propertyName: "CheckBoxTextColor",
            returnType: typeof(Color),
            declaringType: typeof(CheckBox),
            defaultValue: Color.Black,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = (CheckBox)bindable;
                control.checkBoxText.TextColor = (Color)newValue;
            }
        );

        public Color CheckBoxTextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        #endregion

        #region XAlignText

        public static readonly BindableProperty XAlignTextProperty = BindableProperty.Create(
            propertyName: "XAlignText",
            returnType: typeof(TextAlignment),
            declaringType: typeof(CheckBox),
            defaultValue: TextAlignment.End,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = (CheckBox)bindable;
                control.checkBoxText.HorizontalTextAlignment = (TextAlignment)newValue;
            }
        );

        public TextAlignment XAlignText
        {
            get => (TextAlignment)GetValue(XAlignTextProperty);
            set
            {
                SetValue(XAlignTextProperty, value);

                checkBoxText.HorizontalTextAlignment = value;
            }
        }

        #endregion

        #region CheckBoxId

        /// <summary>
        /// A plain CLR property with no bindable backing, so it cannot be a binding target and
        /// raises no change notification.
        /// </summary>
        public int CheckBoxId { get; set; }

        #endregion

        #region SetValue

        /// <summary>
        /// TwoWay by default, so a value set by a tap flows back to a bound source.
        /// </summary>
        public static readonly BindableProperty CheckedProperty = BindablePropertyEx.Create<CheckBox, bool>(
            getter: p => p.Checked,
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = (CheckBox)bindable;
                // Reads Checked, which already returns newValue at this point; for example,
                // setting true shows check_box_checked_small.png.
                control.checkBoxView.Source =
                    control.Checked ? "check_box_checked_small.png" : "check_box_uncheck_small.png";
            }
        );

        public bool Checked
        {
            get => this.GetValue<bool>(CheckedProperty);
            set
            {
                SetValue(CheckedProperty, value);

                // Called after SetValue, so handlers that read Checked see the stored value.
                this.CheckedChanged?.Invoke(this, new EventArgs<bool>(value));
            }
        }

        #endregion

        #region OnCheckedValue

        private void OnCheckedValue(object sender, EventArgs<bool> e)
        {
        }

        #endregion


        /// <summary>
        /// Builds the named label and image that every property callback writes to.
        /// </summary>
        public CheckBox()
        {
            InitializeComponent();
        }

        private void OnCheckBoxTapped(object sender, EventArgs args)
        {
            // Going through the setter rather than SetValue is what makes a tap call
            // CheckedChanged. For example, false becomes true, the callback shows the checked
            // image, and the handler receives true.
            Checked = !Checked;

            checkBoxView.Source = Checked ? "check_box_checked_small.png" : "check_box_uncheck_small.png";
        }
    }
}
