/*
 * Flags with a single bit; 0 means no option is set.
 */
namespace DortaRia.Common.DB.Enums
{
    using System;

    [Flags]
    public enum CompanyAutoEmailOptions
    {
        DeliveryDockets = 1,
    }
}
