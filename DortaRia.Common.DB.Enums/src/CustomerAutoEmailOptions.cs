/*
 * Combinable flags; both bits set gives 3, which matches no single member.
 */
namespace DortaRia.Common.DB.Enums
{
    using System;

    [Flags]
    public enum CustomerAutoEmailOptions
    {
        DoNotSend = 0,
        SendSaleReceipt = 1,
        AskDriver = 2
    }
}
