/*
 * Backs a generic message popup with optional OK and Cancel buttons. Text and button visibility
 * come from the PopupModel passed in, and the properties read and write that model directly. Both
 * commands close the top popup and then publish "PopupResponse" with true for OK or false for
 * Cancel. A subscriber can therefore learn the answer without holding a reference to the popup.
 * The finish-drive label properties are exposed here too, but nothing in this class uses them.
 */
using Rg.Plugins.Popup.Services;
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Views.Popups;
using System.Windows.Input;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Popups
{
    public class PopupViewModel : BaseViewModel
    {
        PopupModel _model;
        public string HeaderInfoLabelText => AppResourceShared.FinishDrivePopup_DoYouHaveAnyComments;
        public string DidYouPutHelmetLabelText => AppResourceShared.FinishDrivePopup_DidYouPutTheHelmetDown;
        public string IsTheVehicleDamagedPopupText => AppResourceShared.FinishDrivePopup_IsTheVehicleDamaged;
        public string IsTheVehicleDirtyPopupText => AppResourceShared.FinishDrivePopup_IsTheVehicleDirty;
        public string CloseAndSendPopupText => AppResourceShared.FinishDrivePopup_CloseAndSend;
        public string DirtyPopupText => AppResourceShared.FinishDrivePopup_Dirty;
        /// <summary>
        /// The string properties return an empty string when the model's value is null, so bound
        /// labels never receive null.
        /// </summary>
        public string Message
        {
            get => _model.Message ?? "";           
            set
            {
                if (_model.Message != value)
                {
                    _model.Message = value;
                    OnPropertyChanged("Message");
                }
            }
        }
        public bool OkButton {
            get => _model.OkButton;
            set { 
                if(_model.OkButton != value){
                    _model.OkButton = value;
                    OnPropertyChanged("OkButton");
                }
            }
        }
        public string OkButtonText {
            get => _model.OkButtonText ?? "";           
            set { 
                if (_model.OkButtonText != value)  {
                    _model.OkButtonText = value;
                    OnPropertyChanged("OkButtonText");
                }
            }
        }
        public bool CancelButton {
            get => _model.CancelButton;
            set {
                if (_model.CancelButton != value) {
                    _model.CancelButton = value;
                    OnPropertyChanged("CancelButton");
                }
            }
        }
        public string CancelButtonText {
            get => _model.CancelButtonText ?? "";
            set {
                if (_model.CancelButtonText != value) {
                    _model.CancelButtonText = value;
                    OnPropertyChanged("CancelButtonText");
                }
            }
        }
        public ICommand OkCommand { get; protected set; }
        public ICommand CancelCommand { get; protected set; }

        public PopupViewModel(PopupModel model)
        {
            _model = model;
            // PopAsync is not awaited, so the message is sent right after the close starts, not
            // after it finishes.
            OkCommand = new Command(() =>
            {
                PopupNavigation.Instance.PopAsync(true);
                MessagingCenter.Send<PopupViewModel, bool>(this, "PopupResponse", true);
            });
            CancelCommand = new Command(() =>
            {
                PopupNavigation.Instance.PopAsync(true);
                MessagingCenter.Send<PopupViewModel, bool>(this, "PopupResponse", false);
            });
        }
    }
}
