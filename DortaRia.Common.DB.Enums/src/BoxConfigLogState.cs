/*
 * Configuration states; 0 means never configured, while 3 and 4 are errors.
 */
namespace DortaRia.Common.DB.Enums;

public enum BoxConfigLogState
{
    NeverConfigured = 0,
    ConfigRequested = 1,
    ConfigSuccessful = 2,
    ConfigRequestError = 3,
    ConfigTransferError = 4
}
