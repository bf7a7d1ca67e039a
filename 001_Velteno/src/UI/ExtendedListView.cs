/*
 * A ListView that turns item taps into commands and can scroll back to its first item. The
 * constructor subscribes OnItemTapped to the base ItemTapped event. IsInverted is only stored
 * here.
 */
using System.Collections;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace Velteno.UI
{
    /// <summary>
    /// A ListView for chat lines: row taps go to ItemTappedCommand and MessageTappedCommand, and
    /// IsInverted tells the renderer the newest line (index 0) sits at the bottom.
    /// </summary>
    public class ExtendedListView : ListView
    {
        /// <summary>
        /// No code in this class reads this value; it is kept for whatever reads the property.
        /// </summary>
        public static readonly BindableProperty IsInvertedProperty =
            BindableProperty.Create(nameof(IsInverted), typeof(bool), typeof(ExtendedListView), false);

        public static readonly BindableProperty ItemTappedCommandProperty =
            BindableProperty.Create(nameof(ItemTappedCommand), typeof(ICommand), typeof(ExtendedListView), null);

        public static readonly BindableProperty MessageTappedCommandProperty =
            BindableProperty.Create(nameof(MessageTappedCommand), typeof(ICommand), typeof(ExtendedListView), null);

        public ExtendedListView()
        {
            ItemTapped += OnItemTapped;
        }

        public bool IsInverted
        {
            get => (bool)GetValue(IsInvertedProperty);
            set => SetValue(IsInvertedProperty, value);
        }

        public ICommand ItemTappedCommand
        {
            get => (ICommand)GetValue(ItemTappedCommandProperty);
            set => SetValue(ItemTappedCommandProperty, value);
        }

        public ICommand MessageTappedCommand
        {
            get => (ICommand)GetValue(MessageTappedCommandProperty);
            set => SetValue(MessageTappedCommandProperty, value);
        }

        /// <summary>
        /// Scrolls to the first item of ItemsSource, if there is one.
        /// </summary>
        public void ScrollToFirst()
        {
            // A null ItemsSource, an empty one, or a null first item all give null, and no scroll
            // happens.
            var first = (ItemsSource as IEnumerable)?.Cast<object>().FirstOrDefault();
            if (first != null)
            {
                // Scrolls without animation and places the item at the start edge.
                ScrollTo(first, ScrollToPosition.Start, false);
            }
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // A tap that carries no item is ignored by both commands.
            if (e.Item == null) return;
            // Both commands may run for the same tap, ItemTapped first, and each runs only when it
            // is set and its CanExecute accepts the tapped item.
            if (ItemTappedCommand != null && ItemTappedCommand.CanExecute(e.Item))
                ItemTappedCommand.Execute(e.Item);
            if (MessageTappedCommand != null && MessageTappedCommand.CanExecute(e.Item))
                MessageTappedCommand.Execute(e.Item);
        }
    }
}
