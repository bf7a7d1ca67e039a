/*
 * A tappable tab whose whole root view acts as a button: a tap writes this tab's index into the
 * shared controller's selected tab.
 */
using Velteno.Utils;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AmazeTabView : ContentView
    {
        AmazeTabController controller;
        /// <summary>
        /// Position reported when tapped; set only by the two-argument constructor.
        /// </summary>
        int index;

        public AmazeTabView()
        {
            InitializeComponent();

            TapGestureRecognizer tap = new TapGestureRecognizer();
            tap.Tapped += TapGesture_Tapped;
            rootView.GestureRecognizers.Add(tap);
        }

        public AmazeTabView(int index, AmazeTabController controller)
        {
            InitializeComponent();

            this.controller = controller;
            this.index = index;

            TapGestureRecognizer tap = new TapGestureRecognizer();
            tap.Tapped += TapGesture_Tapped;
            rootView.GestureRecognizers.Add(tap);
        }

        void TapGesture_Tapped(object sender, EventArgs e)
        {
            // Only writes the index; any reaction to the new selection lies in the controller's
            // setter.
            controller.SelectedTab = index;
        }
    }
}
