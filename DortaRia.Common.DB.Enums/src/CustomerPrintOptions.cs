/*
 * Combinable print flags; the value 3 holds both options at once.
 */
using System;

namespace DortaRia.Common.DB.Enums;

[Flags]
public enum CustomerPrintOptions
{
    None = 0,

    DoNotPrintDeliveryNotes = 1,

    AskIfCustomerDocumentShouldBePrinted = 2
}
