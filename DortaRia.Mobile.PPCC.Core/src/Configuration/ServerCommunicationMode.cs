using System;

namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    /// <summary>
    /// Ftp stays as 0 so settings stored earlier still read correctly.
    /// </summary>
    public enum ServerCommunicationMode
    {
        [Obsolete("FTP communication mode is no longer supported from DortaRia 2023.2.0 onwards.")]
        Ftp,
        Https,
        // The name the certificate check uses for the secured transfer.
        SSLFTP = Https
    }
}
