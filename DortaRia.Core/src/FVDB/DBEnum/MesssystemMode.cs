/*
 * Six modes numbered 0 to 5 by position; Manual is the zero default.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum MesssystemMode
    {
        Manual,
        NoAutoSend,
        AskForAutoMode,
        AutoMode,

        AutoModeSendSingle,
        AutoModeNormalOrSendSingle,
    }
}
