/*
 * A ListView that turns each row tap into a call to ItemClickCommand with the tapped item, then
 * clears the selection.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Velteno.UI
{
    public class VeltenoListView : ListView
    {
        public VeltenoListView()
        {
            ItemTapped += OnItemTapped;
        }

        public static BindableProperty ItemClickCommandProperty =
            BindableProperty.Create<VeltenoListView, ICommand>(x => x.ItemClickCommand, null);

        public ICommand ItemClickCommand
        {
            get { return (ICommand)GetValue(ItemClickCommandProperty); }
            set { SetValue(ItemClickCommandProperty, value); }
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // A tap is ignored, and the row stays selected, when the item is null, no command is
            // bound, or CanExecute returns false for the item.
            if (e.Item == null) return;
            if (ItemClickCommand == null || !ItemClickCommand.CanExecute(e.Item))
                return;

            ItemClickCommand.Execute(e.Item);
            SelectedItem = null; // de-select the row
        }
    }
}
