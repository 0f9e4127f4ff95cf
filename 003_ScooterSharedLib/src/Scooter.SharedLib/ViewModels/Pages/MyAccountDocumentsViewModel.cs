/*
 * Lets the user photograph or pick images of the front and back of a document, keeps them as
 * base64 strings in a model, and uploads them to the server. The camera and gallery commands take
 * "First" or "Second" to choose a side. They read the image, pass it through the media service's
 * ResizeImage and store the base64 text through the side's property, whose setter raises change
 * notifications for the derived image and visibility properties. SendCommand uploads both strings
 * through ScooterClient.AddFilesAccount and clears them when the response is accepted. Refresh
 * then re-reads the count of files sent.
 */
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Rg.Plugins.Popup.Services;
using Scooter.Repo.WebShared.CommonFunction;
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.LogedUserService;
using Scooter.Repo.WebShared.WebServices.LogedUserService.GetAddedFilesCount;
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Models.Pages;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Services.Interfaces;
using Scooter.SharedLib.Views.Popups;
using System;
using System.Windows.Input;
using Xamarin.Forms;


namespace Scooter.SharedLib.ViewModels.Pages
{
    public class MyAccountDocumentsViewModel : BaseViewModel
    {
        /// <summary>
        /// The only backing state: both base64 strings and the picture count. Every bound property
        /// reads from it.
        /// </summary>
        private MyAccountDocumentsModel _model;
        /// <summary>
        /// Resolved once from DependencyService in the constructor and used only to resize captured
        /// or picked images.
        /// </summary>
        private IMediaService _mediaService;

        public string FrontOfDocumentsLabelText
        {
            get { return Resources.AppResourceShared.MyAccountDocuments_FrontOfDocuments; }
        }

        public string SendControlsAnyButtonText
        {
            get
            {
                return Resources.AppResourceShared.Common_Send;
            }
        }

        public string BackOfDocumentsLabelText
        {
            get { return Resources.AppResourceShared.MyAccountDocuments_BackOfDocument; }
        }

        public ICommand SendCommand { get; private set; }
        public ICommand GetPictureFromCameraCommand { get; private set; }
        public ICommand GetPictureFromGalleryCommand { get; private set; }

        /// <summary>
        /// The setter compares before writing, so assigning the same value raises nothing. On a
        /// change it raises four names because the image source and both visibility flags are
        /// computed from this string and store nothing themselves. A new derived property needs its
        /// name added here.
        /// </summary>
        public string FirstSideDocumentImageBase64
        {
            get { return _model.FirstSideDocumentImageBase64; }
            set
            {
                if (_model.FirstSideDocumentImageBase64 != value)
                {
                    _model.FirstSideDocumentImageBase64 = value;
                    OnPropertyChanged("FirstSideDocumentImage");
                    OnPropertyChanged("FirstSideDocumentImageBase64");
                    OnPropertyChanged("FirstSideDocumentImageIsVisible");
                    OnPropertyChanged("FirstSideDocumentTextIsVisible");
                }
            }
        }

        /// <summary>
        /// Returns null while no image is set. Otherwise the factory decodes the base64 each time
        /// the stream is requested, so no decoded bytes are kept in this class.
        /// </summary>
        public ImageSource FirstSideDocumentImage
        {
            get
            {
                if (_model.FirstSideDocumentImageBase64 == null)
                {
                    return null;
                }
                else
                    return ImageSource.FromStream(() => new System.IO.MemoryStream(Convert.FromBase64String(_model.FirstSideDocumentImageBase64)));
            }
        }

        /// <summary>
        /// True only for a non-blank string. The text flag below is its exact inverse, so exactly
        /// one of the image or the placeholder text is visible: for null, the image flag is false
        /// and the text flag is true.
        /// </summary>
        public bool FirstSideDocumentImageIsVisible
        {
            get
            {
                if (String.IsNullOrWhiteSpace(FirstSideDocumentImageBase64))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public bool FirstSideDocumentTextIsVisible
        {
            get
            {
                if (String.IsNullOrWhiteSpace(FirstSideDocumentImageBase64))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Mirrors the first side. It raises its own four names, so the two sides update
        /// independently.
        /// </summary>
        public string SecondSideDocumentImageBase64
        {
            get { return _model.SecondSideDocumentImageBase64; }
            set
            {
                if (_model.SecondSideDocumentImageBase64 != value)
                {
                    _model.SecondSideDocumentImageBase64 = value;
                    OnPropertyChanged("SecondSideDocumentImage");
                    OnPropertyChanged("SecondSideDocumentImageBase64");
                    OnPropertyChanged("SecondSideDocumentImageIsVisible");
                    OnPropertyChanged("SecondSideDocumentTextIsVisible");
                }
            }
        }

        public ImageSource SecondSideDocumentImage
        {
            get
            {
                if (_model.SecondSideDocumentImageBase64 == null)
                {
                    return null;
                }
                else
                    return ImageSource.FromStream(() => new System.IO.MemoryStream(Convert.FromBase64String(_model.SecondSideDocumentImageBase64)));
            }
        }

        public bool SecondSideDocumentImageIsVisible
        {
            get
            {
                if (String.IsNullOrWhiteSpace(SecondSideDocumentImageBase64))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public bool SecondSideDocumentTextIsVisible
        {
            get
            {
                if (String.IsNullOrWhiteSpace(SecondSideDocumentImageBase64))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// With a count of 3 this yields the resource text followed by ": 3". It only changes on
        /// screen when Refresh raises its notification.
        /// </summary>
        public string PictureCountLabelText
        {
            get
            {
                return $"{Resources.AppResourceShared.MyAccount_NumberOfPhotosSent}: {_model.PictureCount}";
            }
        }

        public MyAccountDocumentsViewModel() : base()
        {
            _model = new MyAccountDocumentsModel();

            _mediaService = DependencyService.Get<IMediaService>();

            SendCommand = new Command(async () =>
            {
                try
                {
                    // Guards against a second tap while an upload is running; that tap is ignored
                    // without any message.
                    if (!IsBusy)
                    {
                        IsBusy = true;

                        // Only the case with both sides missing is rejected. A single side is sent
                        // with the other passed as null.
                        if (_model.FirstSideDocumentImageBase64 == null && _model.SecondSideDocumentImageBase64 == null)
                        {
                            // Cleared before throwing because the exception skips the reset below.
                            // The catch resets it again and shows the message in a popup.
                            IsBusy = false;
                            throw new Exception("Musisz wybrać plik");
                        }

                        ErrorInfo response = await MainRoot.MainRootInstance.ScooterClient.AddFilesAccount(
                            MainRoot.MainRootInstance.CurrentUser,
                            _model.FirstSideDocumentImageBase64,
                            _model.SecondSideDocumentImageBase64);

                        if (await MainRoot.MainRootInstance.CheckResponse(response))
                        {
                            // Assigned through the properties rather than _model so the bound
                            // image and visibility flags update. This happens only when
                            // CheckResponse accepts the response.
                            FirstSideDocumentImageBase64 = null;
                            SecondSideDocumentImageBase64 = null;

                            if (!String.IsNullOrEmpty(response.SuccessMessage))
                            {
                                await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(response.SuccessMessage)), true);
                            }
                        }

                        // Runs whether or not the upload was accepted. Refresh is async void and
                        // not awaited, so IsBusy is cleared before the new count arrives.
                        Refresh();

                        IsBusy = false;
                    }
                }
                catch (Exception e)
                {


                    await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(e.Message)), true);
                    IsBusy = false;
                }

            });

            // Any value other than "First" or "Second" still takes a photo but stores it nowhere.
            GetPictureFromCameraCommand = new Command<string>(async (place) =>
            {
                var cameraStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);

                // Permission is requested only when it is not already granted. If the user still
                // refuses, the command returns without a message.
                if (cameraStatus != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);
                    cameraStatus = results[Permission.Camera];

                    if (cameraStatus != PermissionStatus.Granted)
                        return;
                }

                var photo = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions { });
                // Stays null when the user cancels the camera. The branches below then set the
                // chosen side to null, so cancelling removes that side's earlier image.
                byte[] imageBytes = null;

                if (photo != null)
                {
                    imageBytes = Common.ReadFully(photo.GetStream());
                    // Both captured and picked images go through the same call with 600 and 600
                    // before encoding.
                    imageBytes = _mediaService.ResizeImage(imageBytes, 600, 600);
                }

                if (place.Equals("First"))
                {
                    if (photo != null)
                    {
                        FirstSideDocumentImageBase64 = Convert.ToBase64String(imageBytes);
                    }
                    else
                    {
                        FirstSideDocumentImageBase64 = null;
                    }
                }

                if (place.Equals("Second"))
                {
                    if (photo != null)
                    {
                        SecondSideDocumentImageBase64 = Convert.ToBase64String(imageBytes);
                    }
                    else
                    {
                        SecondSideDocumentImageBase64 = null;
                    }
                }

            });

            // Unlike the camera command, no permission is requested here. It initializes
            // CrossMedia and only checks whether picking is supported.
            GetPictureFromGalleryCommand = new Command<string>(async (place) =>
            {
                await CrossMedia.Current.Initialize();

                if (!CrossMedia.Current.IsPickPhotoSupported)
                {
                    // The null-coalescing fallback keeps a missing resource string from reaching
                    // the popup model as null.
                    await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(Resources.AppResourceShared.MyAccountDocuments_YouDoNotHavePermissionToTheGallery ?? "")), true);
                    return;

                }
                var img = await CrossMedia.Current.PickPhotoAsync();

                // A cancelled pick or an empty read leaves the current image for that side
                // untouched, unlike the camera path, which clears it.
                if (img != null)
                {
                    byte[] imageBytes = Common.ReadFully(img.GetStream());
                    if (imageBytes != null && imageBytes.Length > 0)
                    {
                        imageBytes = _mediaService.ResizeImage(imageBytes, 600, 600);

                        if (place.Equals("First"))
                        {
                            FirstSideDocumentImageBase64 = Convert.ToBase64String(imageBytes);
                        }

                        if (place.Equals("Second"))
                        {
                            SecondSideDocumentImageBase64 = Convert.ToBase64String(imageBytes);
                        }
                    }
                }

            });
        }

        /// <summary>
        /// Async void, so callers cannot await it or see its failures. Exceptions are caught here
        /// and shown as a popup instead.
        /// </summary>
        public async void Refresh()
        {
            try
            {
                GetAddedFilesCountResponse response = await MainRoot.MainRootInstance.ScooterClient.GetAddedFilesCount(MainRoot.MainRootInstance.CurrentUser);

                // If the call returned null, CheckResponse receives null through the conditional
                // access.
                if (await MainRoot.MainRootInstance.CheckResponse(response?.ErrorInfo))
                {
                    // Writes _model directly, so only the label's notification has to be raised by
                    // hand.
                    _model.PictureCount = response.FilesCount;
                    OnPropertyChanged("PictureCountLabelText");
                }
            }
            catch (Exception e)
            {
                await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(e.Message)), true);
            }
        }
    }
}
