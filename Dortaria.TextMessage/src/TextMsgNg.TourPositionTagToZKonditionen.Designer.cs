namespace Dortaria.TextMessage {
    public partial class TextMsgNg {

        public static string TourPositionTag_CashOnly {
            get {
                return ResourceManager.GetString("TourPositionTag_CashOnly", resourceCulture);
            }
        }
        
        public static string TourPositionTag_OSR {
            get {
                return ResourceManager.GetString("TourPositionTag_OSR", resourceCulture);
            }
        }
        
        public static string TourPrintOption__Dialog_Message {
            get {
                return ResourceManager.GetString("TourPrintOption__Dialog_Message", resourceCulture);
            }
        }
        
        public static string TourPrintOption_CashBalance {
            get {
                return ResourceManager.GetString("TourPrintOption_CashBalance", resourceCulture);
            }
        }
        
        public static string TourPrintOption_CollectiveSettlement {
            get {
                return ResourceManager.GetString("TourPrintOption_CollectiveSettlement", resourceCulture);
            }
        }
        
        public static string TourPrintOption_DeliveryNotes {
            get {
                return ResourceManager.GetString("TourPrintOption_DeliveryNotes", resourceCulture);
            }
        }
        
        public static string TourPrintOption_LoadingReceipt {
            get {
                return ResourceManager.GetString("TourPrintOption_LoadingReceipt", resourceCulture);
            }
        }
        
        public static string TourPrintOption_LoadPlan {
            get {
                return ResourceManager.GetString("TourPrintOption_LoadPlan", resourceCulture);
            }
        }
        
        public static string TourPrintOption_LoginSafetyCheck {
            get {
                return ResourceManager.GetString("TourPrintOption_LoginSafetyCheck", resourceCulture);
            }
        }
        
        public static string TourPrintOption_SaleProtocol {
            get {
                return ResourceManager.GetString("TourPrintOption_SaleProtocol", resourceCulture);
            }
        }
        
        public static string TourPrintOption_TourPaper {
            get {
                return ResourceManager.GetString("TourPrintOption_TourPaper", resourceCulture);
            }
        }
        
        public static string TourPrintOption_TransportDocument {
            get {
                return ResourceManager.GetString("TourPrintOption_TransportDocument", resourceCulture);
            }
        }
        
        public static string TourStructure_CreateNewBeladung_Neu {
            get {
                return ResourceManager.GetString("TourStructure_CreateNewBeladung_Neu", resourceCulture);
            }
        }
        
        public static string TrailerHubo_dialog_title {
            get {
                return ResourceManager.GetString("TrailerHubo_dialog_title", resourceCulture);
            }
        }
        
        public static string TrailerSelectionDialog_Title {
            get {
                return ResourceManager.GetString("TrailerSelectionDialog_Title", resourceCulture);
            }
        }
        
        public static string TrailerStates_Dialog_Error {
            get {
                return ResourceManager.GetString("TrailerStates_Dialog_Error", resourceCulture);
            }
        }
        
        public static string TrailerStates_Dialog_Message {
            get {
                return ResourceManager.GetString("TrailerStates_Dialog_Message", resourceCulture);
            }
        }
        
        public static string TrailerStates_Dialog_Title {
            get {
                return ResourceManager.GetString("TrailerStates_Dialog_Title", resourceCulture);
            }
        }
        
        public static string Transfer_From {
            get {
                return ResourceManager.GetString("Transfer_From", resourceCulture);
            }
        }
        
        public static string Transfer_To {
            get {
                return ResourceManager.GetString("Transfer_To", resourceCulture);
            }
        }
        
        public static string TransferFromAlertDialog_Info_message {
            get {
                return ResourceManager.GetString("TransferFromAlertDialog_Info_message", resourceCulture);
            }
        }
        
        public static string transferState_finished {
            get {
                return ResourceManager.GetString("transferState_finished", resourceCulture);
            }
        }
        
        public static string transferState_init {
            get {
                return ResourceManager.GetString("transferState_init", resourceCulture);
            }
        }
        
        public static string transferState_notInit {
            get {
                return ResourceManager.GetString("transferState_notInit", resourceCulture);
            }
        }
        
        public static string TransferToAlertDialog_Info_message {
            get {
                return ResourceManager.GetString("TransferToAlertDialog_Info_message", resourceCulture);
            }
        }
        
        public static string TripPlannedTrailers_Current {
            get {
                return ResourceManager.GetString("TripPlannedTrailers_Current", resourceCulture);
            }
        }
        
        public static string TripPlannedTrailers_Info {
            get {
                return ResourceManager.GetString("TripPlannedTrailers_Info", resourceCulture);
            }
        }
        
        public static string TripPlannedTrailers_Planned {
            get {
                return ResourceManager.GetString("TripPlannedTrailers_Planned", resourceCulture);
            }
        }
        
        public static string TripPlannedTrailers_Question {
            get {
                return ResourceManager.GetString("TripPlannedTrailers_Question", resourceCulture);
            }
        }
        
        public static string TripPosition_delay_hour {
            get {
                return ResourceManager.GetString("TripPosition_delay_hour", resourceCulture);
            }
        }
        
        public static string TripPosition_delay_min {
            get {
                return ResourceManager.GetString("TripPosition_delay_min", resourceCulture);
            }
        }
        
        public static string TripPosition_early_hour {
            get {
                return ResourceManager.GetString("TripPosition_early_hour", resourceCulture);
            }
        }
        
        public static string TripPosition_early_min {
            get {
                return ResourceManager.GetString("TripPosition_early_min", resourceCulture);
            }
        }
        
        public static string UnknownCode_OverrideEquipment_Btn_ChooseExisting {
            get {
                return ResourceManager.GetString("UnknownCode_OverrideEquipment_Btn_ChooseExisting", resourceCulture);
            }
        }
        
        public static string UnknownCode_OverrideEquipment_Btn_EnterNew {
            get {
                return ResourceManager.GetString("UnknownCode_OverrideEquipment_Btn_EnterNew", resourceCulture);
            }
        }
        
        public static string UnknownCode_OverrideEquipment_Message {
            get {
                return ResourceManager.GetString("UnknownCode_OverrideEquipment_Message", resourceCulture);
            }
        }
        
        public static string UnknownCode_OverrideEquipment_Title {
            get {
                return ResourceManager.GetString("UnknownCode_OverrideEquipment_Title", resourceCulture);
            }
        }
        
        public static string UnloadLocationDialog_TankNumber {
            get {
                return ResourceManager.GetString("UnloadLocationDialog_TankNumber", resourceCulture);
            }
        }
        
        public static string UnloadLocationDialog_Title {
            get {
                return ResourceManager.GetString("UnloadLocationDialog_Title", resourceCulture);
            }
        }
        
        public static string UnlockDialog_Code {
            get {
                return ResourceManager.GetString("UnlockDialog_Code", resourceCulture);
            }
        }
        
        public static string UnlockDialog_Date {
            get {
                return ResourceManager.GetString("UnlockDialog_Date", resourceCulture);
            }
        }
        
        public static string UnlockDialog_Title {
            get {
                return ResourceManager.GetString("UnlockDialog_Title", resourceCulture);
            }
        }
        
        public static string UnlockDialogTitle_AdminSettings {
            get {
                return ResourceManager.GetString("UnlockDialogTitle_AdminSettings", resourceCulture);
            }
        }
        
        public static string UnlockDialogTitle_Generic {
            get {
                return ResourceManager.GetString("UnlockDialogTitle_Generic", resourceCulture);
            }
        }
        
        public static string UnlockDialogTitle_Loading {
            get {
                return ResourceManager.GetString("UnlockDialogTitle_Loading", resourceCulture);
            }
        }
        
        public static string UnlockDialogTitle_NewTour {
            get {
                return ResourceManager.GetString("UnlockDialogTitle_NewTour", resourceCulture);
            }
        }
        
        public static string UnlockDialogTitle_Order {
            get {
                return ResourceManager.GetString("UnlockDialogTitle_Order", resourceCulture);
            }
        }
        
        public static string UnlockDialogTitle_OrderPart {
            get {
                return ResourceManager.GetString("UnlockDialogTitle_OrderPart", resourceCulture);
            }
        }
        
        public static string UnlockDialogTitle_Payment {
            get {
                return ResourceManager.GetString("UnlockDialogTitle_Payment", resourceCulture);
            }
        }
        
        public static string UnlockType_AdminSettings {
            get {
                return ResourceManager.GetString("UnlockType_AdminSettings", resourceCulture);
            }
        }
        
        public static string UnlockType_AdminSettings_CodeOk {
            get {
                return ResourceManager.GetString("UnlockType_AdminSettings_CodeOk", resourceCulture);
            }
        }
        
        public static string UnlockType_ArticleConvert {
            get {
                return ResourceManager.GetString("UnlockType_ArticleConvert", resourceCulture);
            }
        }
        
        public static string UnlockType_ArticleConvert_CodeOk {
            get {
                return ResourceManager.GetString("UnlockType_ArticleConvert_CodeOk", resourceCulture);
            }
        }
        
        public static string UnlockType_Loading {
            get {
                return ResourceManager.GetString("UnlockType_Loading", resourceCulture);
            }
        }
        
        public static string UnlockType_Loading_CodeOk {
            get {
                return ResourceManager.GetString("UnlockType_Loading_CodeOk", resourceCulture);
            }
        }
        
        public static string UnlockType_Order {
            get {
                return ResourceManager.GetString("UnlockType_Order", resourceCulture);
            }
        }
        
        public static string UnlockType_Order_CodeOk {
            get {
                return ResourceManager.GetString("UnlockType_Order_CodeOk", resourceCulture);
            }
        }
        
        public static string UnlockType_Sale {
            get {
                return ResourceManager.GetString("UnlockType_Sale", resourceCulture);
            }
        }
        
        public static string UnlockType_Tour {
            get {
                return ResourceManager.GetString("UnlockType_Tour", resourceCulture);
            }
        }
        
        public static string UnlockType_Tour_CodeOk {
            get {
                return ResourceManager.GetString("UnlockType_Tour_CodeOk", resourceCulture);
            }
        }
        
        public static string UpcomingCustomerArrivalSelection_Title {
            get {
                return ResourceManager.GetString("UpcomingCustomerArrivalSelection_Title", resourceCulture);
            }
        }
        
        public static string UserProfile_id {
            get {
                return ResourceManager.GetString("UserProfile_id", resourceCulture);
            }
        }
        
        public static string Utils_fahrverkaufLadeText {
            get {
                return ResourceManager.GetString("Utils_fahrverkaufLadeText", resourceCulture);
            }
        }
        
        public static string VehicleInstalledOnOtherDevice_ForceLogout_Message {
            get {
                return ResourceManager.GetString("VehicleInstalledOnOtherDevice_ForceLogout_Message", resourceCulture);
            }
        }
        
        public static string VehicleInstalledOnOtherDevice_PreventLogin_Message {
            get {
                return ResourceManager.GetString("VehicleInstalledOnOtherDevice_PreventLogin_Message", resourceCulture);
            }
        }
        
        public static string VehicleInstalledOnOtherDevice_Title {
            get {
                return ResourceManager.GetString("VehicleInstalledOnOtherDevice_Title", resourceCulture);
            }
        }
        
        public static string VerkaufTable_controllAllArtikel {
            get {
                return ResourceManager.GetString("VerkaufTable_controllAllArtikel", resourceCulture);
            }
        }
        
        public static string VerkaufTable_controllMaxRabatt {
            get {
                return ResourceManager.GetString("VerkaufTable_controllMaxRabatt", resourceCulture);
            }
        }
        
        public static string VerkaufTable_safetyCheck {
            get {
                return ResourceManager.GetString("VerkaufTable_safetyCheck", resourceCulture);
            }
        }
        
        public static string VerkaufTable_SafetyCheck_checkERR {
            get {
                return ResourceManager.GetString("VerkaufTable_SafetyCheck_checkERR", resourceCulture);
            }
        }
        
        public static string VerkaufTable_SafetyCheck_checkOK {
            get {
                return ResourceManager.GetString("VerkaufTable_SafetyCheck_checkOK", resourceCulture);
            }
        }
        
        public static string VerkaufTable_SafetyCheck_notInit {
            get {
                return ResourceManager.GetString("VerkaufTable_SafetyCheck_notInit", resourceCulture);
            }
        }
        
        public static string VerkaufTable_SortArticle {
            get {
                return ResourceManager.GetString("VerkaufTable_SortArticle", resourceCulture);
            }
        }
        
        public static string VersionTyp_Devicedaten {
            get {
                return ResourceManager.GetString("VersionTyp_Devicedaten", resourceCulture);
            }
        }
        
        public static string VersionTyp_Fahrer {
            get {
                return ResourceManager.GetString("VersionTyp_Fahrer", resourceCulture);
            }
        }
        
        public static string VersionTyp_FreeDevices {
            get {
                return ResourceManager.GetString("VersionTyp_FreeDevices", resourceCulture);
            }
        }
        
        public static string VersionTyp_Gebietsdaten {
            get {
                return ResourceManager.GetString("VersionTyp_Gebietsdaten", resourceCulture);
            }
        }
        
        public static string VersionTyp_Grunddaten {
            get {
                return ResourceManager.GetString("VersionTyp_Grunddaten", resourceCulture);
            }
        }
        
        public static string VersionTyp_Images {
            get {
                return ResourceManager.GetString("VersionTyp_Images", resourceCulture);
            }
        }
        
        public static string VersionTyp_LiveUpdate {
            get {
                return ResourceManager.GetString("VersionTyp_LiveUpdate", resourceCulture);
            }
        }
        
        public static string VersionTyp_Service {
            get {
                return ResourceManager.GetString("VersionTyp_Service", resourceCulture);
            }
        }
        
        public static string VersionTyp_ShortMessage {
            get {
                return ResourceManager.GetString("VersionTyp_ShortMessage", resourceCulture);
            }
        }
        
        public static string VersionTyp_Tourdaten {
            get {
                return ResourceManager.GetString("VersionTyp_Tourdaten", resourceCulture);
            }
        }
        
        public static string WaitForDataHelper_DeviceUpdateTask_DownloadUpdateErrorTransfer {
            get {
                return ResourceManager.GetString("WaitForDataHelper_DeviceUpdateTask_DownloadUpdateErrorTransfer", resourceCulture);
            }
        }
        
        public static string WaitForDataHelper_DeviceUpdateTask_UpdateUnsuccessful {
            get {
                return ResourceManager.GetString("WaitForDataHelper_DeviceUpdateTask_UpdateUnsuccessful", resourceCulture);
            }
        }
        
        public static string WaitForDataHelper_DeviceUpdateTask_WaitForUpdateRequestSend {
            get {
                return ResourceManager.GetString("WaitForDataHelper_DeviceUpdateTask_WaitForUpdateRequestSend", resourceCulture);
            }
        }
        
        public static string WaitForDataTransferred_RefreshStatus_TimeStr {
            get {
                return ResourceManager.GetString("WaitForDataTransferred_RefreshStatus_TimeStr", resourceCulture);
            }
        }
        
        public static string Warning_Title {
            get {
                return ResourceManager.GetString("Warning_Title", resourceCulture);
            }
        }
        
        public static string workingState_nachsendenOK {
            get {
                return ResourceManager.GetString("workingState_nachsendenOK", resourceCulture);
            }
        }
        
        public static string ZKonditionenKondi_Bankomat {
            get {
                return ResourceManager.GetString("ZKonditionenKondi_Bankomat", resourceCulture);
            }
        }
        
        public static string ZKonditionenKondi_Kreditkarte {
            get {
                return ResourceManager.GetString("ZKonditionenKondi_Kreditkarte", resourceCulture);
            }
        }
    }
}
