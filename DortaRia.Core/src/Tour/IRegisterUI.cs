/*
 * UI contract for exchanging data with a register. It holds the transfer and receive view models
 * with their busy flags, the auto mode and print info, and send and receive dialogs for orders,
 * loadings and compartment transfers. It raises FirstTourMSDataChanged with TourMSData.
 */
using System;
using System.ComponentModel;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.Messsystem;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.Work;

namespace DortaRia.Core.Tour
{
    public interface IRegisterUI : INotifyPropertyChanged
    {
        // Data Transfer
        IMeasuringSystemTransferViewModel TransferViewModel { get; set; }

        bool IsTransferringData { get; set; }

        // Data Receive
        IMeasuringSystemReceiveViewModel ReceiveViewModel { get; set; }
        bool IsReceivingData { get; set; }

        MesssystemMode MsAutoMode { get; }

        /// <summary>
        /// Write-only, like IsPlannedOrder, so callers can push the value in but cannot read it
        /// back through this interface.
        /// </summary>
        bool ShouldUseAutoModeSendSingle { set; }

        bool IsPlannedOrder { set; }

        // Print with receipt

        MesssystemPrint MsPrintInfo { get; set; }

        // Buttons
        bool IsSendToRegisterEnabled { get; }
        bool IsReceiveFromRegisterEnabled { get; }

        /// <summary>
        /// sendInfo is passed by ref, so the callee can replace the MsSendInfo the caller holds;
        /// the bool result is returned alongside it.
        /// </summary>
        bool ShowSend(ref MsSendInfo sendInfo, int preferredArtID, int orderPos, int sprayFillCylinderId);

        void ShowReceive(IOrderProductViewModel opvm, bool useGravityDrop = false);
        /// <summary>
        /// Every parameter after orderPos is optional, with defaults of false, false and 0.
        /// </summary>
        void ShowReceive(IOrderProductViewModel opvm, int preferredArtID, int orderPos, bool useGravityDrop, bool dontPrint = false, bool isLoading = false, int bulkPlantTankId = 0);
        void ShowReceiveRegisterCompartmentTransfer(CompartmentInfo compartmentInfo, IInventoryProductTransferViewModel productTransferVM);
        void ShowReceiveLoading();
        void ClearSentArticles();
        event EventHandler<TourMSData> FirstTourMSDataChanged;
    }
}
