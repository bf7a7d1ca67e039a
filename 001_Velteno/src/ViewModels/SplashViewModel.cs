/*
 * Holds the splash screen's progress value and moves on to the login page, either when the user
 * taps start or once the timed progress bar fills.
 */
using System;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Velteno.Models;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
 
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    public class SplashViewModel : ViewModelBase
    {
        private readonly INavigationService _navigationService;
        private double _progress;
        public double Progress
        {
            get => _progress;
            set
            {
                _progress = value;
                RaisePropertyChanged(() => Progress);
            }
        }
        public ICommand StartCommand { get; set; }
        public SplashViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
            StartCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Next, ScreenName.Splash);
                GoNext();
            });
        }

        private void GoNext()
        {
            _navigationService.GoTo(typeof(Views.LoginPage), true);
        }
        public void StartProgress()
        {
            // The timer ticks every 33.333332 ms, and step is 100 / 33.333332 ≈ 3, so each tick
            // adds about 0.03. Progress reaches 0.99 after 33 ticks and passes 1 after 34, so the
            // next tick calls GoNext and stops the timer, about 1.17 s in. Increments are posted
            // to the main thread, so a tick can read Progress before an earlier increment has
            // landed.
            float duration = 33.333332f;
            double step = 100f / duration;
            Device.StartTimer(TimeSpan.FromMilliseconds(duration), () =>
                {
                    if (Progress < 1)
                    {
                        Device.BeginInvokeOnMainThread(() => { Progress = Progress + (step / 100); });
                        return true;
                    }
                    GoNext();
                    return false;
                }
            );
        }

    }


}
