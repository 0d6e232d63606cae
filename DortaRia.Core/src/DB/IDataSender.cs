/*
 * Contract for sending data and for automatic refresh and import. It has on/off pairs for auto
 * import and for external transfer checks, and it adds and removes BreakTourModeDelegate
 * callbacks. It also takes an ITourInfoStart to call for refreshes.
 */
using System.Runtime.CompilerServices;
using DortaRia.Core.DispoInfo;

namespace DortaRia.Core.DB;

public interface IDataSender 
{
    bool LastTransferOK { get; }
    bool AutoImportAllowed { get; }
    void AutoRefreshAndImport(bool playNotificationSound = true);
    bool NewDataFromSwitch();
    void CheckBreakFlow();
    void DataHasChanged();
    /// <summary>
    /// When callers leave out these arguments, the compiler fills in the calling member's name and
    /// source file path.
    /// </summary>
    void AutoImportEnabled([CallerMemberName] string callerMemberName = "", [CallerFilePath] string sourceFilePath = "");
    void AutoImportDisabled();
    void SendDataIfAvailable();
    void SendDataOnly();
    void SendDataManuell();
    void RefeshNewTourBreak(BreakTourModeDelegate newDelegate);
    void RemoveTourBreak(BreakTourModeDelegate oldDelegate);
    void SetNewTourRefresh(ITourInfoStart newRefresh);
    void CheckExternalTransfer();
    void CheckExternalTransferEnabled();
    void CheckExternalTransferDisabled();
}
