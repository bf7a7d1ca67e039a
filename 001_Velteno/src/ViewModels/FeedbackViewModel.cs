/*
 * Backs a feedback screen where the user types a message, attaches photos or documents, and sends
 * it all as one multipart POST. Attachments are held in two parallel lists. localFiles keeps the
 * name, MIME type and path needed for upload, and Fileslist keeps only the names for display;
 * ListHeight is derived from the count of Fileslist. SubmitCommand checks the body, builds a note
 * model and passes it with localFiles to SubmitMultiPart, which reads each file from disk. On
 * success the body and both lists are cleared and the view goes back; an exception is shown in an
 * alert instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using Velteno.Models;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Resx;
using Xamarin.Forms;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Acr.UserDialogs;
using Plugin.Media;
using Plugin.FilePicker;
using HeyRed.Mime;
using Plugin.Media.Abstractions;
using Plugin.FilePicker.Abstractions;

namespace Velteno.ViewModels
{
	public class FeedbackViewModel : VeltenoViewModelBase
	{
		public ICommand SubmitCommand { get; set; }
		public ICommand AttachmentCommand { get; set; }
		public ICommand DeleteClicked { get; set; }

		private readonly INavigationService _navigationService;
		List<string> _fileslist = new List<string>();
		string _body = "";
		/// <summary>
		/// Height of one attachment row; with 3 attachments ListHeight is 3 * 30 = 90.
		/// </summary>
		static double ListRowHeight = 30;
		List<FileStuff> localFiles = new List<FileStuff>();

		public double ListHeight 
		{
			get
			{
				// Computed on each read; the Fileslist setter raises a change for ListHeight so
				// the bound list resizes.
				return  Fileslist.Count * ListRowHeight;
			}
		}
		public FeedbackViewModel (INavigationService navigationService): base(navigationService, false) {
			_navigationService = navigationService;
			SubmitCommand = new RelayCommand(async () =>
			{
                AmazeLogger.LogClick(MemberActions.Submit, ScreenName.SendUsAMessage);
                if (VerifyInputs()) {
					await AddFeedbackJson();
				}
			}
			);

			AttachmentCommand = new RelayCommand(async () =>
			{
			    AmazeLogger.LogClick(MemberActions.Attachment, ScreenName.SendUsAMessage);
				// The action sheet returns the tapped button's label, and the branches below
				// compare it with the same resource strings, so Cancel matches none of them and
				// nothing is added.
				var selection = await UserDialogs.Instance.ActionSheetAsync(
					AppResources.MAKE_SELECTION, "", AppResources.Cancel, null, AppResources.Camera, AppResources.PhotoGallery, AppResources.Document);
				if (selection == AppResources.Camera)
				{
					var file = await Utility.TakePhotAsync (showMessage: true);
					if (file != null) {
						var imagesource = ImageSource.FromStream (() => {
							return file.GetStream ();
						});
						var fileName = System.IO.Path.GetFileName (file.Path);
        				// The MIME type is looked up from the file name's extension, so
        				// "photo.jpg" maps to image/jpeg.
        				var mimType = MimeTypesMap.GetMimeType(fileName);
						var doc = new FileStuff{
							contentType = mimType,
							fileName = fileName,
							fileLocation = file.Path
						};

                        AddItemToFileslist (doc);
					}
				}
				else if (selection == AppResources.PhotoGallery) {     

					var file = await Utility.PickPhotoAsync (showMessage: true);
					if (file != null)
					{
						var imagesource = ImageSource.FromStream(() =>
							{
								return file.GetStream();
							});
						var fileName = System.IO.Path.GetFileName (file.Path);
        				var mimType = MimeTypesMap.GetMimeType(fileName);
						var doc = new FileStuff{
							contentType = mimType,
							fileName = fileName,
							fileLocation = file.Path
						};

						
                        AddItemToFileslist(doc);
					}
				}
				else if (selection == AppResources.Document)
				{
					// Documents use the picker's own FileName and FilePath, where camera and
					// gallery results derive the name from the path.
					var file = await Utility.PickFileAsync (showMessage: true);
					if (file != null)
					{
						var filename2 = file.FileName;
						var imagesource = ImageSource.FromStream(() => {
							return file.GetStream();
						});
        				var mimType = MimeTypesMap.GetMimeType(filename2);
						var doc = new FileStuff{
							contentType = mimType,
							fileName = filename2,
							fileLocation = file.FilePath
						};
                        AddItemToFileslist(doc);
					}
					
				}
				
				
			});
			// The command parameter is the displayed file name of the attachment to remove.
			DeleteClicked = new RelayCommand<string>(RemoveFileslistItem);
			InitActionBar ();
        }

		void InitActionBar ()
        {
		    ShowRightImage = false;
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                OnBackPressed();
            });
        }

        public void OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.SendUsAMessage);
			// Leaving the screen drops pending attachments from both lists; the body text is kept.
			localFiles.Clear();
			Fileslist.Clear();
            _navigationService.GoBack();
        }

		private bool VerifyInputs()
		{
			// A null or empty body shows a message and yields false; any other text is trimmed
			// with Utility.TrimInput and accepted.
			if (String.IsNullOrEmpty(Body))
			{
				ShowMessage(StringResources.GetFormattedMsg(108,AppResources.FEEDBACK_MSG));
			} 
			else
			{
				Body = Utility.TrimInput (Body);
				return true;

			} 
			return false;
		}

		public List<String> Fileslist
		{
			get {
				return _fileslist;
			}
			// The setter clears the current list before replacing it, so callers must pass a
			// different list instance; passing the same one would empty it.
			set {
				_fileslist.Clear();
				_fileslist = value;
				RaisePropertyChanged(()=>Fileslist);
				RaisePropertyChanged(()=>ListHeight);
			}
		}

		void AddItemToFileslist (FileStuff item)
		{
			localFiles.Add (item);
			Fileslist.Add (item.fileName); 
			// Reassigning a copy is what raises the Fileslist and ListHeight notifications,
			// because adding to a plain List raises none.
			Fileslist = Fileslist.ToList();
		}

		public void RemoveFileslistItem(string item)
		{
		    AmazeLogger.LogClick(MemberActions.Delete, ScreenName.SendUsAMessage);
			// Matching is by file name, so with two attachments of the same name only the first in
			// each list is removed; an unknown name finds null and removes nothing from
			// localFiles.
			var itemToRemove = localFiles.Find(x => x.fileName == item);
			localFiles.Remove(itemToRemove);
			Fileslist.Remove (item);
 			Fileslist = Fileslist.ToList();

		}
		public String Body
		{
			get
			{
				return _body;
			}
			set
			{
				_body = value;
				RaisePropertyChanged(() => Body);
			}
		}

		async Task AddFeedbackJson()
		{
			// A user without an id is sent with 0.
			BaseMemberNoteModel data = new BaseMemberNoteModel{
				userProfileId = DataHolder.Instance.User.id.GetValueOrDefault(), 
				body = Body,
				shared = true
			};

			// hasAttachments is set only when at least one file is pending; otherwise it keeps its
			// default.
			if (localFiles.Count > 0) 
			{
				data.hasAttachments = true;
			}
			await SubmitMultiPart(data, localFiles);
		}

		private async Task SubmitMultiPart(BaseMemberNoteModel data, List<FileStuff> fileList)
        {
			try{
				using (MultipartFormDataContent formData = new MultipartFormDataContent())
				{
					List<FileStream> fileStreams = new List<FileStream>();
					List<StreamContent> contentStreams = new List<StreamContent>();

                    // The serialized note travels as the part named "DTO"; each file follows as a
                    // part whose name and file name are both the attachment's file name.
                    formData.Add(new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json"), "DTO");
					
					foreach (FileStuff file in fileList)
					{
						// Each file is opened here, so a missing or unreadable path throws before
						// any request is made, and the catch below shows its message.
						var fileStream = new FileStream(file.fileLocation, FileMode.Open, FileAccess.Read);
						var content = new StreamContent(fileStream);
						content.Headers.ContentType = new MediaTypeHeaderValue(file.contentType);
						formData.Add(content, file.fileName, file.fileName);
                        fileStreams.Add(fileStream);
                        contentStreams.Add(content);
					}

					var response = await ApiManager.Invoke($"{Constants.BASE_URL}/mazapi/v1/members/note/attachments/{DataHolder.Instance.User.id}", ApiType.Post, typeof(string), null, true, true, formData);
					
                    // The file and content streams are released only after the request has
                    // returned.
                    fileStreams.ForEach(s => s.Dispose());
                    contentStreams.ForEach(s => s.Dispose());

					// When Item2 is false nothing is cleared, so the body and attachments stay in
					// place for another try.
					if (response.Item2)
					{
						Body = "";
						localFiles.Clear();
						Fileslist.Clear();
						await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(64,AppResources.FEEDBACK_SUBMITTED_1), AppResources.Amaze, AppResources.Okay);
						_navigationService.GoBack();
					}
				}
			}
			catch(Exception ex)
			{
				await UserDialogs.Instance.AlertAsync(ex.Message, AppResources.Amaze, AppResources.Okay);
			}
        }
	}

}
