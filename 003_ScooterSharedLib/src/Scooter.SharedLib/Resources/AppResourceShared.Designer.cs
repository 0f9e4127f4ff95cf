namespace Scooter.SharedLib.Resources {
    /// <summary>
    ///   Klasa zasobu (resource class), kt&#243;ra służy do wyszukiwania zlokalizowanych ci&#261;g&#243;w znak&#243;w itp.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class AppResourceShared {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResourceShared() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Scooter.SharedLib.Resources.AppResourceShared", typeof(AppResourceShared).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Nadpisuje bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobu za pomocą tej klasy zasobu z przesłoniętymi wartościami.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static byte[] battery {
            get {
                object obj = ResourceManager.GetObject("battery", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static string Common_Cancel {
            get {
                return ResourceManager.GetString("Common_Cancel", resourceCulture);
            }
        }
        
        public static string Common_CheckServerConnection {
            get {
                return ResourceManager.GetString("Common_CheckServerConnection", resourceCulture);
            }
        }
        
        public static string Common_Code {
            get {
                return ResourceManager.GetString("Common_Code", resourceCulture);
            }
        }
        
        public static string Common_Cost {
            get {
                return ResourceManager.GetString("Common_Cost", resourceCulture);
            }
        }
        
        public static string Common_DataSaved {
            get {
                return ResourceManager.GetString("Common_DataSaved", resourceCulture);
            }
        }
        
        public static string Common_Email {
            get {
                return ResourceManager.GetString("Common_Email", resourceCulture);
            }
        }
        
        public static string Common_EmailIsInUse {
            get {
                return ResourceManager.GetString("Common_EmailIsInUse", resourceCulture);
            }
        }
        
        public static string Common_EmailNotExist {
            get {
                return ResourceManager.GetString("Common_EmailNotExist", resourceCulture);
            }
        }
        
        public static string Common_Error {
            get {
                return ResourceManager.GetString("Common_Error", resourceCulture);
            }
        }
        
        public static string Common_Info {
            get {
                return ResourceManager.GetString("Common_Info", resourceCulture);
            }
        }
        
        public static string Common_LogIn {
            get {
                return ResourceManager.GetString("Common_LogIn", resourceCulture);
            }
        }
        
        public static string Common_No {
            get {
                return ResourceManager.GetString("Common_No", resourceCulture);
            }
        }
        
        public static string Common_Ok {
            get {
                return ResourceManager.GetString("Common_Ok", resourceCulture);
            }
        }
        
        public static string Common_PermissionsDenied {
            get {
                return ResourceManager.GetString("Common_PermissionsDenied", resourceCulture);
            }
        }
        
        public static string Common_PLN {
            get {
                return ResourceManager.GetString("Common_PLN", resourceCulture);
            }
        }
        
        public static string Common_RegisterTextButton {
            get {
                return ResourceManager.GetString("Common_RegisterTextButton", resourceCulture);
            }
        }
        
        public static string Common_Remember {
            get {
                return ResourceManager.GetString("Common_Remember", resourceCulture);
            }
        }
        
        public static string Common_RequiredField {
            get {
                return ResourceManager.GetString("Common_RequiredField", resourceCulture);
            }
        }
        
        public static string Common_Send {
            get {
                return ResourceManager.GetString("Common_Send", resourceCulture);
            }
        }
        
        public static string Common_UnableLogIn {
            get {
                return ResourceManager.GetString("Common_UnableLogIn", resourceCulture);
            }
        }
        
        public static string Common_Yes {
            get {
                return ResourceManager.GetString("Common_Yes", resourceCulture);
            }
        }
        
        public static string Contact_AllGraphicsRightsReservedDormelioPersonalDataAdministrator {
            get {
                return ResourceManager.GetString("Contact_AllGraphicsRightsReservedDormelioPersonalDataAdministrator", resourceCulture);
            }
        }
        
        public static string Contact_AllGraphicsRightsReservedBrivilixPersonalDataAdministrator {
            get {
                return ResourceManager.GetString("Contact_AllGraphicsRightsReservedBrivilixPersonalDataAdministrator", resourceCulture);
            }
        }
        
        public static string Contact_AllRightsReservedLorraliaSpzooAndDormelioSpzooSoftwareProducerAndProcessingPersonalAata1 {
            get {
                return ResourceManager.GetString("Contact_AllRightsReservedLorraliaSpzooAndDormelioSpzooSoftwareProducerAndProcessi" +
                        "ngPersonalAata1", resourceCulture);
            }
        }
        
        public static string Contact_AllRightsReservedLorraliaSpzooAndBrivilixSpzooSoftwareProducerAndProcessingPersonalAata {
            get {
                return ResourceManager.GetString("Contact_AllRightsReservedLorraliaSpzooAndBrivilixSpzooSoftwareProducerAndProcessing" +
                        "PersonalAata", resourceCulture);
            }
        }
        
        public static string Contact_ApplicationName {
            get {
                return ResourceManager.GetString("Contact_ApplicationName", resourceCulture);
            }
        }
        
        public static string Contact_ApplicationNameA {
            get {
                return ResourceManager.GetString("Contact_ApplicationNameA", resourceCulture);
            }
        }
        
        public static string Contact_Bell {
            get {
                return ResourceManager.GetString("Contact_Bell", resourceCulture);
            }
        }
        
        public static string Contact_DoYouHaveQuestionsOrRemarks {
            get {
                return ResourceManager.GetString("Contact_DoYouHaveQuestionsOrRemarks", resourceCulture);
            }
        }
        
        public static string Contact_Write {
            get {
                return ResourceManager.GetString("Contact_Write", resourceCulture);
            }
        }
        
        public static string Contact_YourApplicationVersion {
            get {
                return ResourceManager.GetString("Contact_YourApplicationVersion", resourceCulture);
            }
        }
        
        public static string FinishDrivePopup_CloseAndSend {
            get {
                return ResourceManager.GetString("FinishDrivePopup_CloseAndSend", resourceCulture);
            }
        }
        
        public static string FinishDrivePopup_DidYouPutTheHelmetDown {
            get {
                return ResourceManager.GetString("FinishDrivePopup_DidYouPutTheHelmetDown", resourceCulture);
            }
        }
        
        public static string FinishDrivePopup_Dirty {
            get {
                return ResourceManager.GetString("FinishDrivePopup_Dirty", resourceCulture);
            }
        }
        
        public static string FinishDrivePopup_DoYouHaveAnyComments {
            get {
                return ResourceManager.GetString("FinishDrivePopup_DoYouHaveAnyComments", resourceCulture);
            }
        }
        
        public static string FinishDrivePopup_IsTheVehicleDamaged {
            get {
                return ResourceManager.GetString("FinishDrivePopup_IsTheVehicleDamaged", resourceCulture);
            }
        }
        
        public static string FinishDrivePopup_IsTheVehicleDirty {
            get {
                return ResourceManager.GetString("FinishDrivePopup_IsTheVehicleDirty", resourceCulture);
            }
        }
        
        public static string ForgotPassword_DoYouRememberThePassword {
            get {
                return ResourceManager.GetString("ForgotPassword_DoYouRememberThePassword", resourceCulture);
            }
        }
        
        public static string ForgotPassword_EnterLoginEmail {
            get {
                return ResourceManager.GetString("ForgotPassword_EnterLoginEmail", resourceCulture);
            }
        }
        
        public static string ForgotPassword_Send {
            get {
                return ResourceManager.GetString("ForgotPassword_Send", resourceCulture);
            }
        }
        
        public static string Header_ContactTheServiceOffice {
            get {
                return ResourceManager.GetString("Header_ContactTheServiceOffice", resourceCulture);
            }
        }
        
        public static string Header_ContactTheServiceOffice1 {
            get {
                return ResourceManager.GetString("Header_ContactTheServiceOffice1", resourceCulture);
            }
        }
        
        public static string Header_Detail {
            get {
                return ResourceManager.GetString("Header_Detail", resourceCulture);
            }
        }
        
        public static string Header_Exit {
            get {
                return ResourceManager.GetString("Header_Exit", resourceCulture);
            }
        }
        
        public static string Header_Mode {
            get {
                return ResourceManager.GetString("Header_Mode", resourceCulture);
            }
        }
        
        public static string Header_NowYouCanSlide {
            get {
                return ResourceManager.GetString("Header_NowYouCanSlide", resourceCulture);
            }
        }
        
        public static string Header_Number {
            get {
                return ResourceManager.GetString("Header_Number", resourceCulture);
            }
        }
        
        public static string Header_PaidParking {
            get {
                return ResourceManager.GetString("Header_PaidParking", resourceCulture);
            }
        }
        
        public static string Header_Parking {
            get {
                return ResourceManager.GetString("Header_Parking", resourceCulture);
            }
        }
        
        public static string Header_PricePerMin {
            get {
                return ResourceManager.GetString("Header_PricePerMin", resourceCulture);
            }
        }
        
        public static string Header_Reservation {
            get {
                return ResourceManager.GetString("Header_Reservation", resourceCulture);
            }
        }
        
        public static string Header_ReservationCanceled {
            get {
                return ResourceManager.GetString("Header_ReservationCanceled", resourceCulture);
            }
        }
        
        public static string Header_ReservationsLeft {
            get {
                return ResourceManager.GetString("Header_ReservationsLeft", resourceCulture);
            }
        }
        
        public static string Header_Ride {
            get {
                return ResourceManager.GetString("Header_Ride", resourceCulture);
            }
        }
        
        public static string Header_Run {
            get {
                return ResourceManager.GetString("Header_Run", resourceCulture);
            }
        }
        
        public static string Header_ThanksForTheAdventure {
            get {
                return ResourceManager.GetString("Header_ThanksForTheAdventure", resourceCulture);
            }
        }
        
        public static string Header_ThanksForTheAdventureTogether {
            get {
                return ResourceManager.GetString("Header_ThanksForTheAdventureTogether", resourceCulture);
            }
        }
        
        public static string Header_TheVehicleIsInPaidParkingLot {
            get {
                return ResourceManager.GetString("Header_TheVehicleIsInPaidParkingLot", resourceCulture);
            }
        }
        
        public static string Header_ToStartTheVehicleRun {
            get {
                return ResourceManager.GetString("Header_ToStartTheVehicleRun", resourceCulture);
            }
        }
        
        public static string Header_TryAgainInAMinute {
            get {
                return ResourceManager.GetString("Header_TryAgainInAMinute", resourceCulture);
            }
        }
        
        public static string Header_WaitForTheDataToLoad {
            get {
                return ResourceManager.GetString("Header_WaitForTheDataToLoad", resourceCulture);
            }
        }
        
        public static string Header_WellDoneYouHaveTimeTo {
            get {
                return ResourceManager.GetString("Header_WellDoneYouHaveTimeTo", resourceCulture);
            }
        }
        
        public static string Header_YouAreDriving {
            get {
                return ResourceManager.GetString("Header_YouAreDriving", resourceCulture);
            }
        }
        
        public static string Header_YouUseTheVehicleFrom {
            get {
                return ResourceManager.GetString("Header_YouUseTheVehicleFrom", resourceCulture);
            }
        }
        
        public static string HistoryDetail_CostMin {
            get {
                return ResourceManager.GetString("HistoryDetail_CostMin", resourceCulture);
            }
        }
        
        public static string HistoryDetail_Start {
            get {
                return ResourceManager.GetString("HistoryDetail_Start", resourceCulture);
            }
        }
        
        public static string HistoryDetail_Stop {
            get {
                return ResourceManager.GetString("HistoryDetail_Stop", resourceCulture);
            }
        }
        
        public static string HistoryDetail_YourStory {
            get {
                return ResourceManager.GetString("HistoryDetail_YourStory", resourceCulture);
            }
        }
        
        public static string HistoryView_Number {
            get {
                return ResourceManager.GetString("HistoryView_Number", resourceCulture);
            }
        }
        
        public static string History_TimeOfUse {
            get {
                return ResourceManager.GetString("History_TimeOfUse", resourceCulture);
            }
        }
        
        public static string Login_CompleteEmailAndPassword {
            get {
                return ResourceManager.GetString("Login_CompleteEmailAndPassword", resourceCulture);
            }
        }
        
        public static string Login_CompleteLoginPasswordMessage {
            get {
                return ResourceManager.GetString("Login_CompleteLoginPasswordMessage", resourceCulture);
            }
        }
        
        public static string Login_ForgotPassword {
            get {
                return ResourceManager.GetString("Login_ForgotPassword", resourceCulture);
            }
        }
        
        public static string Login_IncorrectLoginMethodMessage {
            get {
                return ResourceManager.GetString("Login_IncorrectLoginMethodMessage", resourceCulture);
            }
        }
        
        public static string Login_LoginFailedMessage {
            get {
                return ResourceManager.GetString("Login_LoginFailedMessage", resourceCulture);
            }
        }
        
        public static string Login_LoginPasswordClearMessage {
            get {
                return ResourceManager.GetString("Login_LoginPasswordClearMessage", resourceCulture);
            }
        }
        
        public static string Login_LoginPasswordSaveErrorMessage {
            get {
                return ResourceManager.GetString("Login_LoginPasswordSaveErrorMessage", resourceCulture);
            }
        }
        
        public static string Login_LoginTextButton {
            get {
                return ResourceManager.GetString("Login_LoginTextButton", resourceCulture);
            }
        }
        
        public static string Login_OrTextLabel {
            get {
                return ResourceManager.GetString("Login_OrTextLabel", resourceCulture);
            }
        }
        
        public static string Login_PasswordPlaceholder {
            get {
                return ResourceManager.GetString("Login_PasswordPlaceholder", resourceCulture);
            }
        }
        
        public static string Login_PhoneNumberPlaceholder {
            get {
                return ResourceManager.GetString("Login_PhoneNumberPlaceholder", resourceCulture);
            }
        }
        
        public static string Login_RemindPasswordTextButton {
            get {
                return ResourceManager.GetString("Login_RemindPasswordTextButton", resourceCulture);
            }
        }
        
        public static string MapPage_ContactTheServiceOffice {
            get {
                return ResourceManager.GetString("MapPage_ContactTheServiceOffice", resourceCulture);
            }
        }
        
        public static string MapPage_ReservationCanceled {
            get {
                return ResourceManager.GetString("MapPage_ReservationCanceled", resourceCulture);
            }
        }
        
        public static string MapPage_ThanksForTheAdventureTogether {
            get {
                return ResourceManager.GetString("MapPage_ThanksForTheAdventureTogether", resourceCulture);
            }
        }
        
        public static string MapPage_TheVehicleIsInAPaidParkingLot {
            get {
                return ResourceManager.GetString("MapPage_TheVehicleIsInAPaidParkingLot", resourceCulture);
            }
        }
        
        public static string MapPage_TryAgaintInAMinute {
            get {
                return ResourceManager.GetString("MapPage_TryAgaintInAMinute", resourceCulture);
            }
        }
        
        public static string MapPage_YouAreDriving {
            get {
                return ResourceManager.GetString("MapPage_YouAreDriving", resourceCulture);
            }
        }
        
        public static string MapPage_YouHaveTimeToStartTheVehicle {
            get {
                return ResourceManager.GetString("MapPage_YouHaveTimeToStartTheVehicle", resourceCulture);
            }
        }
        
        public static string Map_Book {
            get {
                return ResourceManager.GetString("Map_Book", resourceCulture);
            }
        }
        
        public static string Map_DailyPrice {
            get {
                return ResourceManager.GetString("Map_DailyPrice", resourceCulture);
            }
        }
        
        public static string Map_PaidParking {
            get {
                return ResourceManager.GetString("Map_PaidParking", resourceCulture);
            }
        }
        
        public static string Map_PriceOfDrive {
            get {
                return ResourceManager.GetString("Map_PriceOfDrive", resourceCulture);
            }
        }
        
        public static string Map_Range {
            get {
                return ResourceManager.GetString("Map_Range", resourceCulture);
            }
        }
        
        public static string Menu_Contact {
            get {
                return ResourceManager.GetString("Menu_Contact", resourceCulture);
            }
        }
        
        public static string Menu_FailedToLogOut {
            get {
                return ResourceManager.GetString("Menu_FailedToLogOut", resourceCulture);
            }
        }
        
        public static string Menu_History {
            get {
                return ResourceManager.GetString("Menu_History", resourceCulture);
            }
        }
        
        public static string Menu_Language {
            get {
                return ResourceManager.GetString("Menu_Language", resourceCulture);
            }
        }
        
        public static string Menu_Login {
            get {
                return ResourceManager.GetString("Menu_Login", resourceCulture);
            }
        }
        
        public static string Menu_LogOut {
            get {
                return ResourceManager.GetString("Menu_LogOut", resourceCulture);
            }
        }
        
        public static string Menu_Map {
            get {
                return ResourceManager.GetString("Menu_Map", resourceCulture);
            }
        }
        
        public static string Menu_MyConsents {
            get {
                return ResourceManager.GetString("Menu_MyConsents", resourceCulture);
            }
        }
        
        public static string Menu_ReportProblem {
            get {
                return ResourceManager.GetString("Menu_ReportProblem", resourceCulture);
            }
        }
        
        public static string MyAccountDocuments_BackOfDocument {
            get {
                return ResourceManager.GetString("MyAccountDocuments_BackOfDocument", resourceCulture);
            }
        }
        
        public static string MyAccountDocuments_FrontOfDocuments {
            get {
                return ResourceManager.GetString("MyAccountDocuments_FrontOfDocuments", resourceCulture);
            }
        }
        
        public static string MyAccountDocuments_YouDoNotHavePermissionToTheGallery {
            get {
                return ResourceManager.GetString("MyAccountDocuments_YouDoNotHavePermissionToTheGallery", resourceCulture);
            }
        }
        
        public static string MyAccountPayment_AirtimeCodes {
            get {
                return ResourceManager.GetString("MyAccountPayment_AirtimeCodes", resourceCulture);
            }
        }
        
        public static string MyAccountPayment_CardVerificationInProgress {
            get {
                return ResourceManager.GetString("MyAccountPayment_CardVerificationInProgress", resourceCulture);
            }
        }
        
        public static string MyAccountPayment_CVVCode {
            get {
                return ResourceManager.GetString("MyAccountPayment_CVVCode", resourceCulture);
            }
        }
        
        public static string MyAccountPayment_DeleteTheCard {
            get {
                return ResourceManager.GetString("MyAccountPayment_DeleteTheCard", resourceCulture);
            }
        }
        
        public static string MyAccountPayment_ExpiryDate {
            get {
                return ResourceManager.GetString("MyAccountPayment_ExpiryDate", resourceCulture);
            }
        }
        
        public static string MyAccountPayment_IAcceptTheUseOfTheCard {
            get {
                return ResourceManager.GetString("MyAccountPayment_IAcceptTheUseOfTheCard", resourceCulture);
            }
        }
        
        public static string MyAccountPayment_PleaseEnterAValidValue {
            get {
                return ResourceManager.GetString("MyAccountPayment_PleaseEnterAValidValue", resourceCulture);
            }
        }
        
        public static string MyAccountPayment_SaveCardData {
            get {
                return ResourceManager.GetString("MyAccountPayment_SaveCardData", resourceCulture);
            }
        }
        
        public static string MyAccountPayment_TheCardNumber {
            get {
                return ResourceManager.GetString("MyAccountPayment_TheCardNumber", resourceCulture);
            }
        }
        
        public static string MyAccountPayment_TheCodeHasBeenUsedCorrectly {
            get {
                return ResourceManager.GetString("MyAccountPayment_TheCodeHasBeenUsedCorrectly", resourceCulture);
            }
        }
        
        public static string MyAccountPayment_UseCardInsteadOfWallet {
            get {
                return ResourceManager.GetString("MyAccountPayment_UseCardInsteadOfWallet", resourceCulture);
            }
        }
        
        public static string MyAccountPayment_UseTheCodes {
            get {
                return ResourceManager.GetString("MyAccountPayment_UseTheCodes", resourceCulture);
            }
        }
        
        public static string MyAccountPayment_YouAreAboutToBeDirected {
            get {
                return ResourceManager.GetString("MyAccountPayment_YouAreAboutToBeDirected", resourceCulture);
            }
        }
        
        public static string MyAccountPayment_YouMustFirstAcceptTheUseOfTheCard {
            get {
                return ResourceManager.GetString("MyAccountPayment_YouMustFirstAcceptTheUseOfTheCard", resourceCulture);
            }
        }
        
        public static string MyAccount_Account {
            get {
                return ResourceManager.GetString("MyAccount_Account", resourceCulture);
            }
        }
        
        public static string MyAccount_AccountNotConnectedToFacebook {
            get {
                return ResourceManager.GetString("MyAccount_AccountNotConnectedToFacebook", resourceCulture);
            }
        }
        
        public static string MyAccount_CategoryOfPermission {
            get {
                return ResourceManager.GetString("MyAccount_CategoryOfPermission", resourceCulture);
            }
        }
        
        public static string Common_City {
            get {
                return ResourceManager.GetString("Common_City", resourceCulture);
            }
        }
        
        public static string MyAccount_Clean {
            get {
                return ResourceManager.GetString("MyAccount_Clean", resourceCulture);
            }
        }
        
        public static string MyAccount_Confirm {
            get {
                return ResourceManager.GetString("MyAccount_Confirm", resourceCulture);
            }
        }
        
        public static string MyAccount_ConnectAccountToGoogle {
            get {
                return ResourceManager.GetString("MyAccount_ConnectAccountToGoogle", resourceCulture);
            }
        }
        
        public static string MyAccount_DisconectAccounFromFacebook {
            get {
                return ResourceManager.GetString("MyAccount_DisconectAccounFromFacebook", resourceCulture);
            }
        }
        
        public static string MyAccount_DisconnectAccountFromGoogle {
            get {
                return ResourceManager.GetString("MyAccount_DisconnectAccountFromGoogle", resourceCulture);
            }
        }
        
        public static string MyAccount_DocumentNo {
            get {
                return ResourceManager.GetString("MyAccount_DocumentNo", resourceCulture);
            }
        }
        
        public static string MyAccount_Documents {
            get {
                return ResourceManager.GetString("MyAccount_Documents", resourceCulture);
            }
        }
        
        public static string MyAccount_EnterTheCode {
            get {
                return ResourceManager.GetString("MyAccount_EnterTheCode", resourceCulture);
            }
        }
        
        public static string Common_HouseNumber {
            get {
                return ResourceManager.GetString("Common_HouseNumber", resourceCulture);
            }
        }
        
        public static string MyAccount_Indefinite {
            get {
                return ResourceManager.GetString("MyAccount_Indefinite", resourceCulture);
            }
        }
        
        public static string MyAccount_LastName {
            get {
                return ResourceManager.GetString("MyAccount_LastName", resourceCulture);
            }
        }
        
        public static string MyAccount_Name {
            get {
                return ResourceManager.GetString("MyAccount_Name", resourceCulture);
            }
        }
        
        public static string MyAccount_NumberOfPhotosSent {
            get {
                return ResourceManager.GetString("MyAccount_NumberOfPhotosSent", resourceCulture);
            }
        }
        
        public static string MyAccount_Payments {
            get {
                return ResourceManager.GetString("MyAccount_Payments", resourceCulture);
            }
        }
        
        public static string MyAccount_PersonalData {
            get {
                return ResourceManager.GetString("MyAccount_PersonalData", resourceCulture);
            }
        }
        
        public static string MyAccount_Pesel {
            get {
                return ResourceManager.GetString("MyAccount_Pesel", resourceCulture);
            }
        }
        
        public static string MyAccount_PhoneNumber {
            get {
                return ResourceManager.GetString("MyAccount_PhoneNumber", resourceCulture);
            }
        }
        
        public static string Common_Save {
            get {
                return ResourceManager.GetString("Common_Save", resourceCulture);
            }
        }
        
        public static string Common_Street {
            get {
                return ResourceManager.GetString("Common_Street", resourceCulture);
            }
        }
        
        public static string MyAccount_Telephone {
            get {
                return ResourceManager.GetString("MyAccount_Telephone", resourceCulture);
            }
        }
        
        public static string MyAccount_YouMustEnterAPhoneNumber {
            get {
                return ResourceManager.GetString("MyAccount_YouMustEnterAPhoneNumber", resourceCulture);
            }
        }
        
        public static string MyAccount_YouMustEnterTheCode {
            get {
                return ResourceManager.GetString("MyAccount_YouMustEnterTheCode", resourceCulture);
            }
        }
        
        public static string MyAccount_YourAccountHasBeenDeactivated {
            get {
                return ResourceManager.GetString("MyAccount_YourAccountHasBeenDeactivated", resourceCulture);
            }
        }
        
        public static string MyAccount_YourAccountHasBeenVerified {
            get {
                return ResourceManager.GetString("MyAccount_YourAccountHasBeenVerified", resourceCulture);
            }
        }
        
        public static string MyAccount_ZipCode {
            get {
                return ResourceManager.GetString("MyAccount_ZipCode", resourceCulture);
            }
        }
        
        public static string MyConsents_CONSENT {
            get {
                return ResourceManager.GetString("MyConsents_CONSENT", resourceCulture);
            }
        }
        
        public static string MyConsents_DataHasBeenSaved {
            get {
                return ResourceManager.GetString("MyConsents_DataHasBeenSaved", resourceCulture);
            }
        }
        
        public static string Pages_OnlyAvailableToLoggedInUsers {
            get {
                return ResourceManager.GetString("Pages_OnlyAvailableToLoggedInUsers", resourceCulture);
            }
        }
        
        public static string Pages_PleaseCall {
            get {
                return ResourceManager.GetString("Pages_PleaseCall", resourceCulture);
            }
        }
        
        public static string Pages_SelectTheVehicleOnTheMapAgain {
            get {
                return ResourceManager.GetString("Pages_SelectTheVehicleOnTheMapAgain", resourceCulture);
            }
        }
        
        public static string Pages_ThereWasAProblemWithAutomaticCallForwarding {
            get {
                return ResourceManager.GetString("Pages_ThereWasAProblemWithAutomaticCallForwarding", resourceCulture);
            }
        }
        
        public static string PaymentValidator_ChooseAMonthBetween {
            get {
                return ResourceManager.GetString("PaymentValidator_ChooseAMonthBetween", resourceCulture);
            }
        }
        
        public static string PaymentValidator_EmailOrPhoneNumber {
            get {
                return ResourceManager.GetString("PaymentValidator_EmailOrPhoneNumber", resourceCulture);
            }
        }
        
        public static string PaymentValidator_EnterTheCardNumber {
            get {
                return ResourceManager.GetString("PaymentValidator_EnterTheCardNumber", resourceCulture);
            }
        }
        
        public static string PaymentValidator_EnterTheMonthToWhichTheCardIsValid {
            get {
                return ResourceManager.GetString("PaymentValidator_EnterTheMonthToWhichTheCardIsValid", resourceCulture);
            }
        }
        
        public static string PaymentValidator_EnterTheYearToWhichTheCardIsValid {
            get {
                return ResourceManager.GetString("PaymentValidator_EnterTheYearToWhichTheCardIsValid", resourceCulture);
            }
        }
        
        public static string PaymentValidator_EnterTwoDigitsIndicatingTheYearOfValidity {
            get {
                return ResourceManager.GetString("PaymentValidator_EnterTwoDigitsIndicatingTheYearOfValidity", resourceCulture);
            }
        }
        
        public static string PaymentValidator_InvalidCardNumberLength {
            get {
                return ResourceManager.GetString("PaymentValidator_InvalidCardNumberLength", resourceCulture);
            }
        }
        
        public static string PaymentValidator_YouMustEnterTheCVVCode {
            get {
                return ResourceManager.GetString("PaymentValidator_YouMustEnterTheCVVCode", resourceCulture);
            }
        }
        
        public static string Popups_Clean {
            get {
                return ResourceManager.GetString("Popups_Clean", resourceCulture);
            }
        }
        
        public static string ProblemReporting_DescriptionOfTheProblem {
            get {
                return ResourceManager.GetString("ProblemReporting_DescriptionOfTheProblem", resourceCulture);
            }
        }
        
        public static string ProblemReporting_PhotoDocumentingDamage {
            get {
                return ResourceManager.GetString("ProblemReporting_PhotoDocumentingDamage", resourceCulture);
            }
        }
        
        public static string ProblemReporting_VehicleNumber {
            get {
                return ResourceManager.GetString("ProblemReporting_VehicleNumber", resourceCulture);
            }
        }
        
        public static string Root_AnUnexpectedErrorHasOccurred {
            get {
                return ResourceManager.GetString("Root_AnUnexpectedErrorHasOccurred", resourceCulture);
            }
        }
        
        public static string Root_NoServerResponseCheckYourInternetConnection {
            get {
                return ResourceManager.GetString("Root_NoServerResponseCheckYourInternetConnection", resourceCulture);
            }
        }
        
        public static string Validators_EmailCannotBeEmpty {
            get {
                return ResourceManager.GetString("Validators_EmailCannotBeEmpty", resourceCulture);
            }
        }
        
        public static string Validators_MinimumPhoneLenght {
            get {
                return ResourceManager.GetString("Validators_MinimumPhoneLenght", resourceCulture);
            }
        }
        
        public static string Validators_PasswordCannotByEmpty {
            get {
                return ResourceManager.GetString("Validators_PasswordCannotByEmpty", resourceCulture);
            }
        }
        
        public static string Validators_PasswordConfirmationCannotByEmpty {
            get {
                return ResourceManager.GetString("Validators_PasswordConfirmationCannotByEmpty", resourceCulture);
            }
        }
        
        public static string Validators_PasswordsMustBeTheSame {
            get {
                return ResourceManager.GetString("Validators_PasswordsMustBeTheSame", resourceCulture);
            }
        }
        
        public static string Validators_PhoneNumberCannotBeEmpty {
            get {
                return ResourceManager.GetString("Validators_PhoneNumberCannotBeEmpty", resourceCulture);
            }
        }
        
        public static string Validators_ThereIsNoEmailAddress {
            get {
                return ResourceManager.GetString("Validators_ThereIsNoEmailAddress", resourceCulture);
            }
        }
        
        public static string Validators_YouMustEnterAnEmailOrPhoneNumber {
            get {
                return ResourceManager.GetString("Validators_YouMustEnterAnEmailOrPhoneNumber", resourceCulture);
            }
        }
        
        public static string Register_ConfirmPassword {
            get {
                return ResourceManager.GetString("Register_ConfirmPassword", resourceCulture);
            }
        }
        
        public static string Menu_Package {
            get {
                return ResourceManager.GetString("Menu_Package", resourceCulture);
            }
        }
        
        public static string Common_FlatNumber {
            get {
                return ResourceManager.GetString("Common_FlatNumber", resourceCulture);
            }
        }
    }
}
