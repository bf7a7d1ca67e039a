/*
 * Receives swipe gestures by direction, or a no-swipe result, each with the swiped view and the
 * current tab index.
 */
using Xamarin.Forms;

namespace Velteno.UI
{
    public interface ISwipeCallBack
    {
        void onLeftSwipe(View view, int currentTabIndex);
        void onRightSwipe(View view, int currentTabIndex);
        void onTopSwipe(View view,int currentTabIndex);
        void onBottomSwipe(View view,int currentTabIndex);
        void onNothingSwiped(View view,int currentTabIndex);
    }
}
