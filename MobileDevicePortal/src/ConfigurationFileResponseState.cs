/*
 * Outcomes of a configuration file request; the later unprefixed names are aliases that share the
 * same underlying values, so either name matches the same result.
 */
namespace MobileDevicePortal
{
    public enum ConfigurationFileResponseState
    {
        Success,
        ErrorUnknownCompanyName,
        ErrorWrongCompanyPassword,
        ErrorCompanyDataInvalid,
        ErrorFileDoesntExist,
        // Names the app uses for these values.
        Ok = Success,
        /// <summary>
        /// Each alias equals its Error-prefixed counterpart, for example UnknownCompanyName and
        /// ErrorUnknownCompanyName are both 1.
        /// </summary>
        UnknownCompanyName = ErrorUnknownCompanyName,
        WrongCompanyPassword = ErrorWrongCompanyPassword,
        CompanyDataInvalid = ErrorCompanyDataInvalid,
        FileDoesntExist = ErrorFileDoesntExist
    }
}
