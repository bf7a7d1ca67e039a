/*
 * Backs a screen where a user writes a note for a family member, attaches photos, videos, files or
 * audio recordings, and uploads it. Title selects the mode. It drives the attachment flags, which
 * picker the attachment command opens, whether VerifyInputs demands an attachment, and which
 * screen name LogScreenEvent records for later click logs. Each capture or pick path builds a
 * FileStuff record and passes it to AddItemToFileslist. That method keeps the full record in
 * localFiles for upload and its name in Fileslist for display. Submitting validates the input,
 * sends a multipart request with a JSON part and one part per file, then prepends the returned
 * note to the shared notes list, refreshes its cache, clears the form and navigates back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using HeyRed.Mime;
using Velteno.Models;
using Velteno.Models.FamilyMembers;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views;
using Newtonsoft.Json;
using Plugin.AudioRecorder;
using Plugin.FilePicker.Abstractions;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    public class AddNotesViewModel : VeltenoViewModelBase
    {
        #region INavigationService implementation

        private readonly INavigationService _navigationService;

        #endregion
        #region ICommand implementation

        public ICommand SubmitCommand { get; set; }
        public ICommand AttachmentCommand { get; set; }
        public ICommand RecordCommand { get; set; }
        public ICommand DeleteClicked { get; set; }
        public ICommand CameraCommand { get; set; }
        public ICommand PhotoGalleryCommand { get; set; }
        public ICommand RecordVideoCommand { get; set; }
        public ICommand VideoGalleryCommand { get; set; }
        public ICommand UploadFileCommand { get; set; }
        #endregion

        #region Fields and Properties

        /// <summary>
        /// Screen name attached to every click log; it stays AddTextNote until LogScreenEvent maps
        /// the current Title to a more specific screen.
        /// </summary>
        private ScreenName _screenName = ScreenName.AddTextNote;
        
        /// <summary>
        /// One recorder serves every recording. Its FilePath is set before each start, and its
        /// AudioInputReceived event feeds each finished file into the attachment list.
        /// </summary>
        Plugin.AudioRecorder.AudioRecorderService recorder;
        /// <summary>
        /// Display names of the attachments, kept in step with localFiles. Each change replaces it
        /// with a fresh copy so bindings see a new list instance.
        /// </summary>
        private List<string> _fileslist = new List<string>();

        /// <summary>
        /// Fixed row height used by ListHeight; for example, three attachments give 3 × 30 = 90.
        /// </summary>
        private static double ListRowHeight = 30;

        private string _title = "";
        public FamilyMemberResponse User { get; set; } = DataHolder.Instance.User;


        private string _body = "";
        /// <summary>
        /// Full attachment records (path, name, MIME type) that SubmitMultiPart reads to build the
        /// upload; entries pair with Fileslist by file name.
        /// </summary>
        private List<FileStuff> localFiles = new List<FileStuff>();

        private Color _recordButtonBackground = Color.Green;

        private Color _recordButtonTextColor = Color.White;


        /// <summary>
        /// Counter put into recording file names, so recordings made by this instance go to
        /// Audio_1.wav, Audio_2.wav and so on, each under a new name.
        /// </summary>
        private int fileCount;

        private string _recordButtonTitle = AppResources.StartRecording;

        /// <summary>
        /// Starts true, and ResetModel sets it back to true, so each new note begins shared; it is
        /// sent as the note's shared flag.
        /// </summary>
        private bool _sharedWithAmaze = true;

        #endregion

        #region Constructor

        public AddNotesViewModel(INavigationService navigationService):base(navigationService, false)
        {
            _navigationService = navigationService;
            // Logs the click, then submits only when VerifyInputs passes; a failed check has
            // already shown its own message.
            SubmitCommand = new RelayCommand(
                async () =>
                {
                    AmazeLogger.LogClick(MemberActions.Submit, _screenName);

                    if (VerifyInputs())
                    {
                        await AddFeedbackJson();
                    }
                });

            // The picker depends on Title: upload mode opens the file picker at once, while photo
            // and video modes first ask for camera or gallery through an action sheet. For any
            // other Title, mediaSheet stays empty, and a dismissed sheet returns the cancel text,
            // so no branch below matches and nothing is added.
            AttachmentCommand = new RelayCommand(
                async () =>
                {
                    AmazeLogger.LogClick(MemberActions.Attachment, _screenName);

                    var mediaSheet = "";
                    if (Title == AppResources.UploadFile)
                    {
                        await PickFileAsync();
                        return;
                    }
                    else if (Title == AppResources.TakeAPhoto)
                    {
                        mediaSheet = await UserDialogs.Instance.ActionSheetAsync(AppResources.MAKE_SELECTION, "", AppResources.Cancel, null, AppResources.Camera, AppResources.PhotoGallery);
                    }
                    else if (Title == AppResources.RecordVideo)
                    {
                        mediaSheet = await UserDialogs.Instance.ActionSheetAsync(AppResources.MAKE_SELECTION, "", AppResources.Cancel, null, AppResources.RecordVideo, AppResources.VideoGallery);
                    }

                    {
                        // Each branch does the same work as the matching private helper further
                        // down: take the file name from the path, look up the MIME type from its
                        // extension, and add a FileStuff record.
                        if (mediaSheet == AppResources.Camera)
                        {
                            var file = await Utility.TakePhotAsync(false);
                            if (file != null)
                            {
                                var imageSource = ImageSource.FromStream(() =>
                                {
                                    return file.GetStream();
                                });
                                string filename = System.IO.Path.GetFileName(file.Path);
                                string mimeType = MimeTypesMap.GetMimeType(filename);

                                var fs = new FileStuff()
                                {
                                    contentType = mimeType,
                                    fileName = filename,
                                    fileLocation = file.Path
                                };
                                AddItemToFileslist(fs);
                            }
                        }
                        else if (mediaSheet == AppResources.PhotoGallery)
                        {
                            var file = await Utility.PickPhotoAsync(false);
                            if (file != null)
                            {
                                var imageSource = ImageSource.FromStream(() =>
                                {
                                    return file.GetStream();
                                });
                                string filename = System.IO.Path.GetFileName(file.Path);
                                string mimeType = MimeTypesMap.GetMimeType(filename);

                                var fs = new FileStuff()
                                {
                                    contentType = mimeType,
                                    fileName = filename,
                                    fileLocation = file.Path
                                };
                                AddItemToFileslist(fs);
                            }
                        }
                        else if (mediaSheet == AppResources.RecordVideo)
                        {
                            var file = await Utility.TakeVideoAsync(false);
                            if (file != null)
                            {
                                var imageSource = ImageSource.FromStream(() =>
                                {
                                    return file.GetStream();
                                });
                                string filename = System.IO.Path.GetFileName(file.Path);
                                string mimeType = MimeTypesMap.GetMimeType(filename);

                                var fs = new FileStuff()
                                {
                                    contentType = mimeType,
                                    fileName = filename,
                                    fileLocation = file.Path
                                };
                                AddItemToFileslist(fs);
                            }
                        }
                        else if (mediaSheet == AppResources.VideoGallery)
                        {
                            var file = await Utility.PickVideoAsync(false);
                            if (file != null)
                            {
                                var imageSource = ImageSource.FromStream(() =>
                                {
                                    return file.GetStream();
                                });
                                string filename = System.IO.Path.GetFileName(file.Path);
                                string mimeType = MimeTypesMap.GetMimeType(filename);

                                var fs = new FileStuff()
                                {
                                    contentType = mimeType,
                                    fileName = filename,
                                    fileLocation = file.Path
                                };
                                AddItemToFileslist(fs);
                            }
                        }
                        else if (mediaSheet == AppResources.Document)
                        {
                            var file = await Utility.PickFileAsync(false);

                            if (file != null)
                            {
                                // File-picker results carry the name and path as separate
                                // properties, whereas media results only have Path and the name is
                                // cut from it.
                                string filename = file.FileName;
                                var imageSource = ImageSource.FromStream(() =>
                                {
                                    return file.GetStream();
                                });
                                string mimeType = MimeTypesMap.GetMimeType(filename);
                                var fs = new FileStuff()
                                {
                                    contentType = mimeType,
                                    fileName = filename,
                                    fileLocation = file.FilePath
                                };
                                AddItemToFileslist(fs);
                            }
                        }
                    }
                });

            // A recording ends on the 15-second total timeout or when the user stops it; stopping
            // on silence is turned off.
            recorder = new AudioRecorderService
            {
                StopRecordingOnSilence = false,
                StopRecordingAfterTimeout = true,
                TotalAudioTimeout = TimeSpan.FromSeconds(15),
                AudioSilenceTimeout = TimeSpan.FromSeconds(15)
            };
            // Subscribed once here; every finished recording, from any start in this instance,
            // arrives through this handler.
            recorder.AudioInputReceived += RecorderAudioReceived;

           

            RecordCommand = new RelayCommand(
               () =>
               {
                   // The button caption doubles as the recording state: the stop caption means a
                   // recording is running, so the command toggles between stop and start.
                   if (RecordButtonTitle == AppResources.StopRecording) 
                       AmazeLogger.LogClick(MemberActions.Stop, _screenName);
                   else AmazeLogger.LogClick(MemberActions.Start, _screenName);

                   if (RecordButtonTitle == AppResources.StopRecording)
                   {
                       StopRecording();
                   }
                   else
                   {
                       {
                           // Incremented before the path is built, so the first recording is
                           // written to Audio_1.wav in the personal documents folder.
                           fileCount++;
                           var filePath = Path.Combine(
                               Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                               string.Format("Audio_{0}.wav", fileCount));
                           // Set before StartRecording so the recorder writes this take to the new
                           // file.
                           recorder.FilePath = filePath;
                           StartRecording();
                       }

                   }
               });

            CameraCommand = new RelayCommand(
                async () =>
                {
                    AmazeLogger.LogClick(MemberActions.TakePhoto, _screenName);

                    await TakePhotoAsync();
                });

            PhotoGalleryCommand = new RelayCommand(
                async () =>
                {
                    AmazeLogger.LogClick(MemberActions.PickPhotoFromGallery, _screenName);
                    await PickPhotoAsync();
                });

            RecordVideoCommand = new RelayCommand(
                async () =>
                {
                    AmazeLogger.LogClick(MemberActions.RecordVideo, _screenName);
                    await TakeVideoAsync();
                });

            VideoGalleryCommand = new RelayCommand(
                async () =>
                {
                    AmazeLogger.LogClick(MemberActions.PickPhotoFromGallery, _screenName);
                    await PickVideoAsync();
                });

            UploadFileCommand = new RelayCommand(
                async () =>
                {
                    AmazeLogger.LogClick(MemberActions.UploadFile, _screenName);
                    await PickFileAsync();
                });


            // Receives the file name bound to the tapped row and removes that attachment.
            DeleteClicked = new RelayCommand<string>(RemoveFileslistItem);

            InitActionBar();

        }

        /// <summary>
        /// Title must already be set, for example through PageTitle, before this runs, because the
        /// chosen name is used by every later click log on this screen. Photo, video and upload
        /// titles map to their own screens; any other title, including the audio one, is logged as
        /// a text note.
        /// </summary>
        public void LogScreenEvent()
        {
            if (Title == AppResources.TakeAPhoto)
            {
                _screenName = ScreenName.AddPhotoNote;
            }
            else if (Title == AppResources.RecordVideo)
            {
                _screenName = ScreenName.AddVideoNote;
            }
            else if (Title == AppResources.UploadFile)
            {
                _screenName = ScreenName.AddFileNote;

            }
            else
            {
                _screenName = ScreenName.AddTextNote;

            }

            AmazeLogger.LogScreenVisit(_screenName);
        }
        #endregion
        #region ActionBar Configuration view/action
        /// <summary>
        /// Hides the right image and sends the left back button through OnBackPressed, so the form
        /// is cleared before navigation.
        /// </summary>
        private void InitActionBar()
        {
            ShowRightImage = false;
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;

            base.LeftMenuItemCommand = new RelayCommand(
            () =>
            {
                OnBackPressed();
            });

        }
        #endregion

        /// <summary>
        /// Also reached from the action-bar back button. It clears text and attachments before
        /// going back, so none of them stay in this view model after leaving.
        /// </summary>
        public void OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, _screenName);

            ResetModel();
            _navigationService.GoBack(false);
        }

        /// <summary>
        /// Empties both attachment lists in place. Fileslist is not reassigned here, so no change
        /// notice is raised for it or for ListHeight. Title goes back to an empty string.
        /// </summary>
        private void ResetModel()
        {
            Title = "";
            Body = "";

            localFiles.Clear();
            Fileslist.Clear();

            ShareWithAmaze = true;
        }

        #region Device Camera/Photos Handling code

        /// <summary>
        /// Camera capture; a null result adds nothing, otherwise the photo is added under its file
        /// name with the MIME type from its extension.
        /// </summary>
        private async Task TakePhotoAsync()
        {
           
            var file = await Utility.TakePhotAsync(false);
            if (file != null)
            {
                var imageSource = ImageSource.FromStream(() =>
                {
                    return file.GetStream();
                });
                string filename = System.IO.Path.GetFileName(file.Path);
                string mimeType = MimeTypesMap.GetMimeType(filename);

                FileStuff fs = new FileStuff()
                {
                    contentType = mimeType,
                    fileName = filename,
                    fileLocation = file.Path
                };
                AddItemToFileslist(fs);
            }
        }

        /// <summary>
        /// Gallery photo pick; same null check and record building as TakePhotoAsync.
        /// </summary>
        private async Task PickPhotoAsync()
        {

            var file = await Utility.PickPhotoAsync(false);

            if (file != null)
            {
                var imageSource = ImageSource.FromStream(() =>
                {
                    return file.GetStream();
                });
                string filename = System.IO.Path.GetFileName(file.Path);
                string mimeType = MimeTypesMap.GetMimeType(filename);

                FileStuff fs = new FileStuff()
                {
                    contentType = mimeType,
                    fileName = filename,
                    fileLocation = file.Path
                };
                AddItemToFileslist(fs);
            }
        }

        /// <summary>
        /// Video capture; same null check and record building as the photo helpers.
        /// </summary>
        private async Task TakeVideoAsync()
        {
            var file = await Utility.TakeVideoAsync(false);
            if (file != null)
            {
                var imageSource = ImageSource.FromStream(() =>
                {
                    return file.GetStream();
                });
                string filename = System.IO.Path.GetFileName(file.Path);
                string mimeType = MimeTypesMap.GetMimeType(filename);

                FileStuff fs = new FileStuff()
                {
                    contentType = mimeType,
                    fileName = filename,
                    fileLocation = file.Path
                };
                AddItemToFileslist(fs);
            }
        }

        /// <summary>
        /// Gallery video pick; same null check and record building as the other media helpers.
        /// </summary>
        private async Task PickVideoAsync()
        {

            var file = await Utility.PickVideoAsync(false);

            if (file != null)
            {
                var imageSource = ImageSource.FromStream(() =>
                {
                    return file.GetStream();
                });
                string filename = System.IO.Path.GetFileName(file.Path);
                string mimeType = MimeTypesMap.GetMimeType(filename);

                FileStuff fs = new FileStuff()
                {
                    contentType = mimeType,
                    fileName = filename,
                    fileLocation = file.Path
                };
                AddItemToFileslist(fs);
            }
        }

        /// <summary>
        /// The name comes from FileName and the path from FilePath of the picked file; the MIME
        /// lookup still uses the name's extension.
        /// </summary>
        private async Task PickFileAsync()
        {

            var file = await Utility.PickFileAsync(false);

            if (file != null)
            {

                string filename = file.FileName;
                var imageSource = ImageSource.FromStream(() =>
                {
                    return file.GetStream();
                });
                string mimeType = MimeTypesMap.GetMimeType(filename);
                FileStuff fs = new FileStuff()
                {
                    contentType = mimeType,
                    fileName = filename,
                    fileLocation = file.FilePath
                };
                AddItemToFileslist(fs);
            }
        }
        #endregion Camera/Photos Handling

        #region validation

        /// <summary>
        /// Returns true only when Body is non-empty and, for any Title other than the create-note
        /// one, at least one attachment exists. This includes audio mode. For example, photo mode
        /// with text but no files shows the attach-file message and returns false. On success,
        /// Title and Body are trimmed in place before the upload reads them.
        /// </summary>
        bool VerifyInputs()
        {
            if (string.IsNullOrEmpty(Body))
            {
                ShowMissingParam(95, AppResources.Description);
            }
            else if (Title != AppResources.CreateANote)
            {
                if (localFiles == null || localFiles.Count <= 0)
                    ShowMessage(StringResources.GetFormattedMsg(94, AppResources.ATTACH_FILE));
                else
                {
                    Title = Utility.TrimInput(Title);
                    Body = Utility.TrimInput(Body);
                    return true;
                }
            }
            else
            {
                Title = Utility.TrimInput(Title);
                Body = Utility.TrimInput(Body);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows "PleaseEnter &lt;param&gt;." through the formatted-message lookup under the given
        /// message number.
        /// </summary>
        public void ShowMissingParam(int number, string param)
        {
            ShowMessage(StringResources.GetFormattedMsg(number, AppResources.PleaseEnter + " " + param + "."));
        }
        #endregion
        /// <summary>
        /// Derived from the attachment count, so it changes only when the Fileslist setter
        /// re-announces it.
        /// </summary>
        public double ListHeight
        {
            get
            {
                return Fileslist.Count * ListRowHeight;
            }
        }

        public List<string> Fileslist
        {
            // Clears the old list before switching to the new one, so callers must pass a separate
            // copy, as the add and remove methods do with ToList(); passing the same instance
            // would empty it. Also re-announces ListHeight, which depends on the count.
            set
            {
                _fileslist.Clear();
                _fileslist = value;
                RaisePropertyChanged(() => Fileslist);
                RaisePropertyChanged(() => ListHeight);

            }

            get
            {
                return _fileslist;
            }
        }

        /// <summary>
        /// Adds to both lists, then reassigns a copy so the setter raises change notices. ToList()
        /// runs before the setter clears the old list, so no name is lost.
        /// </summary>
        private void AddItemToFileslist(FileStuff item)
        {
            localFiles.Add(item);
            Fileslist.Add(item.fileName);
            Fileslist = Fileslist.ToList();

        }

        /// <summary>
        /// Matches by file name; when two attachments share a name, only the first match is removed
        /// from each list. The list is then reassigned as a copy, as when adding.
        /// </summary>
        public void RemoveFileslistItem(string item)
        {
            AmazeLogger.LogClick(MemberActions.Delete, _screenName);

            var _removeFS = localFiles.Find(x => x.fileName == item);
            localFiles.Remove(_removeFS);
            Fileslist.Remove(item);
            Fileslist = Fileslist.ToList();

        }

        /// <summary>
        /// True in upload, photo and video modes, which use the attachment command rather than the
        /// recorder.
        /// </summary>
        public bool IsAttachment
        {
            get
            {
                if (Title == AppResources.UploadFile || Title == AppResources.TakeAPhoto || Title == AppResources.RecordVideo)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True only in audio mode, which uses the recorder button instead of the attachment
        /// picker.
        /// </summary>
        public bool IsAudioAttachment
        {
            get
            {
                if (!IsAttachment && Title == AppResources.RecordAudio)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsPhotoAttachment
        {
            get
            {
                if (IsAttachment && Title == AppResources.TakeAPhoto)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsVideoAttachment
        {
            get
            {
                if (IsAttachment && Title == AppResources.RecordVideo)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsFileAttachment
        {
            get
            {
                if (IsAttachment && Title == AppResources.UploadFile)
                {
                    return true;
                }
                return false;
            }
        }

        public string Title
        {
            set
            {
                // Setting Title also re-announces IsAttachment, which is computed from it.
                _title = value;
                RaisePropertyChanged(() => Title);
                RaisePropertyChanged(() => IsAttachment);
            }

            get
            {
                return _title;
            }
        }

        public string Body
        {
            set
            {
                _body = value;
                RaisePropertyChanged(() => Body);
            }

            get
            {
                return _body;
            }
        }

        /// <summary>
        /// Builds the note body sent as JSON; a missing user id becomes 0 here. hasAttachments is
        /// set only when at least one file is attached.
        /// </summary>
        private async Task AddFeedbackJson()
        {
            BaseMemberNoteModel data = new BaseMemberNoteModel()
            {
                userProfileId = User.id.GetValueOrDefault(),
                body = Body,
                shared = ShareWithAmaze
            };

            if (localFiles.Count > 0)
            {
                data.hasAttachments = true;
            }

            await SubmitMultiPart(data, localFiles);
        }

        /// <summary>
        /// Sends a multipart POST to the user's note-attachments endpoint. The first part is "DTO",
        /// holding the serialized note as UTF-8 JSON. Then comes one part per file, named by its
        /// file name and tagged with its MIME type. Files are opened read-only and disposed after
        /// the call returns. A thrown exception is written to the console and shown to the user.
        /// </summary>
        private async Task SubmitMultiPart(BaseMemberNoteModel data, List<FileStuff> fileList)
        {
            try
            {

                using (var formData = new MultipartFormDataContent())
                {
                    List<FileStream> fileStreams = new List<FileStream>();
                    List<StreamContent> contentStreams = new List<StreamContent>();

                    //Add json wrapper first
                    formData.Add(new StringContent(JsonConvert.SerializeObject(data), System.Text.Encoding.UTF8, @"application/json"), "DTO");
                    foreach (FileStuff fs in fileList)
                    {
                        var fileStream = new FileStream(fs.fileLocation, FileMode.Open, FileAccess.Read);
                        var streamContent = new StreamContent(fileStream);
                        streamContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(fs.contentType);


                        formData.Add(streamContent, fs.fileName, fs.fileName);
                        fileStreams.Add(fileStream);
                        contentStreams.Add(streamContent);
                    }

                    var response = await ApiManager
                       .Invoke(string.Format("{0}/mazapi/v1/members/note/attachments/{1}", Constants.BASE_URL, User.id), ApiType.Post, typeof(MemberNoteModel), null, true, true, formData);

                    fileStreams.ForEach(s => s.Dispose());
                    contentStreams.ForEach(s => s.Dispose());

                    // Item2 is the success flag. When it is false the form keeps its content and
                    // the screen stays open. When it is true, the form is reset and the screen
                    // closes even if the response body is null.
                    if (response.Item2)
                    {
                        NotesListViewModel baseNotes = SimpleIoc.Default.GetInstance<NotesListViewModel>();
                        var responseModel = (MemberNoteModel)response.Item1;

                        if (responseModel != null)
                        {
                            // Index 0 puts the new note at the top of the shared list that the
                            // notes screen holds.
                            baseNotes.NotesList.Insert(0, responseModel);
                            // Stores the updated list under the notes-URL cache key so cached
                            // reads include the new note; a missing user id uses -1 here.
                            UpdateCacheResponse(User.id ?? -1, baseNotes.NotesList);

                            baseNotes.IsNotesLoaded = false;
                        }
                        ResetModel();
                        await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(96, AppResources.NOTES_SUBMITTED_1), AppResources.Amaze, AppResources.Okay);
                        _navigationService.GoBack(false);
                    }
                }
            }
            catch (Exception e)
            {
                Console.Write("Error while submitting notes: " + e.Message);
                ShowMessage(e.Message);
            }

        }

        /// <summary>
        /// Serializes the whole collection and stores it under the cache key ApiManager derives
        /// from the user's notes URL with no extra parameters.
        /// </summary>
        protected void UpdateCacheResponse(int userId,
           System.Collections.ObjectModel.ObservableCollection<MemberNoteModel> _data)
        {
            string _responseData = JsonConvert.SerializeObject(_data);
            string cacheKey = ApiManager.GetCacheKey(URLManager.GetNotesUrl(userId), null);
            ApiManager.CacheResponse(cacheKey, _responseData);
        }

        private string _pageTitle { get; set; }

        /// <summary>
        /// The getter composes the heading from the stored title, forWord, the user's first name
        /// with "'s", and the Notes resource. The setter stores the value and also sets Title,
        /// which selects the note mode.
        /// </summary>
        public string PageTitle
        {
            get { return _pageTitle + " " + AppResources.forWord + " " + User.firstName + "'s " + AppResources.Notes; }
            set { _pageTitle = value; Title = value; RaisePropertyChanged(() => PageTitle); }
        }

        /// <summary>
        /// Handles each finished recording. A null or empty path shows the audio failure message
        /// (number 91). Otherwise the file joins the attachments, with its MIME type taken from the
        /// extension.
        /// </summary>
        async void RecorderAudioReceived(object sender, string audioFile)
        {
            var filePath = recorder.GetAudioFilePath();
            if (audioFile != null && audioFile.Length > 0)
            {
                string filename = Path.GetFileName(audioFile);
                string mimeType = MimeTypesMap.GetMimeType(filename);

                FileStuff fs = new FileStuff()
                {
                    contentType = mimeType,
                    fileName = filename,
                    fileLocation = audioFile
                };
                AddItemToFileslist(fs);

            }
            else
            {
                ShowMessage(StringResources.GetFormattedMsg(91, AppResources.AUDIO_FAILED));
            }

        }

        /// <summary>
        /// Turns the button red with the stop caption, then awaits the whole recording before
        /// switching it back.
        /// </summary>
        private async void StartRecording()
        {
            RecordButtonBackground = Color.Red;
            RecordButtonTitle = AppResources.StopRecording;
            RecordButtonTextColor = Color.White;
            // This returns only when the recording ends, by the user or by the 15-second timeout.
            // Either way the button caption is reset afterwards.
            await RecordAudio();

            RecordButtonTitle = AppResources.StartRecording;
            RecordButtonBackground = Color.Green;
            RecordButtonTextColor = Color.White;
        }

        /// <summary>
        /// Runs while a recording is active: RecordAudio sees IsRecording and stops the recorder.
        /// StartRecording also resets the button once its own await finishes, so on a user stop the
        /// reset happens twice.
        /// </summary>
        private async void StopRecording()
        {
            await RecordAudio();

            RecordButtonTitle = AppResources.StartRecording;
            RecordButtonBackground = Color.Green;
            RecordButtonTextColor = Color.White;
        }

        /// <summary>
        /// Starts or stops depending on IsRecording. When starting, the outer await yields the
        /// recording task and the inner await waits for that task to complete, which holds
        /// StartRecording until the recording ends. Any exception shows the audio failure message.
        /// </summary>
        async Task RecordAudio()
        {
            try
            {
                if (!recorder.IsRecording)
                {
                    var audioRecordTask = await recorder.StartRecording();
                    await audioRecordTask;
                }
                else
                {
                    await recorder.StopRecording(true);
                }
            }
            catch (Exception ex)
            {
                ShowMessage(StringResources.GetFormattedMsg(91, AppResources.AUDIO_FAILED));
            }

        }

        public Color RecordButtonBackground
        {
            set
            {
                _recordButtonBackground = value;
                RaisePropertyChanged(() => RecordButtonBackground);
            }

            get
            {
                return _recordButtonBackground;
            }
        }

        public Color RecordButtonTextColor
        {
            set
            {
                _recordButtonTextColor = value;
                RaisePropertyChanged(() => RecordButtonTextColor);
            }

            get
            {
                return _recordButtonTextColor;
            }
        }

        public string RecordButtonTitle
        {
            set
            {
                _recordButtonTitle = value;
                RaisePropertyChanged(() => RecordButtonTitle);
            }

            get
            {
                return _recordButtonTitle;
            }
        }

        public Color ButtonColor
        {
            get
            {
                return Colors.LightBlueBoxColor;
            }
        }

        public float ButtonHeight
        {
            get
            {
                return 40f;
            }
        }

        public bool ShareWithAmaze
        {
            get
            {
                return _sharedWithAmaze;
            }
            set
            {
                _sharedWithAmaze = value;
                RaisePropertyChanged(() => ShareWithAmaze);
            }
        }
    }
}
