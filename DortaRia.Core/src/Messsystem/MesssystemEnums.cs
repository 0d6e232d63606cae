/*
 * Declares enums for register handling: the result of adding an order, the state of the delivery
 * data saver, a two-way SpuelMode, and the steps of a delivery workflow. The workflow members
 * mostly come in pairs such as StartDelivery and DeliveryStarted. Each enum is numbered from 0 in
 * declaration order.
 */
namespace DortaRia.Core.Messsystem
{
    public enum RegisterAddOrderResultStatus
    {
        TransferPending,
        TransferSuccess,
        ProductToRegisterMappingIsMissing,
        TransferFailed
    }

    public enum RegisterDeliveryDataSaverState
    {
        Default,
        DuringLoading,
        ReceiveWindowOpen
    }

    public enum RegisterWorkflowState
    {
        CheckRunPosition,
        SetToRunPosition,
        IsInRunPosition,
        StartDelivery,
        DeliveryStarted,
        ResumeDelivery,
        DeliveryResumed,
        PauseDelivery,
        DeliveryPaused,
        EndDelivery,
        DeliveryEnded,
        ActivateNoFlowTimer,
        NoFlowTimerActivated,
        DeactivateNoFlowTimer,
        NoFlowTimerDeactivated,
        SendingOrder,
        SetPresetQuantity
    }

    public enum SpuelMode
    {
        Lager,
        Kunde
    }
}
