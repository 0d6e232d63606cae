namespace Dortaria.TextMessage {
    public partial class TextMsgNg {
        
        public static string FehlerUpdateService {
            get {
                return ResourceManager.GetString("FehlerUpdateService", resourceCulture);
            }
        }
        
        public static string FehlerUpdateSysdb {
            get {
                return ResourceManager.GetString("FehlerUpdateSysdb", resourceCulture);
            }
        }
        
        public static string FehlerUpdateTour {
            get {
                return ResourceManager.GetString("FehlerUpdateTour", resourceCulture);
            }
        }
        
        public static string FertigDatenSenden {
            get {
                return ResourceManager.GetString("FertigDatenSenden", resourceCulture);
            }
        }
        
        public static string Fill_Limit {
            get {
                return ResourceManager.GetString("Fill_Limit", resourceCulture);
            }
        }
        
        public static string FLogin_SystemdateWrong {
            get {
                return ResourceManager.GetString("FLogin_SystemdateWrong", resourceCulture);
            }
        }
        
        public static string FlusDialog_combobox_defaultItem {
            get {
                return ResourceManager.GetString("FlusDialog_combobox_defaultItem", resourceCulture);
            }
        }
        
        public static string FlushDialog_FlushAmount {
            get {
                return ResourceManager.GetString("FlushDialog_FlushAmount", resourceCulture);
            }
        }
        
        public static string FlushDialog_From {
            get {
                return ResourceManager.GetString("FlushDialog_From", resourceCulture);
            }
        }
        
        public static string FlushDialog_Title {
            get {
                return ResourceManager.GetString("FlushDialog_Title", resourceCulture);
            }
        }
        
        public static string FlushDialog_To {
            get {
                return ResourceManager.GetString("FlushDialog_To", resourceCulture);
            }
        }
        
        public static string FMSysAutoMode_ckAutoMode {
            get {
                return ResourceManager.GetString("FMSysAutoMode_ckAutoMode", resourceCulture);
            }
        }
        
        public static string FMSysAutoMode_laInfo_DatenAnMesssystem {
            get {
                return ResourceManager.GetString("FMSysAutoMode_laInfo_DatenAnMesssystem", resourceCulture);
            }
        }
        
        public static string FMSysAutoMode_laTitle {
            get {
                return ResourceManager.GetString("FMSysAutoMode_laTitle", resourceCulture);
            }
        }
        
        public static string FMSysAutoMode_ReadDefaultZahlKondi_Barverkauf {
            get {
                return ResourceManager.GetString("FMSysAutoMode_ReadDefaultZahlKondi_Barverkauf", resourceCulture);
            }
        }
        
        public static string FMSysAutoMode_ReadDefaultZahlKondi_Kartenzahlung {
            get {
                return ResourceManager.GetString("FMSysAutoMode_ReadDefaultZahlKondi_Kartenzahlung", resourceCulture);
            }
        }
        
        public static string FMSysAutoMode_ReadDefaultZahlKondi_Lieferschein {
            get {
                return ResourceManager.GetString("FMSysAutoMode_ReadDefaultZahlKondi_Lieferschein", resourceCulture);
            }
        }
        
        public static string FMSysAutoMode_ReadDefaultZahlKondi_Rechnung {
            get {
                return ResourceManager.GetString("FMSysAutoMode_ReadDefaultZahlKondi_Rechnung", resourceCulture);
            }
        }
        
        public static string FMSysDataReceive_laInfoModus {
            get {
                return ResourceManager.GetString("FMSysDataReceive_laInfoModus", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_AddOrders_laInfoModus_AuftraegeAnMS {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_AddOrders_laInfoModus_AuftraegeAnMS", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_MessSysName_Bartec {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_MessSysName_Bartec", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_MessSysName_Flowcom {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_MessSysName_Flowcom", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_MessSysName_GardnerDenverDataPlus2 {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_MessSysName_GardnerDenverDataPlus2", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_MessSysName_GardnerDenverLc98 {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_MessSysName_GardnerDenverLc98", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_MessSysName_HaarXMaster {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_MessSysName_HaarXMaster", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_MessSysName_LiquidControlsLcr2 {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_MessSysName_LiquidControlsLcr2", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_MessSysName_Liquip {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_MessSysName_Liquip", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_MessSysName_MidComECount {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_MessSysName_MidComECount", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_MessSysName_Sening {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_MessSysName_Sening", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_MessSysName_SimpleRegister {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_MessSysName_SimpleRegister", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_MessSysName_Tcs3000 {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_MessSysName_Tcs3000", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_MessSysName_Tecalemit {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_MessSysName_Tecalemit", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_MessSysNameDefault_MessSys {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_MessSysNameDefault_MessSys", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_PrnStatus_PaperOut {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_PrnStatus_PaperOut", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_ArtikelCheck {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_ArtikelCheck", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_Connected {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_Connected", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_ConnectedReceivingData {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_ConnectedReceivingData", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_ConnectedSendingData {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_ConnectedSendingData", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_Connecting {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_Connecting", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_Default {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_Default", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_Error {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_Error", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_Error_ArticleDoesntExist {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_Error_ArticleDoesntExist", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_Finished {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_Finished", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_Queue {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_Queue", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_TestingConnection {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_TestingConnection", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_Transfer {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_Transfer", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_Waiting_Connection_Timeout {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_Waiting_Connection_Timeout", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_Waiting_Disconnected {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_Waiting_Disconnected", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_Waiting_Disconnected_ExceptionThrown {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_Waiting_Disconnected_ExceptionThrown", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_Waiting_Disconnected_NoPower {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_Waiting_Disconnected_NoPower", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForConnection {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForConnection", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMs_FalseStatus_OutOfTour {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMs_FalseStatus_OutOfTour", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMs_FalseStatus_ShowingMessage {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMs_FalseStatus_ShowingMessage", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMs_FalseStatus_UnknownStatus {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMs_FalseStatus_UnknownStatus", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMs_FalseStatus_WorkingOnAnotherOrder {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMs_FalseStatus_WorkingOnAnotherOrder", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMs_ReturnedNakOnSendOrder {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMs_ReturnedNakOnSendOrder", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMsPrinter_FalseStatus_PaperOut {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMsPrinter_FalseStatus_PaperOut", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMsPrinter_FalseStatus_UnknownStatus {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMsPrinter_FalseStatus_UnknownStatus", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForWritePermission {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForWritePermission", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TransactStat_MeasurementFinishedWaitingForPrinter {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TransactStat_MeasurementFinishedWaitingForPrinter", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TransactStat_OrderAcknowledgedByDriver {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TransactStat_OrderAcknowledgedByDriver", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TransactStat_OrderPendingMeasurementUnderWay {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TransactStat_OrderPendingMeasurementUnderWay", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TransactStat_OrderPrintedWaitingForNextOrder {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TransactStat_OrderPrintedWaitingForNextOrder", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TransactStat_OrderReceivedWaitingForDriverAct {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TransactStat_OrderReceivedWaitingForDriverAct", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TransactStat_OutOfTour {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TransactStat_OutOfTour", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TransactStat_ShowingMessage {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TransactStat_ShowingMessage", resourceCulture);
            }
        }
        
        public static string FMSysDataTransfer_TransactStat_WaitingForOrder {
            get {
                return ResourceManager.GetString("FMSysDataTransfer_TransactStat_WaitingForOrder", resourceCulture);
            }
        }
        
        public static string FPrintSale_StartPrinter_Printing {
            get {
                return ResourceManager.GetString("FPrintSale_StartPrinter_Printing", resourceCulture);
            }
        }
        
        public static string FPrintTour_btBefoerdPapier {
            get {
                return ResourceManager.GetString("FPrintTour_btBefoerdPapier", resourceCulture);
            }
        }
        
        public static string FPrintTour_btTourDrucken {
            get {
                return ResourceManager.GetString("FPrintTour_btTourDrucken", resourceCulture);
            }
        }
        
        public static string FPrintTour_btVerkProt {
            get {
                return ResourceManager.GetString("FPrintTour_btVerkProt", resourceCulture);
            }
        }
        
        public static string FPrintTour_StartAusdruck_MoreArticlesFollowing {
            get {
                return ResourceManager.GetString("FPrintTour_StartAusdruck_MoreArticlesFollowing", resourceCulture);
            }
        }
        
        public static string FPrintTour_StartAusdruck_Printing {
            get {
                return ResourceManager.GetString("FPrintTour_StartAusdruck_Printing", resourceCulture);
            }
        }
        
        public static string FPrintTour_StartAusdruck_PrintShippingNote {
            get {
                return ResourceManager.GetString("FPrintTour_StartAusdruck_PrintShippingNote", resourceCulture);
            }
        }
        
        public static string FPrintTour_StartAusdruck_TourPrintStarted {
            get {
                return ResourceManager.GetString("FPrintTour_StartAusdruck_TourPrintStarted", resourceCulture);
            }
        }
        
        public static string FSenden_DatenVerarbeiten {
            get {
                return ResourceManager.GetString("FSenden_DatenVerarbeiten", resourceCulture);
            }
        }
        
        public static string FSenden_laStatusInfo {
            get {
                return ResourceManager.GetString("FSenden_laStatusInfo", resourceCulture);
            }
        }
        
        public static string FSenden_NoData {
            get {
                return ResourceManager.GetString("FSenden_NoData", resourceCulture);
            }
        }
        
        public static string FSenden_Packages {
            get {
                return ResourceManager.GetString("FSenden_Packages", resourceCulture);
            }
        }
        
        public static string FSenden_TransferAbgeschlossen {
            get {
                return ResourceManager.GetString("FSenden_TransferAbgeschlossen", resourceCulture);
            }
        }
        
        public static string FSenden_TransferAktiv {
            get {
                return ResourceManager.GetString("FSenden_TransferAktiv", resourceCulture);
            }
        }
        
        public static string FSenden_TransferVorbreitung {
            get {
                return ResourceManager.GetString("FSenden_TransferVorbreitung", resourceCulture);
            }
        }
        
        public static string FSenden_WaitForData {
            get {
                return ResourceManager.GetString("FSenden_WaitForData", resourceCulture);
            }
        }
        
        public static string FSplashScreen_Status_to_short {
            get {
                return ResourceManager.GetString("FSplashScreen_Status_to_short", resourceCulture);
            }
        }
        
        public static string FTageStart_laTourstart {
            get {
                return ResourceManager.GetString("FTageStart_laTourstart", resourceCulture);
            }
        }
        
        public static string FTageStart_laTourstart_SafetyCheck {
            get {
                return ResourceManager.GetString("FTageStart_laTourstart_SafetyCheck", resourceCulture);
            }
        }
        
        public static string FTageStart_LoadData_DriverInfo {
            get {
                return ResourceManager.GetString("FTageStart_LoadData_DriverInfo", resourceCulture);
            }
        }
        
        public static string FTageStart_StartToMenue_DaystartFinished {
            get {
                return ResourceManager.GetString("FTageStart_StartToMenue_DaystartFinished", resourceCulture);
            }
        }
        
        public static string FTageStart_StartToMenue_SaleDate {
            get {
                return ResourceManager.GetString("FTageStart_StartToMenue_SaleDate", resourceCulture);
            }
        }
        
        public static string FTageStart_StartToMenue_SearchDataUpdates {
            get {
                return ResourceManager.GetString("FTageStart_StartToMenue_SearchDataUpdates", resourceCulture);
            }
        }
        
        public static string FText_saveVerkaufsText_FillInText {
            get {
                return ResourceManager.GetString("FText_saveVerkaufsText_FillInText", resourceCulture);
            }
        }
        
        public static string FText_saveVerkaufsText_MsgTooLong {
            get {
                return ResourceManager.GetString("FText_saveVerkaufsText_MsgTooLong", resourceCulture);
            }
        }
        
        public static string FTourStart_StartInventur_Inventur_finished {
            get {
                return ResourceManager.GetString("FTourStart_StartInventur_Inventur_finished", resourceCulture);
            }
        }
        
        public static string FTransfer_laInfo_Reboot {
            get {
                return ResourceManager.GetString("FTransfer_laInfo_Reboot", resourceCulture);
            }
        }
        
        public static string FTransfer_StatusMessage_Reboot {
            get {
                return ResourceManager.GetString("FTransfer_StatusMessage_Reboot", resourceCulture);
            }
        }
        
        public static string FTransfer_workingState_dbSetFree {
            get {
                return ResourceManager.GetString("FTransfer_workingState_dbSetFree", resourceCulture);
            }
        }
        
        public static string FTransfer_workingState_gepackt {
            get {
                return ResourceManager.GetString("FTransfer_workingState_gepackt", resourceCulture);
            }
        }
        
        public static string FTransfer_workingState_nachsendenOK {
            get {
                return ResourceManager.GetString("FTransfer_workingState_nachsendenOK", resourceCulture);
            }
        }
        
        public static string FTransfer_workingState_notStarted {
            get {
                return ResourceManager.GetString("FTransfer_workingState_notStarted", resourceCulture);
            }
        }
        
        public static string FTransfer_workingState_updates {
            get {
                return ResourceManager.GetString("FTransfer_workingState_updates", resourceCulture);
            }
        }
        
        public static string FTransfer_workingState_versionskontrolle {
            get {
                return ResourceManager.GetString("FTransfer_workingState_versionskontrolle", resourceCulture);
            }
        }
        
        public static string FVMsgBox_ShowMsg_Fehler_aufgetreten {
            get {
                return ResourceManager.GetString("FVMsgBox_ShowMsg_Fehler_aufgetreten", resourceCulture);
            }
        }
        
        public static string GeratNichtAuthorisiert {
            get {
                return ResourceManager.GetString("GeratNichtAuthorisiert", resourceCulture);
            }
        }
        
        public static string Get_Price_Error {
            get {
                return ResourceManager.GetString("Get_Price_Error", resourceCulture);
            }
        }
        
        public static string Get_Price_Wait_Message {
            get {
                return ResourceManager.GetString("Get_Price_Wait_Message", resourceCulture);
            }
        }
        
        public static string GettingCompartmentDips {
            get {
                return ResourceManager.GetString("GettingCompartmentDips", resourceCulture);
            }
        }
        
        public static string GettingCompartmentDips_Error {
            get {
                return ResourceManager.GetString("GettingCompartmentDips_Error", resourceCulture);
            }
        }
        
        public static string GettingCompartmentDips_Timeout {
            get {
                return ResourceManager.GetString("GettingCompartmentDips_Timeout", resourceCulture);
            }
        }
        
        public static string GettingRegisterData {
            get {
                return ResourceManager.GetString("GettingRegisterData", resourceCulture);
            }
        }
        
        public static string GettingRegisterData_TryAgain_Message {
            get {
                return ResourceManager.GetString("GettingRegisterData_TryAgain_Message", resourceCulture);
            }
        }
        
        public static string GettingRegisterData_TryAgain_Title {
            get {
                return ResourceManager.GetString("GettingRegisterData_TryAgain_Title", resourceCulture);
            }
        }
        
        public static string GpsPositionDistanceContinue_Message {
            get {
                return ResourceManager.GetString("GpsPositionDistanceContinue_Message", resourceCulture);
            }
        }
        
        public static string GpsPositionDistanceContinue_Title {
            get {
                return ResourceManager.GetString("GpsPositionDistanceContinue_Title", resourceCulture);
            }
        }
        
        public static string GpsPositionDistanceReplace_Message {
            get {
                return ResourceManager.GetString("GpsPositionDistanceReplace_Message", resourceCulture);
            }
        }
        
        public static string GpsPositionReplace_Message {
            get {
                return ResourceManager.GetString("GpsPositionReplace_Message", resourceCulture);
            }
        }
        
        public static string GpsPositionReplace_Title {
            get {
                return ResourceManager.GetString("GpsPositionReplace_Title", resourceCulture);
            }
        }
        
        public static string GpsPositionSet_Message {
            get {
                return ResourceManager.GetString("GpsPositionSet_Message", resourceCulture);
            }
        }
        
        public static string GpsPositionSet_Title {
            get {
                return ResourceManager.GetString("GpsPositionSet_Title", resourceCulture);
            }
        }
        
        public static string ImportStatus_dialog_title {
            get {
                return ResourceManager.GetString("ImportStatus_dialog_title", resourceCulture);
            }
        }
        
        public static string InputRestriction_AlphaNumericValidationString {
            get {
                return ResourceManager.GetString("InputRestriction_AlphaNumericValidationString", resourceCulture);
            }
        }
        
        public static string InputRestriction_FieldMustBeAlphaNumericOnly_Message {
            get {
                return ResourceManager.GetString("InputRestriction_FieldMustBeAlphaNumericOnly_Message", resourceCulture);
            }
        }
        
        public static string InputRestriction_FieldMustNotBeEmpty_Message {
            get {
                return ResourceManager.GetString("InputRestriction_FieldMustNotBeEmpty_Message", resourceCulture);
            }
        }
        
        public static string Inventory_land_current {
            get {
                return ResourceManager.GetString("Inventory_land_current", resourceCulture);
            }
        }
        
        public static string Inventory_land_information {
            get {
                return ResourceManager.GetString("Inventory_land_information", resourceCulture);
            }
        }
        
        public static string Inventory_land_lastLoad {
            get {
                return ResourceManager.GetString("Inventory_land_lastLoad", resourceCulture);
            }
        }
        
        public static string Inventory_land_loadsLeft {
            get {
                return ResourceManager.GetString("Inventory_land_loadsLeft", resourceCulture);
            }
        }
        
        public static string Inventory_land_loadweight {
            get {
                return ResourceManager.GetString("Inventory_land_loadweight", resourceCulture);
            }
        }
        
        public static string Inventory_land_start {
            get {
                return ResourceManager.GetString("Inventory_land_start", resourceCulture);
            }
        }
        
        public static string Inventory_load_info {
            get {
                return ResourceManager.GetString("Inventory_load_info", resourceCulture);
            }
        }
        
        public static string Inventory_load_onboard {
            get {
                return ResourceManager.GetString("Inventory_load_onboard", resourceCulture);
            }
        }
        
        public static string Inventory_load_unallocated {
            get {
                return ResourceManager.GetString("Inventory_load_unallocated", resourceCulture);
            }
        }
        
        public static string InventurTyp_KFZ {
            get {
                return ResourceManager.GetString("InventurTyp_KFZ", resourceCulture);
            }
        }
        
        public static string ISECancelSignOutWarningMsg {
            get {
                return ResourceManager.GetString("ISECancelSignOutWarningMsg", resourceCulture);
            }
        }
        
        public static string LabelFahrzeugKennzeichen {
            get {
                return ResourceManager.GetString("LabelFahrzeugKennzeichen", resourceCulture);
            }
        }
        
        public static string LadeTagesstart {
            get {
                return ResourceManager.GetString("LadeTagesstart", resourceCulture);
            }
        }
        
        public static string layout_orientation_depending_on_screen_orientation {
            get {
                return ResourceManager.GetString("layout_orientation_depending_on_screen_orientation", resourceCulture);
            }
        }
        
        public static string Line_GetLine_LineTooLong {
            get {
                return ResourceManager.GetString("Line_GetLine_LineTooLong", resourceCulture);
            }
        }
        
        public static string Location_Access_Disclosure_Dialog_Message {
            get {
                return ResourceManager.GetString("Location_Access_Disclosure_Dialog_Message", resourceCulture);
            }
        }
        
        public static string Location_Permission_Dialog_Message {
            get {
                return ResourceManager.GetString("Location_Permission_Dialog_Message", resourceCulture);
            }
        }
        
        public static string Location_Permission_Dialog_Title {
            get {
                return ResourceManager.GetString("Location_Permission_Dialog_Title", resourceCulture);
            }
        }
        
        public static string LocationSearch_AddEquipment_msg {
            get {
                return ResourceManager.GetString("LocationSearch_AddEquipment_msg", resourceCulture);
            }
        }
        
        public static string LocationSearch_AddEquipment_title {
            get {
                return ResourceManager.GetString("LocationSearch_AddEquipment_title", resourceCulture);
            }
        }
        
        public static string LocationSearchResults_TooMany {
            get {
                return ResourceManager.GetString("LocationSearchResults_TooMany", resourceCulture);
            }
        }
        
        public static string Login_button {
            get {
                return ResourceManager.GetString("Login_button", resourceCulture);
            }
        }
        
        public static string Login_driverSearch {
            get {
                return ResourceManager.GetString("Login_driverSearch", resourceCulture);
            }
        }
        
        public static string Login_NoDrivers {
            get {
                return ResourceManager.GetString("Login_NoDrivers", resourceCulture);
            }
        }
        
        public static string Login_NoDrivers_Title {
            get {
                return ResourceManager.GetString("Login_NoDrivers_Title", resourceCulture);
            }
        }
        
        public static string Login_pass {
            get {
                return ResourceManager.GetString("Login_pass", resourceCulture);
            }
        }
        
        public static string Login_welcome {
            get {
                return ResourceManager.GetString("Login_welcome", resourceCulture);
            }
        }
        
        public static string LoginKorrekt {
            get {
                return ResourceManager.GetString("LoginKorrekt", resourceCulture);
            }
        }
        
        public static string Max_Allowed_Quantity {
            get {
                return ResourceManager.GetString("Max_Allowed_Quantity", resourceCulture);
            }
        }
        
        public static string MeasuringSystemAddOrder_Title {
            get {
                return ResourceManager.GetString("MeasuringSystemAddOrder_Title", resourceCulture);
            }
        }
        
        public static string measuringsystemmode {
            get {
                return ResourceManager.GetString("measuringsystemmode", resourceCulture);
            }
        }
        
        public static string measuringsystemstatus {
            get {
                return ResourceManager.GetString("measuringsystemstatus", resourceCulture);
            }
        }
        
        public static string MengePeilungUnstimmig {
            get {
                return ResourceManager.GetString("MengePeilungUnstimmig", resourceCulture);
            }
        }
        
        public static string MengeWahlen {
            get {
                return ResourceManager.GetString("MengeWahlen", resourceCulture);
            }
        }
        
        public static string Menu_abort {
            get {
                return ResourceManager.GetString("Menu_abort", resourceCulture);
            }
        }
        
        public static string Menu_add_trailer {
            get {
                return ResourceManager.GetString("Menu_add_trailer", resourceCulture);
            }
        }
        
        public static string Menu_assessment {
            get {
                return ResourceManager.GetString("Menu_assessment", resourceCulture);
            }
        }
        
        public static string Menu_cancel {
            get {
                return ResourceManager.GetString("Menu_cancel", resourceCulture);
            }
        }
        
        public static string Menu_cancelsale {
            get {
                return ResourceManager.GetString("Menu_cancelsale", resourceCulture);
            }
        }
        
        public static string Menu_ChangeOrderNumber {
            get {
                return ResourceManager.GetString("Menu_ChangeOrderNumber", resourceCulture);
            }
        }
        
        public static string Menu_ChangePurchaseOrderNumber {
            get {
                return ResourceManager.GetString("Menu_ChangePurchaseOrderNumber", resourceCulture);
            }
        }
        
        public static string Menu_close {
            get {
                return ResourceManager.GetString("Menu_close", resourceCulture);
            }
        }
        
        public static string Menu_closesearch {
            get {
                return ResourceManager.GetString("Menu_closesearch", resourceCulture);
            }
        }
        
        public static string Menu_compartment_refresh {
            get {
                return ResourceManager.GetString("Menu_compartment_refresh", resourceCulture);
            }
        }
        
        public static string Menu_customer {
            get {
                return ResourceManager.GetString("Menu_customer", resourceCulture);
            }
        }
        
        public static string Menu_DeleteProduct {
            get {
                return ResourceManager.GetString("Menu_DeleteProduct", resourceCulture);
            }
        }
        
        public static string Menu_deliveryPointAssessment {
            get {
                return ResourceManager.GetString("Menu_deliveryPointAssessment", resourceCulture);
            }
        }
        
        public static string Menu_equip_cancel_registerconnection {
            get {
                return ResourceManager.GetString("Menu_equip_cancel_registerconnection", resourceCulture);
            }
        }
        
        public static string Menu_Flush {
            get {
                return ResourceManager.GetString("Menu_Flush", resourceCulture);
            }
        }
        
        public static string Menu_hide_closed_tour_positions {
            get {
                return ResourceManager.GetString("Menu_hide_closed_tour_positions", resourceCulture);
            }
        }
        
        public static string Menu_hide_closed_tours {
            get {
                return ResourceManager.GetString("Menu_hide_closed_tours", resourceCulture);
            }
        }
    }
}
