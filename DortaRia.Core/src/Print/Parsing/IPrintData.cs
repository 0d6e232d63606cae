/*
 * Fills the fields of a LineGroup from a DataView, optionally as sums, or returns a filled copy of
 * the group.
 */
using System.Data;
using DortaRia.Core.Print.Helper;

namespace DortaRia.Core.Print.Parsing
{
    internal interface IPrintData
    {
        void FillFields(LineGroup lineGroup, DataView dtView, bool sum = false);
        LineGroup FillFieldsAndCopyLineGroup(LineGroup lg, DataView dv);
    }
}
