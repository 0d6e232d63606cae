/*
 * Gives names to the LCR request codes as a byte enum whose every value is taken from
 * LCRConstants, so the numbers are kept only there; each constant must fit in a byte or the enum
 * does not compile.
 */
namespace DortaRia.Mobile.Registers.Shared.IO.Registers.LCR
{
    /// <summary>
    /// Request codes, sent as the first data byte of every request message.
    /// </summary>
    public enum LCRRequest : byte
    {
        LCR_GET_PRODINFO = LCRConstants.LCP_MID_Identify,
        LCR_GET_FIELD = LCRConstants.LCR_GET_FIELD,
        LCR_SET_FIELD = LCRConstants.LCR_SET_FIELD,
        LCR_PRINT = LCRConstants.LCR_PRINT,
        LCR_GET_STATUS = LCRConstants.LCR_GET_STATUS,
        LCR_ISSUE_COMMAND = LCRConstants.LCR_ISSUE_COMMAND,
        LCR_GET_SECURITY = LCRConstants.LCR_GET_SECURITY_LEVEL,
        LCR_GET_DELIVERY_STATUS = LCRConstants.LCR_GET_DELIVERY_STATUS,
        LCR_ACTIVATE_PUMP_PRINT = LCRConstants.LCR_ACTIVATE_PUMP_AND_PRINT,
        LCR_CHECK_REQUEST = LCRConstants.LCR_CHECK_REQUEST,
        LCR_GET_FIELD_PARAM = LCRConstants.LCR_GET_FIELD_PARAMS
    }
}
