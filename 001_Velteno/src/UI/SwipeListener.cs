/*
 * Tracks a pan gesture's running offsets on one view and, when it completes, reports one of five
 * outcomes to the callback: a direction if it moved far enough, otherwise nothing swiped.
 */
using System;
using Xamarin.Forms;

namespace Velteno.UI
{
    /// <summary>
    /// Turns a pan on a tab's content into a left, right, top or bottom swipe reported to the
    /// callback together with that tab's index.
    /// </summary>
    public class SwipeListener
    {
        /// <summary>
        /// Tab indexes of the home screen's pages.
        /// </summary>
        public static class SlideMenuPage
        {
            public const int Second = 2;
        }

        /// <summary>
        /// The larger offset must reach this distance, in the pan's own units, or nothing swiped is
        /// reported. A 40 by 40 pan reports nothing swiped.
        /// </summary>
        private const double MinSwipeDistance = 50;

        private readonly View _view;
        private readonly ISwipeCallBack _callBack;
        private readonly int _tabIndex;
        private double _totalX, _totalY;

        public SwipeListener(View view, ISwipeCallBack callBack, int tabIndex = 0)
        {
            _view = view;
            _callBack = callBack;
            _tabIndex = tabIndex;
            var pan = new PanGestureRecognizer();
            pan.PanUpdated += OnPanUpdated;
            view.GestureRecognizers.Add(pan);
        }

        private void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            switch (e.StatusType)
            {
                case GestureStatus.Started:
                    // Cleared at the start so a pan that ends with no Running update reports
                    // nothing swiped, not the previous gesture's totals.
                    _totalX = 0;
                    _totalY = 0;
                    break;
                case GestureStatus.Running:
                    _totalX = e.TotalX;
                    _totalY = e.TotalY;
                    break;
                case GestureStatus.Completed:
                    Report();
                    break;
            }
        }

        private void Report()
        {
            // Horizontal wins ties, and negative offsets mean left or up. Totals of -80 and 60
            // report a left swipe; 30 and -70 report a top swipe.
            if (Math.Abs(_totalX) >= Math.Abs(_totalY) && Math.Abs(_totalX) >= MinSwipeDistance)
            {
                if (_totalX < 0) _callBack.onLeftSwipe(_view, _tabIndex);
                else _callBack.onRightSwipe(_view, _tabIndex);
            }
            else if (Math.Abs(_totalY) >= MinSwipeDistance)
            {
                if (_totalY < 0) _callBack.onTopSwipe(_view, _tabIndex);
                else _callBack.onBottomSwipe(_view, _tabIndex);
            }
            else
            {
                _callBack.onNothingSwiped(_view, _tabIndex);
            }
        }
    }
}
