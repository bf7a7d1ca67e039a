/*
 * Runs a patient survey screen: it records answers, tracks progress through the questions, and
 * posts the nine common answers as JSON for the current user. SurveyType picks which ten-question
 * set Questions returns, and the answer commands write a 0–4 code into the tapped Question.
 * OnSelection moves PreviewPosition and Progress forward and submits on its own once Progress
 * reaches 1. SubmitCommand submits straight away. Every exit path, including a successful submit,
 * goes back through GoBack. Clear swaps the container registration so the next resolution starts
 * from fresh state.
 */
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight;
using Velteno.Models;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Newtonsoft.Json;
using Plugin.LatestVersion;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
	public class SurveyViewModel : VeltenoViewModelBase
	{
		private readonly INavigationService _navigationService;
		public ICommand CancelCommand { get; set; }
		public ICommand StronglyAgreeCommand { get; set; }
		public ICommand AgreeCommand { get; set; }
		public ICommand DisagreeCommand { get; set; }
		public ICommand StronglyDisagreeCommand { get; set; }
		public ICommand NaCommand { get; set; }
		public ICommand SubmitCommand { get; set; }
		public ICommand GoToDashboardCommand { get; set; }
		private int _surveyType;
		private int _previewPosition;
		private bool _isSurveySubmitted;
		public int SurveyType
		{
			get => _surveyType;
			// Questions is computed from SurveyType, so the setter also raises a change for
			// Questions so that bindings reload the list.
			set
			{
				_surveyType = value;
				RaisePropertyChanged(() => SurveyType);
				RaisePropertyChanged(() => Questions);
			}
		}



		/// <summary>
		/// Collects each value passed to OnSelection, in the order it was given.
		/// </summary>
		private  List<int> answers = new List<int>();

		private  List<Question> _patientQuestions = new List<Question>()
		{
			new Question() { index = 1, question = AppResources.PQ1 },
			new Question() { index = 2, question = AppResources.PQ2 },
			new Question() { index = 3, question = AppResources.PQ3 },
			new Question() { index = 4, question = AppResources.PQ4 },
			new Question() { index = 5, question = AppResources.PQ5 },
			new Question() { index = 6, question = AppResources.PQ6 },
			new Question() { index = 7, question = AppResources.PQ7 },
			new Question() { index = 8, question = AppResources.PQ8 },
			new Question() { index = 9, question = AppResources.PQ9 },
			new Question() { index = 10, question = AppResources.PQ10 }
		};
		private  List<Question> _caregiverQuestions = new List<Question>()
		{
			new Question() { index = 1, question = AppResources.CQ1 },
			new Question() { index = 2, question = AppResources.CQ2 },
			new Question() { index = 3, question = AppResources.CQ3 },
			new Question() { index = 4, question = AppResources.CQ4 },
			new Question() { index = 5, question = AppResources.CQ5 },
			new Question() { index = 6, question = AppResources.CQ6 },
			new Question() { index = 7, question = AppResources.CQ7 },
			new Question() { index = 8, question = AppResources.CQ8 },
			new Question() { index = 9, question = AppResources.CQ9 },
			new Question() { index = 10, question = AppResources.CQ10 }
		};
		private  List<Question> _parentQuestions = new List<Question>()
		{
			new Question() { index = 1, question = AppResources.PTQ1 },
			new Question() { index = 2, question = AppResources.PTQ2 },
			new Question() { index = 3, question = AppResources.PTQ3 },
			new Question() { index = 4, question = AppResources.PTQ4 },
			new Question() { index = 5, question = AppResources.PTQ5 },
			new Question() { index = 6, question = AppResources.PTQ6 },
			new Question() { index = 7, question = AppResources.PTQ7 },
			new Question() { index = 8, question = AppResources.PTQ8 },
			new Question() {index = 9, question = AppResources.PTQ9},
			new Question() { index = 10, question = AppResources.PTQ10 }
		};
		/// <summary>
		/// Holds exactly nine entries, which AddSurveyJson reads by index 0–8. Removing one would
		/// make those reads throw.
		/// </summary>
		private  readonly ObservableCollection<Question> _commonQuestions = new ObservableCollection<Question>()
		{
			new Question() { index = 1, question = AppResources.COMQ1 },
			new Question() { index = 2, question = AppResources.COMQ2 },
			new Question() { index = 3, question = AppResources.COMQ3 },
			new Question() { index = 4, question = AppResources.COMQ4 },
			new Question() { index = 5, question = AppResources.COMQ5 },
			new Question() { index = 6, question = AppResources.COMQ6 },
			new Question() { index = 7, question = AppResources.COMQ7 },
			new Question() { index = 8, question = AppResources.COMQ8 },
			new Question() { index = 9, question = AppResources.COMQ9 }
		};
		/// <summary>
		/// Starts at 0.1, so nine OnSelection calls bring it to 1.0: 0.1 + 9 × 0.1.
		/// </summary>
		private double _progress = 0.1;
		
		public List<Question> Questions
		{
			get
			{
				// A SurveyType of 2 selects the caregiver set and 1 selects the parent set. Any
				// other value, including the default 0, falls through to the patient set.
				if (SurveyType == 2)
					return _caregiverQuestions;
				if (SurveyType == 1)
					return _parentQuestions;
		
				return _patientQuestions;
			}
		}
		
		public ObservableCollection<Question> CommonQuestions => _commonQuestions;
		
		public int PreviewPosition
		{
			get => _previewPosition;
			set
			{
				_previewPosition = value;
				RaisePropertyChanged(() => PreviewPosition);
			}
		}
		public double Progress
		{
			get => _progress;
			set
			{
				_progress = value;
				RaisePropertyChanged(() => Progress);
			}
		}
		public bool IsSurveySubmitted
		{
			get => _isSurveySubmitted;
			set
			{
				_isSurveySubmitted = value;
				RaisePropertyChanged(() => IsSurveySubmitted);
			}
		}

		public bool IsModal { get; set; }
		
		public SurveyViewModel(INavigationService navigationService) :base(navigationService)
		{
			_navigationService = navigationService;
			// The action bar is set up before the commands, so the back button works as soon as
			// the view model exists.
			InitActionBar();
			NaCommand = new RelayCommand<Question>(NaClicked);
			StronglyDisagreeCommand = new RelayCommand<Question>(StronglyDisagreeClicked);
			DisagreeCommand = new RelayCommand<Question>(DisagreeClicked);
			AgreeCommand = new RelayCommand<Question>(AgreeClicked);
			StronglyAgreeCommand = new RelayCommand<Question>(StronglyAgreeClicked);
		
			CancelCommand = new RelayCommand(() =>
			{
				GoBack(); 
			});
		
			// Submits whatever is selected, without checking Progress. This is separate from the
			// automatic submit in OnSelection.
			SubmitCommand = new RelayCommand(async () =>
			{
				AmazeLogger.LogClick(MemberActions.Submit, ScreenName.Survey);
				await AddSurveyJson();
			});
		
		
			GoToDashboardCommand = new RelayCommand(() =>
			{
				AmazeLogger.LogClick(MemberActions.Next, ScreenName.Survey);
				(Application.Current as App).showTabPage();
			});
		
		}
		
		public void OnAppearing()
		{
			// Records that the survey has been shown and persists it. The save is started but not
			// awaited.
			Application.Current.Properties[Constants.SURVEY_SHOWED] = true;
			Application.Current.SavePropertiesAsync();
		}
		
		public void NaClicked(Question question)
		{
			onAnswerClicked(0, question);
		}
		
		public void StronglyDisagreeClicked(Question question)
		{
			onAnswerClicked(1, question);
		}
		
		public void DisagreeClicked(Question question)
		{
			onAnswerClicked(2, question);
		}
		
		public void AgreeClicked(Question question)
		{
			onAnswerClicked(3, question);
		}
		
		public void StronglyAgreeClicked(Question question)
		{
			onAnswerClicked(4, question);
		}
		
		/// <summary>
		/// Shared by all five answer commands. The code runs from 0 for not applicable up through 1
		/// strongly disagree, 2 disagree and 3 agree to 4 strongly agree.
		/// </summary>
		public void onAnswerClicked(int answer, Question question)
		{
			question.SelectedBtnIndex = answer;
		}
		
		/// <summary>
		/// Each call stores the selection and advances the preview. Because doubles are added, 0.1
		/// summed repeatedly can land just under 1, so Progress is rounded to one decimal place
		/// before it is compared with 1 to trigger submission.
		/// </summary>
		public async Task OnSelection(int selection)
		{
			Progress += 0.1;
			PreviewPosition++;
		
			answers.Add(selection);
			// With the starting value of 0.1, the ninth call is the first whose rounded Progress
			// reaches 1 and triggers AddSurveyJson.
			if (Math.Round(Progress, 1) >= 1)
            {
				await AddSurveyJson();
			}

		}
		
		private async Task AddSurveyJson()
		{
			//user is null this shouldn't happen, but in case
			if (DataHolder.Instance.User == null)
			{
				await UserDialogs
					.Instance
					.AlertAsync(StringResources.GetFormattedMsg(37, AppResources.SURVEY_SUBMITTED_0), AppResources.Amaze, AppResources.Okay);
				GoBack();
				return;
			}
		
			var surveyPost = new Models.FamilyMembers.SurveyPost();
			// A user whose id is null is sent with a profile id of -1 instead.
			surveyPost.userProfileId = DataHolder.Instance.User.id ?? -1;
			surveyPost.surveyDate = DateTime.Now;
			surveyPost.surveyName = "PACE";
			// pA1 through pA9 map in order onto CommonQuestions[0] through [8] and use
			// SelectedAnswer, not the SelectedBtnIndex set by the answer commands.
			surveyPost.pA1 = new int?(CommonQuestions[0].SelectedAnswer);
			surveyPost.pA2 = new int?(CommonQuestions[1].SelectedAnswer);
			surveyPost.pA3 = new int?(CommonQuestions[2].SelectedAnswer);
			surveyPost.pA4 = new int?(CommonQuestions[3].SelectedAnswer);
			surveyPost.pA5 = new int?(CommonQuestions[4].SelectedAnswer);
			surveyPost.pA6 = new int?(CommonQuestions[5].SelectedAnswer);
			surveyPost.pA7 = new int?(CommonQuestions[6].SelectedAnswer);
			surveyPost.pA8 = new int?(CommonQuestions[7].SelectedAnswer);
			surveyPost.pA9 = new int?(CommonQuestions[8].SelectedAnswer);
			surveyPost.pamLevel = -1;
			surveyPost.pamScore = -1.0f;
			var json = JsonConvert.SerializeObject(surveyPost);
			await AddSurvey(json);
		}
		
		private async Task AddSurvey(string json)
		{
			// IsBusy is set before the request, and this method does not reset it.
			IsBusy = true;
			var tuple = await ApiManager.Invoke($"{Constants.BASE_URL}/mazapi/v1/members/pam/{DataHolder.Instance.User.id}", ApiType.Post, typeof(string), json, true, true, null, this, false);
			// Item2 gates the success path: a confirmation alert and then a return to the previous
			// page. Otherwise nothing more happens here and the user stays on the survey.
			if (tuple.Item2) {
				await UserDialogs
					.Instance
					.AlertAsync(StringResources.GetFormattedMsg(79, AppResources.SURVEY_SUBMITTED_1), AppResources.Amaze, AppResources.Okay);
				GoBack();
			}
		}
		
		private void InitActionBar()
		{
			LeftViewImage = "ic_back.png";
			ShowLeftView = true;
			LeftMenuItemCommand = new RelayCommand(() =>
			{
				GoBack();
			});
		}
		
		public void OnBackPressed() 
        { 
            GoBack(); 
        } 
        
        
        private void GoBack()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.Survey);
            // Navigation is dispatched to the main thread because GoBack is also reached after
            // awaits, such as the alerts in AddSurveyJson and AddSurvey.
            Device.BeginInvokeOnMainThread(() => { _navigationService.GoBack(false); });
        }
        
        
        public void Clear()
		{
			// Unregistering drops the cached instance and re-registering lets the next GetInstance
			// build a new SurveyViewModel. That resets Progress, PreviewPosition and the collected
			// answers.
			SimpleIoc.Default.Unregister<SurveyViewModel>();
			if (!SimpleIoc.Default.IsRegistered<SurveyViewModel>())
				SimpleIoc.Default.Register<SurveyViewModel>();
		}


		
	}
}
