/*
 * Backs a screen for editing one member note: it loads the note's body, sharing flag and
 * attachment names, and lets the user add photos, videos, files or recorded audio. Newly added
 * items are kept twice, as FileStuff entries in localFiles for upload and as names in Fileslist
 * for display, while attachments already on the server appear only in Fileslist. Saving trims the
 * body, sends it with the local files as one multipart PUT, swaps in the returned note, patches
 * the notes list and its cached JSON, and goes back. memberNoteModel must be set before saving or
 * deleting, since both build their URLs from its id.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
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
    /// <summary>
    /// View model for the note editor; the base constructor receives the navigation service and
    /// false.
    /// </summary>
    public class EditNotesViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;

        /// <summary>
        /// Read from DataHolder once, when the view model is constructed; its id goes into every
        /// request URL here.
        /// </summary>
        public FamilyMemberResponse User { get; set; } = DataHolder.Instance.User;
        public ICommand SubmitCommand { get; set; }
        public ICommand AttachmentCommand { get; set; }
        public ICommand RecordCommand { get; set; }
        public ICommand DeleteClicked { get; set; }
        public ICommand CameraCommand { get; set; }
        public ICommand PhotoGalleryCommand { get; set; }
        public ICommand RecordVideoCommand { get; set; }
        public ICommand VideoGalleryCommand { get; set; }
        public ICommand UploadFileCommand { get; set; }

        /// <summary>
        /// One recorder per view model; its AudioInputReceived event is how a finished recording
        /// reaches the attachment list.
        /// </summary>
        private AudioRecorderService recorder;
        /// <summary>
        /// Counts recordings started by this instance, giving each one its own file name.
        /// </summary>
        private int fileCount;
        /// <summary>
        /// Names shown in the attachment list, covering both server attachments and local files
        /// added in this session.
        /// </summary>
        private List<string> _fileslist = new List<string>();
        private string _title = "";
        private string _body = "";

        private MemberNoteModel _memberNoteModel;
        /// <summary>
        /// Only files added in this session; these are the files that get uploaded on save.
        /// </summary>
        private List<FileStuff> localFiles = new List<FileStuff>();
        private Color _recordButtonBackground = Color.Green;
        private Color _recordButtonTextColor = Color.White;
        private string _recordButtonTitle = AppResources.StartRecording;
        /// <summary>
        /// Fixed height of one attachment row, used to size the list.
        /// </summary>
        private static double ListRowHeight = 30;
        private bool _shareWithAmaze = false;

        public EditNotesViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;

            // Save runs only when VerifyInputs passes, so an empty body never reaches the server.
            SubmitCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Save, ScreenName.EditNote);
                if (VerifyInputs())
                {
                    await AddFeedbackJson();
                }
            });

            // Opens one action sheet with five choices; Cancel or a dismissed sheet matches no
            // branch and does nothing.
            AttachmentCommand = new RelayCommand(async () =>
            {
                var action = "";

                action = await UserDialogs.Instance.ActionSheetAsync(AppResources.MAKE_SELECTION, "", AppResources.Cancel, null, AppResources.Camera, AppResources.PhotoGallery, AppResources.RecordVideo, AppResources.VideoGallery, AppResources.UploadFile);

                if (action == AppResources.Camera)
                {
                    AmazeLogger.LogClick(MemberActions.TakePhoto, ScreenName.EditNote);
                    await TakePhotoAsync();
                }
                else if (action == AppResources.PhotoGallery)
                {
                    AmazeLogger.LogClick(MemberActions.PickPhotoFromGallery, ScreenName.EditNote);
                    await PickPhotoAsync();
                }
                else if (action == AppResources.RecordVideo)
                {
                    AmazeLogger.LogClick(MemberActions.RecordVideo, ScreenName.EditNote);
                    await TakeVideoAsync();
                }
                else if (action == AppResources.VideoGallery)
                {
                    AmazeLogger.LogClick(MemberActions.PickVideoFromGallery, ScreenName.EditNote);
                    await PickVideoAsync();
                }
                else if (action == AppResources.UploadFile)
                {
                    AmazeLogger.LogClick(MemberActions.UploadFile, ScreenName.EditNote);
                    await PickFileAsync();
                }
            });

            // With silence detection off, a recording ends only on Stop or after the 15-second
            // total timeout.
            this.recorder = new AudioRecorderService
            {
                StopRecordingOnSilence = false,
                StopRecordingAfterTimeout = true,  //stop recording after a max timeout (defined below)
                TotalAudioTimeout = TimeSpan.FromSeconds(15), //audio will stop recording after 15 seconds
                AudioSilenceTimeout = TimeSpan.FromSeconds(15)
            };
            // Delivers the path of the finished audio file, or nothing usable if recording failed.
            this.recorder.AudioInputReceived += RecorderAudioReceived;

            // The button title doubles as the recording state: while it reads Stop, a press stops,
            // otherwise it starts a new file.
            RecordCommand = new RelayCommand(() =>
            {
                if (this.RecordButtonTitle == AppResources.StopRecording)
                {
                    AmazeLogger.LogClick(MemberActions.Stop, ScreenName.EditNote); 
                    this.StopRecording();
                }
                else
                {
                    AmazeLogger.LogClick(MemberActions.Start, ScreenName.EditNote);
                    // Numbering starts at 1, so the first recording is Audio_1.wav and the second
                    // Audio_2.wav in the documents folder.
                    fileCount++;
                    var audioFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), string.Format("Audio_{0}.wav", fileCount));
                    recorder.FilePath = audioFile;
                    this.StartRecording();
                }
            });


            CameraCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.TakePhoto, ScreenName.EditNote);
                await TakePhotoAsync();
            });

            PhotoGalleryCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.PickPhotoFromGallery, ScreenName.EditNote);
                await PickPhotoAsync();
            });

            RecordVideoCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.RecordVideo, ScreenName.EditNote);
                await TakeVideoAsync();
            });

            VideoGalleryCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.PickVideoFromGallery, ScreenName.EditNote);
                await PickVideoAsync();
            });

            UploadFileCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.UploadFile, ScreenName.EditNote);
                await PickFileAsync();
            });

            // Bound with the row's file name as the parameter.
            DeleteClicked = new RelayCommand<string>(RemoveFileslistItemAsync);
            InitActionBar();
        }

        /// <summary>
        /// Shows a back arrow whose press goes through OnBackPressed.
        /// </summary>
        void InitActionBar()
        {
            ShowRightImage = false;
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() => OnBackPressed());
        }

        /// <summary>
        /// Passes the current note, which after a save is the server's copy, to the detail view
        /// model before clearing this form, then navigates back.
        /// </summary>
        public void OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.EditNote);
            SimpleIoc.Default.GetInstance<NotesDetailViewModel>().memberNoteModel = memberNoteModel;
            ResetModel();
            _navigationService.GoBack(false);
        }

        /// <summary>
        /// Clears both attachment lists so the next note opened on this instance doesn't inherit
        /// entries.
        /// </summary>
        private void ResetModel()
        {
            Title = "";
            Body = "";
            localFiles.Clear();
            Fileslist.Clear();
            ShareWithAmaze = false;
        }

        /// <summary>
        /// The photo path is stored rather than its bytes, so the file must still exist there when
        /// the note is saved.
        /// </summary>
        private async Task TakePhotoAsync()
        {

            var mediaFile = await Utility.TakePhotAsync();

            if (mediaFile != null)
            {
                var imagesource = ImageSource.FromStream(() => mediaFile.GetStream());
                var fileName = Path.GetFileName(mediaFile.Path);
                // MIME type is looked up from the file name's extension, which becomes the part's
                // Content-Type on upload.
                var mimeType = MimeTypesMap.GetMimeType(fileName);
                var itemtoadd = new FileStuff { contentType = mimeType, fileName = fileName, fileLocation = mediaFile.Path };
                AddItemToFileslist(itemtoadd);
            }
        }

        private async Task PickPhotoAsync()
        {
            var mediaFile = await Utility.PickPhotoAsync();

            if (mediaFile != null)
            {
                var imagesource = ImageSource.FromStream(() => mediaFile.GetStream());
                var fileName = Path.GetFileName(mediaFile.Path);
                var mimeType = MimeTypesMap.GetMimeType(fileName);
                var itemtoadd = new FileStuff { contentType = mimeType, fileName = fileName, fileLocation = mediaFile.Path };
                AddItemToFileslist(itemtoadd);
            }
        }

        private async Task TakeVideoAsync()
        {
            var mediaFile = await Utility.TakeVideoAsync();

            if (mediaFile != null)
            {
                var imagesource = ImageSource.FromStream(() => mediaFile.GetStream());
                var fileName = Path.GetFileName(mediaFile.Path);
                var mimeType = MimeTypesMap.GetMimeType(fileName);
                var itemtoadd = new FileStuff { contentType = mimeType, fileName = fileName, fileLocation = mediaFile.Path };
                AddItemToFileslist(itemtoadd);
            }
        }

        private async Task PickVideoAsync()
        {
            var mediaFile = await Utility.PickVideoAsync();

            if (mediaFile != null)
            {
                var imagesource = ImageSource.FromStream(() => mediaFile.GetStream());
                var fileName = Path.GetFileName(mediaFile.Path);
                var mimeType = MimeTypesMap.GetMimeType(fileName);
                var itemtoadd = new FileStuff { contentType = mimeType, fileName = fileName, fileLocation = mediaFile.Path };
                AddItemToFileslist(itemtoadd);
            }
        }

        /// <summary>
        /// The file picker's result carries its own FileName and FilePath instead of deriving the
        /// name from a path.
        /// </summary>
        private async Task PickFileAsync()
        {
            var media = await Utility.PickFileAsync();

            if (media != null)
            {
                var fileName = media.FileName;
                var imageSource = ImageSource.FromStream(() => media.GetStream());
                var mimeType = MimeTypesMap.GetMimeType(fileName);
                var itemtoadd = new FileStuff { contentType = mimeType, fileName = fileName, fileLocation = media.FilePath };
                AddItemToFileslist(itemtoadd);
            }
        }

        /// <summary>
        /// Returns false and shows a message when Body is null or empty; otherwise Body is trimmed
        /// in place and true is returned.
        /// </summary>
        private bool VerifyInputs()
        {
            if (string.IsNullOrEmpty(Body))
            {
                ShowMessage(StringResources.GetFormattedMsg(95, AppResources.PleaseEnterYourNote));
            }
            else
            {
                Body = Utility.TrimInput(Body);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Grows with the list; for example three attachments give 3 × 30 = 90.
        /// </summary>
        public double ListHeight
        {
            get
            {
                return Fileslist.Count * ListRowHeight;
            }
        }

        /// <summary>
        /// Bindings see a change only when a new list is assigned, which is why callers add or
        /// remove and then assign a copy.
        /// </summary>
        public List<string> Fileslist
        {
            get => _fileslist;
            set
            {
                // The old list is cleared before the new one is stored, so the value assigned must
                // be a separate instance, such as a ToList copy.
                _fileslist.Clear();
                _fileslist = value;
                RaisePropertyChanged(() => Fileslist);
                RaisePropertyChanged(() => ListHeight);
            }
        }

        /// <summary>
        /// Keeps localFiles and Fileslist in step for a newly added file.
        /// </summary>
        private void AddItemToFileslist(FileStuff item)
        {
            localFiles.Add(item);
            AddFile(item.fileName);
        }

        private void AddFile(string fileName)
        {
            Fileslist.Add(fileName);
            // Assigning the copy raises the change notices for the list and for ListHeight.
            Fileslist = Fileslist.ToList();
        }

        /// <summary>
        /// A name found in localFiles is a file not yet uploaded and is dropped without asking; any
        /// other name is treated as a server attachment.
        /// </summary>
        public async void RemoveFileslistItemAsync(string item)
        {
            AmazeLogger.LogClick(MemberActions.Delete, ScreenName.EditNote);

            // Find returns the first entry with that name, so of two local files sharing a name,
            // the earlier one is removed.
            var file = localFiles.Find(x => x.fileName == item);
            if (file != null)
            {
                localFiles.Remove(file);
            }
            else
            {
                // Server attachments need confirmation, because a confirmed delete is sent to the
                // server straight away.
                var ret = await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(187, AppResources.FILE_DELETE_CONFIRMATION), AppResources.Amaze,
                AppResources.Delete, AppResources.Cancel);
                if (ret)
                {
                    await DeleteFile(item);
                    // Also drops the attachment from the loaded note, so the note passed back on
                    // exit no longer lists it.
                    var docLink = memberNoteModel.d_AttachmentList.Find(x => x.key == item);
                    memberNoteModel.d_AttachmentList.Remove(docLink);
                }
                else
                {
                    return;
                }
            }
            // This runs for a local file and for a server attachment whose delete was confirmed;
            // a cancelled delete returns above and keeps the entry in the visible list.
            Fileslist.Remove(item);
            // Remove drops the first matching name, and the copy assigned here refreshes the bound
            // list and its height.
            Fileslist = Fileslist.ToList();
        }

        /// <summary>
        /// The file name is used as the last URL segment, after the user id and note id.
        /// </summary>
        private async Task DeleteFile(string fileName)
        {
            await ApiManager.Invoke($"{Constants.BASE_URL}/mazapi/v1/members/note/attachments/{User.id}/{memberNoteModel.id}/{fileName}", ApiType.Delete, typeof(string), null);
        }

        /// <summary>
        /// Setting a note copies its body and sharing flag into the form and appends its attachment
        /// keys to the list shown.
        /// </summary>
        public MemberNoteModel memberNoteModel
        {
            get => _memberNoteModel;
            set
            {
                _memberNoteModel = value;
                if (_memberNoteModel != null)
                {
                    // The note's title is not copied; Title is set only through PageTitle.
                    Body = _memberNoteModel.body;
                    ShareWithAmaze = _memberNoteModel.shared;
                    if (_memberNoteModel.d_AttachmentList != null)
                    {
                        foreach (var item in _memberNoteModel.d_AttachmentList)
                        {
                            // Keys are appended, not replacing what is there, so the list must
                            // already be cleared, as ResetModel does on leaving.
                            Fileslist.Add(item.key);
                        }
                        Fileslist = Fileslist.ToList();
                    }
                }

                RaisePropertyChanged(() => memberNoteModel);
                RaisePropertyChanged(() => ListHeight);

            }
        }

        /// <summary>
        /// True when the title set through PageTitle matches one of the upload, photo or video
        /// action names.
        /// </summary>
        public bool IsAttachment
        {
            get
            {
                if (_title == AppResources.UploadFile || _title == AppResources.TakeAPhoto || _title == AppResources.RecordVideo)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Only the record-audio title qualifies, and that title is never one of the IsAttachment
        /// titles.
        /// </summary>
        public bool IsAudioAttachment
        {
            get
            {
                if (!IsAttachment && _title == AppResources.RecordAudio)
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
                if (IsAttachment && _title == AppResources.TakeAPhoto)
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
                if (IsAttachment && _title == AppResources.RecordVideo)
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
                if (IsAttachment && _title == AppResources.UploadFile)
                {
                    return true;
                }

                return false;
            }
        }

        public string Title
        {
            get => _title;
            // A change raises IsAttachment only; the per-type flags are not raised here.
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
                RaisePropertyChanged(() => IsAttachment);
            }
        }

        public string Body
        {
            get => _body;
            set
            {
                _body = value;
                RaisePropertyChanged(() => Body);
            }
        }

        /// <summary>
        /// Builds the note DTO from the form: user id (0 when missing), body and sharing flag.
        /// </summary>
        private async Task AddFeedbackJson()
        {
            var itemToSave = new BaseMemberNoteModel
            {
                userProfileId = User.id.GetValueOrDefault(),
                body = this.Body,
                shared = ShareWithAmaze
            };

            // Fileslist includes server attachments, so this flag is set even when no new local
            // files are being uploaded.
            if (Fileslist.Count > 0)
            {
                itemToSave.hasAttachments = true;
            }


            await SubmitMultiPart(itemToSave, localFiles);
        }

        /// <summary>
        /// Sends one multipart PUT: a JSON part named DTO, then one part per local file, named and
        /// file-named by its file name.
        /// </summary>
        private async Task SubmitMultiPart(BaseMemberNoteModel data, List<FileStuff> fileList)
        {
            try
            {
                using var formData = new MultipartFormDataContent();
                var fileStreams = new List<FileStream>();
                var contentStreams = new List<StreamContent>();

                // IsBusy is cleared on both paths below, after the request returns or in the
                // catch.
                IsBusy = true;

                formData.Add(new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json"), "DTO");

                foreach (var file in fileList)
                {
                    // Opens each file at the path stored when it was added; a missing file throws
                    // and lands in the outer catch.
                    var fileStream = new FileStream(file.fileLocation, FileMode.Open, FileAccess.Read);
                    var content = new StreamContent(fileStream); 
                    content.Headers.ContentType = new MediaTypeHeaderValue(file.contentType);
                    formData.Add(content, file.fileName, file.fileName);
                    fileStreams.Add(fileStream);
                    contentStreams.Add(content);
                }

                // Item2 reports success and Item1 carries the response as a MemberNoteModel.
                var ret = await ApiManager.Invoke($"{Constants.BASE_URL}/mazapi/v1/members/note/attachments/{User.id}/{memberNoteModel.id}", ApiType.Put, typeof(MemberNoteModel), null, true, true, formData);
                //Dispose file streams and contents
                fileStreams.ForEach(s => s.Dispose());
                contentStreams.ForEach((s) => s.Dispose());
                IsBusy = false;
                if (ret.Item2)
                {
                    var notesListViewModel = SimpleIoc.Default.GetInstance<NotesListViewModel>();
                    var newMemberNoteModel = (MemberNoteModel)ret.Item1;
                    if (newMemberNoteModel != null)
                    {
                        // Replacing the model re-runs its setter, so the form and list reflect the
                        // server's version of the note.
                        memberNoteModel = newMemberNoteModel;
                        try
                        {
                            // Looks up the saved note in the shared notes list by id and puts the
                            // new copy in its place so the list shows the edit.
                            var current = notesListViewModel.NotesList.FirstOrDefault(r => r.id == memberNoteModel.id);
                            var index = notesListViewModel.NotesList.IndexOf(current);
                            notesListViewModel.NotesList[index] = memberNoteModel;
                            // Falls back to -1 as the cache user id when the user has no id.
                            UpdateCacheResponse(User.id ?? -1, notesListViewModel.NotesList);
                        }
                        catch (Exception ex)
                        {

                        }

                        // Clearing this flag marks the notes list as not loaded.
                        notesListViewModel.IsNotesLoaded = false;
                    }
                    // Navigates back only on success; on failure the form stays open with its
                    // contents.
                    OnBackPressed();
                }
            }
            catch (Exception ex)
            {
                // Any failure, from opening a file to the request itself, ends here and its
                // message is shown to the user.
                Console.Write("Error while submitting notes: " + ex.Message);
                IsBusy = false;
                ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Stores the whole list as JSON under the cache key of the notes URL for this user.
        /// </summary>
        protected void UpdateCacheResponse(int userId, ObservableCollection<MemberNoteModel> _data)
        {
            string res = JsonConvert.SerializeObject(_data);
            ApiManager.CacheResponse(ApiManager.GetCacheKey(URLManager.GetNotesUrl(userId)), res);
        }

        private string _pageTitle { get; set; }

        /// <summary>
        /// Composes a heading from the set value and the user's first name, such as "Edit for
        /// &lt;first name&gt;'s Notes".
        /// </summary>
        public string PageTitle
        {
            get => _pageTitle + " for " + User.firstName + "'s Notes";
            set
            {
                this._pageTitle = value;
                // The same value also drives Title, which the attachment-type flags compare
                // against.
                this.Title = value;
                RaisePropertyChanged(() => PageTitle);
            }
        }

        /// <summary>
        /// An empty or null path means no audio file was produced, so the user gets a failure
        /// message instead of a list entry.
        /// </summary>
        private void RecorderAudioReceived(object sender, string audioFile)
        {
            if (audioFile != null && audioFile.Length > 0)
            {
                var fileName = Path.GetFileName(audioFile);
                var mimeType = MimeTypesMap.GetMimeType(fileName);
                var itemtoadd = new FileStuff { contentType = mimeType, fileName = fileName, fileLocation = audioFile };

                AddItemToFileslist(itemtoadd);
            }
            else
            {
                ShowMessage(StringResources.GetFormattedMsg(91, AppResources.AUDIO_FAILED));
            }
        }

        /// <summary>
        /// Switches the button to its red Stop state and awaits the whole recording, not just its
        /// start.
        /// </summary>
        private async void StartRecording()
        {
            RecordButtonBackground = Color.Red;
            RecordButtonTitle = AppResources.StopRecording;
            RecordButtonTextColor = Color.White;
            await RecordAudio();
            // Reached once the recording has ended, by timeout or by Stop; if it is no longer
            // recording, the Start state returns.
            if (!recorder.IsRecording)
            {
                RecordButtonTitle = AppResources.StartRecording;
                RecordButtonBackground = Color.Green;
                RecordButtonTextColor = Color.White;
            }
        }

        /// <summary>
        /// RecordAudio sees the recorder running and stops it, which also lets the pending
        /// StartRecording continue.
        /// </summary>
        private async void StopRecording()
        {
            await RecordAudio();
            RecordButtonTitle = AppResources.StartRecording;
            RecordButtonBackground = Color.Green;
            RecordButtonTextColor = Color.White;
        }

        /// <summary>
        /// Toggles on the recorder's own IsRecording flag; either branch reports failure through
        /// one message.
        /// </summary>
        private async Task RecordAudio()
        {
            try
            {
                if (!recorder.IsRecording)
                {
                    //start recording audio
                    var audioRecordTask = await recorder.StartRecording();
                    // StartRecording yields an inner task that finishes when recording ends, so
                    // this await lasts the whole recording.
                    await audioRecordTask;
                }
                else
                {
                    //stop the recording...
                    await recorder.StopRecording();
                }
            }
            catch (Exception ex)
            {
                ShowMessage(StringResources.GetFormattedMsg(91, AppResources.AUDIO_FAILED));
            }
        }

        public Color RecordButtonBackground
        {
            get => _recordButtonBackground;
            set
            {
                _recordButtonBackground = value;
                RaisePropertyChanged(() => RecordButtonBackground);
            }
        }

        public Color RecordButtonTextColor
        {
            get => _recordButtonTextColor;
            set
            {
                _recordButtonTextColor = value;
                RaisePropertyChanged(() => RecordButtonTextColor);
            }
        }

        public string RecordButtonTitle
        {
            get => _recordButtonTitle;
            set
            {
                _recordButtonTitle = value;
                RaisePropertyChanged(() => RecordButtonTitle);
            }
        }

        public Color ButtonColor => Colors.LightBlueBoxColor;
        public float ButtonHeight => 40;

        /// <summary>
        /// Copied from the note's shared flag on load and sent as shared on save.
        /// </summary>
        public bool ShareWithAmaze
        {
            get => _shareWithAmaze;
            set
            {
                _shareWithAmaze = value;
                RaisePropertyChanged(() => ShareWithAmaze);
            }
        }

    }
}
