/*
 * Wraps a CheckBoxDto as a bindable check box. The checked flag lives in the view model, while the
 * id, text, link text, link URL and required flag are read from the DTO. Toggling through
 * CheckCommand changes the image and the readiness state. CheckBoxValidation reads that readiness,
 * publishes an error text and flag for the view, and returns whether the box is acceptable.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Scooter.Repo.WebShared.WebServices.Common;
using Xamarin.Essentials;
using Scooter.SharedLib.Resources;

namespace Scooter.SharedLib.ViewModels.Controls
{
    public class CheckBoxViewModel : BaseViewModel
    {
        #region - Model - 
        /// <summary>
        /// Every data property reads through this DTO, and Text writes into it, so the
        /// constructor's argument must not be null.
        /// </summary>
        CheckBoxDto _model;
        #endregion

        #region - Properties - 
        bool _isChecked;
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    OnPropertyChanged("IsChecked");
                    // ImageSource is computed from IsChecked, so the view must hear about both
                    // whenever the flag flips.
                    OnPropertyChanged("ImageSource");
                }
            }
        }

        public int Id
        {
            get
            {
                return _model.Id;
            }
        }

        public string Text
        {
            get
            {
                return _model.Text;
            }
            set
            {
                if (_model.Text != value)
                {
                    // The edit goes into the shared DTO, so anything holding the same CheckBoxDto
                    // sees the new text.
                    _model.Text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

        public string UrlText
        {
            get
            {
                return _model.UrlText;
            }
        }

        public string Url
        {
            get
            {
                return _model.Url;
            }
        }


        public string ImageSource
        {
            get
            {
                if(IsChecked)
                {
                    return "CheckBoxTrue.png";
                }
                else
                {
                    return "CheckBoxFalse.png";
                }
            }
        }

        public bool IsReady
        {
            get
            {
                // An unchecked optional box counts as ready, and only an unchecked required box is
                // not ready.
                if( IsChecked || !IsRequied)
                {
                    return true;
                }
                else
                    return false;
            }
        }

        public bool IsRequied
        {
            get
            {
                return _model.IsRequied;
            }
        }

        public bool LinkIsVisible
        {
            get
            {
                // The link shows only when both the link text and the URL have non-blank content.
                if(string.IsNullOrWhiteSpace(UrlText) || string.IsNullOrWhiteSpace(Url))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        #endregion

        #region - Validation properties - 

        /// <summary>
        /// These are plain auto-properties, so CheckBoxValidation raises their change notifications
        /// itself.
        /// </summary>
        public string CheckBoxErrorText { get; set; }
        public bool CheckBoxIsError { get; set; }
        #endregion

        #region - Commands - 
        public ICommand CheckCommand { get; private set; }
        public ICommand OpenUrlCommand { get; private set; }
        #endregion

        public CheckBoxViewModel(CheckBoxDto model)
        {
            _model = model;
            CheckCommand = new Command(() =>
            {  
                // Going through the IsChecked setter raises the IsChecked and ImageSource
                // notifications.
                IsChecked = !IsChecked;
            });
            OpenUrlCommand = new Command(() =>
            {
                // The launch task is not awaited. The URL must parse as an absolute URI, or the
                // Uri constructor throws.
                Launcher.OpenAsync(new Uri(_model.Url));
            });
        }

        // Checkbox validation
        public bool CheckBoxValidation()
        {
            // The error state is reset on success, so a box fixed after a failed check clears its
            // message.
            if (IsReady)
            {
                CheckBoxErrorText = string.Empty;
                CheckBoxIsError = false;
                OnPropertyChanged("CheckBoxErrorText");
                OnPropertyChanged("CheckBoxIsError");
            }
            else
            {
                // This shows the shared "required field" text under a required box that is still
                // unchecked.
                CheckBoxErrorText = AppResourceShared.Common_RequiredField;
                CheckBoxIsError = true;
                OnPropertyChanged("CheckBoxErrorText");
                OnPropertyChanged("CheckBoxIsError");
            }
            return IsReady;
        }
        
    }
}
