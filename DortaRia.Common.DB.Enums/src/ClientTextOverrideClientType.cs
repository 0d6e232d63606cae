namespace DortaRia.Common.DB.Enums;

public enum ClientTextOverrideClientType : byte
{
    /// <summary>
    /// Apply For All Clients
    /// </summary>
    All = 0,
}
