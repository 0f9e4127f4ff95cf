/*
 * Carries a popup's message and button setup; every constructor turns the OK button on, and only
 * the three-argument constructor enables a Cancel button with its text.
 */
using Scooter.SharedLib.Resources;

namespace Scooter.SharedLib.Model.Popups
{
    public class PopupModel
    {
        public PopupModel(string message)
        {
            this.Message = message;
            // The default OK label is read from the shared resources once, here, so a later
            // culture change won't update an existing popup.
            this.OkButtonText = AppResourceShared.Common_Ok;
            this.OkButton = true;
        }

        public PopupModel(string message, string buttonText)
        {
            this.Message = message;
            this.OkButtonText = buttonText;
            this.OkButton = true;
        }

        public PopupModel(string message, string okButtonText, string cancelButtonText)
        {
            this.Message = message;
            this.OkButtonText = okButtonText;
            this.OkButton = true;
            this.CancelButtonText = cancelButtonText;
            this.CancelButton = true;
        }

        public string Message { get; set; }

        public bool OkButton { get; set; }
        public string OkButtonText { get; set; }

        public bool CancelButton { get; set; }
        public string CancelButtonText { get; set; }
    }
}
