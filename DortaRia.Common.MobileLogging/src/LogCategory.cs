/*
 * Holds category names for log calls as public static fields that are not readonly, so any code
 * can reassign them at runtime, along with ReservedLength.
 */
namespace DortaRia.Common.MobileLogging
{
    public static class LogCategory
    {
        public static int ReservedLength = 10;

        public static string Ppcc = "PPCC";
        public static string DortaRia = "DortaRia";
        public static string View = "View";
        public static string Dialog = "Dialog";
        public static string ServerCommunication = "ServerCom";
        public static string Print = "Print";
        public static string Register = "Register";
        public static string RegisterCommunication = "RegCom";
        public static string Navi = "Navi";
    }
}
