/*
 * Backs the end-of-ride popup. It holds a FinishDriveModel whose helmet, damage and dirt answers
 * are edited through bound properties and toggle commands. The checkbox image names are derived
 * from the two boolean answers. SendAndCloseCommand enforces one rule: when the constructor says
 * the ride had a helmet, the helmet must be marked as put down. If it isn't, an error text is
 * shown. Otherwise the popup closes, and the filled model is published on
 * "PopupFinishDriveResponse" for whatever subscribes to it.
 */
using Rg.Plugins.Popup.Services;
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Views;
using Scooter.SharedLib.Views.Popups;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Popups
{
    class FinishDriveViewModel : BaseViewModel
    {
        FinishDriveModel _model;
        public bool PutDownHelmetIsRequired { get; set; }
        /// <summary>
        /// Changing this also notifies PutDownHelmetCheckBoxImageSource, because that image name is
        /// computed from this value and would not refresh otherwise.
        /// </summary>
        public bool PutDownHelmet
        {
            get => _model.PutDownHelmet;
            set
            {
                if (_model.PutDownHelmet != value)
                {
                    _model.PutDownHelmet = value;
                    OnPropertyChanged("PutDownHelmet");
                    OnPropertyChanged("PutDownHelmetCheckBoxImageSource");
                }
            }
        }
        public string IsTheVehicleDamagedPopupText => AppResourceShared.FinishDrivePopup_IsTheVehicleDamaged;
        public string IsTheVehicleDirtyPopupText => AppResourceShared.FinishDrivePopup_IsTheVehicleDirty;
        public string DirtyPopupText => AppResourceShared.FinishDrivePopup_Dirty;
        public string CleanPopupText => AppResourceShared.Popups_Clean;
        public string HeaderInfoLabelText => AppResourceShared.FinishDrivePopup_DoYouHaveAnyComments;
        public string DidYouPutHelmetLabelText => AppResourceShared.FinishDrivePopup_DidYouPutTheHelmetDown;
        public string CloseAndSendPopupText => AppResourceShared.FinishDrivePopup_CloseAndSend;
        public string PutDownHelmetCheckBoxImageSource
        {
            get
            {
                if (PutDownHelmet) return "CheckBoxTrue.png";
                else return "CheckBoxFalse.png";
            }

        }
        public string PutDownHelmetErrorText { get; set; }
        /// <summary>
        /// True only when there is some error text and the helmet is required. With HasHelmet
        /// false, the error never shows even if text is set.
        /// </summary>
        public bool PutDownHelmetIsError
        {
            get
            {
                if (String.IsNullOrWhiteSpace(PutDownHelmetErrorText) || PutDownHelmetIsRequired == false) return false;
                else return true;
            }

        }
        public bool VehicleIsDamaged
        {
            get => _model.VehicleIsDamaged;
            set
            {
                if (_model.VehicleIsDamaged != value)
                {
                    _model.VehicleIsDamaged = value;
                    OnPropertyChanged("VehicleIsDamaged");
                    OnPropertyChanged("VehicleIsDamagedCheckBoxImageSource");
                }
            }
        }
        public string VehicleIsDamagedCheckBoxImageSource
        {
            get
            {
                if (VehicleIsDamaged) return "CheckBoxTrue.png";
                else return "CheckBoxFalse.png";
            }

        }
        /// <summary>
        /// Stored as an int rather than a bool, and unlike the other two answers it has no derived
        /// image property to notify.
        /// </summary>
        public int VehicleIsDirty
        {
            get => _model.VehicleIsDirty;
            set
            {
                if (_model.VehicleIsDirty != value)
                {
                    _model.VehicleIsDirty = value;
                    OnPropertyChanged("VehicleIsDirty");
                }
            }
        }

        public ICommand CheckPutDownHelmetCommand { get; private set; }
        public ICommand CheckVehicleIsDamagedCommand { get; private set; }
        public ICommand SendAndCloseCommand { get; private set; }

        public FinishDriveViewModel(bool HasHelmet)
        {
            _model = new FinishDriveModel();

            PutDownHelmetIsRequired = HasHelmet;

            CheckPutDownHelmetCommand = new Command(() =>
            {
                PutDownHelmet = !PutDownHelmet;
            });
            CheckVehicleIsDamagedCommand = new Command(() =>
            {
                VehicleIsDamaged = !VehicleIsDamaged;
            });
            // The error text is written only on the failing branch. The success branch sends the
            // model as it stands, without re-checking the other answers.
            SendAndCloseCommand = new Command(() =>
            {
                if (PutDownHelmetIsRequired && !PutDownHelmet)
                {
                    PutDownHelmetErrorText = "Najpierw musisz odłożyć kask";
                    OnPropertyChanged("PutDownHelmetErrorText");
                    OnPropertyChanged("PutDownHelmetIsError");
                }
                else
                {
                    PopupNavigation.Instance.PopAsync(true);
                    // The model object itself is sent, so subscribers receive the same instance
                    // this view model edited.
                    MessagingCenter.Send<FinishDriveViewModel, FinishDriveModel>(this, "PopupFinishDriveResponse", _model);
                }                
            });
        }
    }
}
