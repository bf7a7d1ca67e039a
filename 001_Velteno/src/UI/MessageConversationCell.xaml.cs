/*
 * A Xamarin.Forms list cell that holds a bindable ParentContext value of any type and re-measures
 * its own row each time it is tapped.
 */
using Xamarin.Forms;

namespace Velteno.UI
{
    public partial class MessageConversationCell : ViewCell
    {
        public MessageConversationCell()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered under the name ParentContext with type object, so a binding can pass in any
        /// value; each change runs OnParentContextPropertyChanged.
        /// </summary>
        public static readonly BindableProperty ParentContextProperty =
        BindableProperty.Create("ParentContext", typeof(object),
                                typeof(MessageConversationCell), propertyChanged: OnParentContextPropertyChanged);


        public object ParentContext
        {
            get { return GetValue(ParentContextProperty); }
            set => SetValue(ParentContextProperty, value);
        }


        private static void OnParentContextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue != oldValue && newValue != null)
            {
                (bindable as MessageConversationCell).ParentContext = newValue;
            }
        }
        /// <summary>
        /// The base handling runs first so tap events still fire; ForceUpdateSize then asks the
        /// list to re-measure this row, which matters when a tap changes the cell's content height.
        /// </summary>
        protected override void OnTapped()
        {
            base.OnTapped();
            ForceUpdateSize();
        }


	}


}
