/*
 * Adds the in-call controls for the calling screen on top of the chat base view model: flipping
 * the camera, choosing or toggling the audio route, muting, and turning video on or off. Each
 * command logs the click and, except the camera flip, changes a flag on the shared call state in
 * AmazeCallManager.Instance. It then sends the new value to the ITwilioVideoCall service, which is
 * fetched from DependencyService every time a command runs.
 */
using System;
using System.Windows.Input;
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Command;
using Velteno.Controls;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    #region AmazeVideoBaseViewModel  for Calling Screen

    public class AmazeVideoBaseViewModel : AmazeChatBaseViewModel
    {
        public ICommand SwitchCameraCommand { get; set; }

        public ICommand ToggleSpeakerCommand { get; set; }

        public ICommand MuteCommand { get; set; }

        public ICommand VideoCommand { get; set; }

        protected AmazeVideoBaseViewModel(INavigationService navigationService, bool handleProgress = false) : base(navigationService, handleProgress)
        {

            // Flips the camera without touching call state, so no flag here records which camera
            // is active.
            SwitchCameraCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.FlipCamera, ScreenName.Calling);
                DependencyService.Get<ITwilioVideoCall>().FlipCamera();
            });


            ToggleSpeakerCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.ToggleSpeaker, ScreenName.Calling);
                // The returned array holds the audio route names. With more than two entries the
                // user picks one from a sheet instead of using a plain toggle.
                var deviceList = DependencyService.Get<ITwilioVideoCall>().IsBluetoothConnected();
                if (deviceList.Length > 2)
                {
                    var selectedOption = await UserDialogs.Instance.ActionSheetAsync(AppResources.MAKE_SELECTION,
                        AppResources.Cancel, null, null, deviceList);
                    // A cancelled sheet leaves the current state and route as they are.
                    if (selectedOption == null || selectedOption == AppResources.Cancel)
                        return;
                    // Speaker counts as on unless the pick was one of the first two entries. Any
                    // later entry sets it on.
                    AmazeCallManager.Instance.CallState.IsSpeakerOn = !(selectedOption == deviceList[0] ||
                                                                        selectedOption == deviceList[1]);
                    // Entry 0 routes to Previous, entry 1 to Earpiece, and anything else
                    // routes to Bluetooth.
                    DependencyService.Get<ITwilioVideoCall>().RouteAudio(selectedOption == deviceList[0] ? TwilioAudioRoute.Previous :
                    selectedOption == deviceList[1] ? TwilioAudioRoute.Earpiece :
                    TwilioAudioRoute.Bluetooth);
                }
                else
                {
                    // With two or fewer entries the button is a toggle. If IsSpeakerOn is false,
                    // it becomes true and audio goes to the Bluetooth route; a second press sets
                    // it false and routes back to Previous.
                    AmazeCallManager.Instance.CallState.IsSpeakerOn = !AmazeCallManager.Instance.CallState.IsSpeakerOn;
                    DependencyService.Get<ITwilioVideoCall>().RouteAudio(AmazeCallManager.Instance.CallState.IsSpeakerOn ? TwilioAudioRoute.Bluetooth : TwilioAudioRoute.Previous);
                }

            });


            MuteCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Mute, ScreenName.Calling);
                // The flag is flipped first and the service is then given the new value, so
                // IsMuted matches the last request sent.
                AmazeCallManager.Instance.CallState.IsMuted = !AmazeCallManager.Instance.CallState.IsMuted;
                DependencyService.Get<ITwilioVideoCall>().Mute(AmazeCallManager.Instance.CallState.IsMuted);
            });

            VideoCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ToggleVideo, ScreenName.Calling);
                // Uses the same flip-then-send order as mute: true asks the service to stream
                // video, false asks it to stop.
                AmazeCallManager.Instance.CallState.IsVideoActive = !AmazeCallManager.Instance.CallState.IsVideoActive;
                DependencyService.Get<ITwilioVideoCall>().VideoStream(AmazeCallManager.Instance.CallState.IsVideoActive);
            });
        }


    }


    #endregion
}
