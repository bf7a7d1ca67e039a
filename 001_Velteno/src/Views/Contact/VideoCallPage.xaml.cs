/*
 * Runs the video call screen. On appearing it notifies the shared view model, logs the visit,
 * starts a looping ringer wobble and keeps the display awake. On disappearing it stops the wobble,
 * detaches itself from the view model and, only when HubManager reports no call in progress, lets
 * the screen sleep and resets the view model. The view model holds a back-reference to this page
 * so it can reach the video views through the two getters.
 */
using System;
using Xamarin.Forms;
using Velteno.UI;
using Velteno.Utils;
using Velteno.ViewModels;
using GalaSoft.MvvmLight.Ioc;
using Xfx;
using Xamarin.Essentials;

namespace Velteno.Views.Contact
{
    public partial class VideoCallPage : ContentPage
    {
        /// <summary>
        /// Name under which the ringer animation is committed, so StopAnimation can abort it by
        /// name.
        /// </summary>
        private const string RINGER_ANIMATION = "RingerAnimation";

        /// <summary>
        /// Resolved once per page; CleanupPage swaps the container registration so a later page
        /// gets a new instance.
        /// </summary>
        readonly VideoCallViewModel _model = SimpleIoc.Default.GetInstance<VideoCallViewModel>();

        public VideoCallPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            _model._videoPage = this;
            BindingContext = _model;
            actionBar.BindingContext = _model;
        }

        private void StartAnimation()
        {
            // Six child segments share a 1000 ms timeline, 150 ms each except the last (250 ms).
            // For example, 0–150 ms turns 0→30°, then 30→−30°, and so on. Each segment starts
            // where the previous ended and the sequence finishes at 0°, so every repeat restarts
            // without a jump.
            var animation = new Animation();

            var resetStart = new Animation(v => RingerImageView.Rotation = v, 0, 30);
            var resetMiddle = new Animation(v => RingerImageView.Rotation = v, 30, -30);
            var resetEnd = new Animation(v => RingerImageView.Rotation = v, -30, 20);

            var rightStart = new Animation(v => RingerImageView.Rotation = v, 20, -10);
            var rightMiddle = new Animation(v => RingerImageView.Rotation = v, -10, 10);
            var rightEnd = new Animation(v => RingerImageView.Rotation = v, 10, 0);

            animation.Add(0, 0.15, resetStart);
            animation.Add(0.15, 0.3, resetMiddle);
            animation.Add(0.3, 0.45, resetEnd);

			animation.Add(0.45, 0.6, rightStart);
			animation.Add(0.6, 0.75, rightMiddle);
			animation.Add(0.75, 1, rightEnd);

            // Ticks every 20 ms over 1000 ms; repeat always returns true, so it loops until
            // aborted.
            animation.Commit(
                this,
                RINGER_ANIMATION,
                20,
                1000,
                repeat: () => { return true; }
			);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.Calling);
            _model.OnAppearing();
            StartAnimation();

            DeviceDisplay.KeepScreenOn = true;
        }

        public void StopAnimation()
        {
            this.AbortAnimation(RINGER_ANIMATION);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            StopAnimation();
            _model._videoPage = null;
            _model.OnDisappearing();

			// While a call continues, the screen stays awake and the view model survives for the
			// page's return.
			if (!HubManager.Instance.IsCallInProgress)
            {
                DeviceDisplay.KeepScreenOn = false;
                CleanupPage();
            }
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true consumes the back press; the view model alone decides what happens.
            return true;
        }

        /// <summary>
        /// Handles the scroll tap event which return the ChatListView back to the last Chat line.
        /// Since ListView binding is too slow, we manually update the data in the ListView when
        /// the ScrollTap event happens.
        /// </summary>
        public void ScrollTap(object sender, EventArgs e)
        {
            lock (new object())
            {
                if (BindingContext == null)
                {
                    return;
                }
                var vm = BindingContext as VideoCallViewModel;

                Device.BeginInvokeOnMainThread(() =>
                {
                    // Each queued message is inserted at index 0, so queued A then B ends as B, A
                    // ahead of older lines, newest first for ScrollToFirst.
                    while (AmazeCallManager.Instance.CallState.DelayedMessages.Count > 0)
                    {
                        AmazeCallManager.Instance.CallState.Messages.Insert(0, AmazeCallManager.Instance.CallState.DelayedMessages.Dequeue());
                    }
                    vm.ShowScrollTap = false;
                    AmazeCallManager.Instance.CallState.LastMessageVisible = true;
                    AmazeCallManager.Instance.CallState.PendingMessageCount = 0;
                    ChatList?.ScrollToFirst();
                });
            }
        }

        public void Handle_Tapped(object sender, EventArgs args)
        {
            _model.OnSendCommand.Execute(null);
        }

        public void OnListTapped(object sender, ItemTappedEventArgs e)
        {
            chatInput.UnFocusEntry();
        }

        public AmazeRemoteVideoView GetRemoteVideoView()
        {
            return remoteVideoView;
        }

        public AmazeThumbnailVideoView GetThumbnailVideoView()
        {
            return thumbnailVideoView;
        }

        /// <summary>
        /// Unregister drops the cached instance and Register restores the type, so the next resolve
        /// builds a fresh view model.
        /// </summary>
        public void CleanupPage()
        {
            ((VideoCallViewModel)BindingContext).Cleanup();
            SimpleIoc.Default.Unregister<VideoCallViewModel>();
            SimpleIoc.Default.Register<VideoCallViewModel>();
        }
    }
}
