/*
 * Turns a measuring-system connection status into its localized status text. Each listed state has
 * its own message, and every other value falls back to a default text.
 */
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;

using DortaRia.Core.Utils.pcControls;
using DortaRia.Core.Forms;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.Utils;

namespace DortaRia.Core.Utils.pcControls
{
    class MSysConnection
    {
        public static string GetRegisterStatus(StatusMeasuringSystem status)
        {
            switch (status)
            {
                // No connection is shown as waiting for one, not as an error.
                case StatusMeasuringSystem.NoConnect:  
                    return Dortaria.TextMessage.TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForConnection;

                case StatusMeasuringSystem.Testing:
                    return Dortaria.TextMessage.TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_TestingConnection;

                case StatusMeasuringSystem.Connecting:
                    return Dortaria.TextMessage.TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_Connecting;

                case StatusMeasuringSystem.Connected:
                    return Dortaria.TextMessage.TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_Connected;

                // Both transfer directions count as connected but get their own texts, so the user
                // sees whether data is being received or sent.
                case StatusMeasuringSystem.ConnectedAndReceive:
                    return Dortaria.TextMessage.TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_ConnectedReceivingData;

                case StatusMeasuringSystem.ConnectedAndSend:
                    return Dortaria.TextMessage.TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_ConnectedSendingData;

                // Any other enum member, or an undefined numeric value, gets the default text.
                default:
                    return Dortaria.TextMessage.TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_Default;
               
            }
        }
    }
}
