/*
 * Combinable signature flags on bits 0–3; for example, 12 sets both DoNotShow options.
 */
namespace DortaRia.Common.DB.Enums
{
    using System;

    [Flags]
    public enum CustomerSignatureSettings
    {
        None = 0,

        SignatureNotMandatory = 1,

        DefaultCustomerNotPresent = 2,

        DoNotShowSaleStartSignature = 4,

        DoNotShowSaleEndSignature = 8
    }
}
