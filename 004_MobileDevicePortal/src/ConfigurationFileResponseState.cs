namespace MobileDevicePortal
{
    public enum ConfigurationFileResponseState
    {
        Success,
        ErrorUnknownCompanyName,
        ErrorWrongCompanyPassword,
        ErrorCompanyDataInvalid,
        ErrorFileDoesntExist
    }
}
