/*
 * One additional-field value, together with the definition it was read with. Nr, Feldtyp and
 * TabTyp are fixed when the object is built. ExtID3 and ExtID4 stay settable, and the definition
 * properties change only through Change. OriginalWert holds the last accepted value, so comparing
 * it with Wert shows whether the value was edited. The list extensions accept all edits at once
 * and return the fields sorted by number.
 */
using System;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.DBEnum;

namespace DortaRia.Core.FVDB
{
    /// <summary>
    /// One value of an additional field (definition tZusFeldDef, value tZusFeldWert): the n-th of
    /// Anz values of the field kind Feldtyp for the object ExtID3/ExtID4 of a table kind.
    /// </summary>
    public class AdditionalField
    {
        /// <summary>
        /// The constructor sets the identity values and then calls Change, so new and reloaded
        /// fields fill their definition the same way. OriginalWert is not set here and stays null
        /// until it is assigned or AcceptChanges runs.
        /// </summary>
        public AdditionalField(byte nr, byte feldtyp, int extId3, int extId4, ZusFeldDatenTyp datenTyp, bool mussEingabe, string label,
            string wert, ZusFeldStatus status, ZusFeldErfassungsart erfassungsart, StoreDataTyp newDataStore, byte anz, int min, int max,
            byte lengthBeforePoint, byte lengthAfterPoint, string dataSource, ZusFeldTabTyp tabTyp,
            AdditionalFieldViewLocation viewLocations, AdditionalFieldViewLocation readOnlyViewLocations)
        {
            Nr = nr;
            Feldtyp = feldtyp;
            ExtID3 = extId3;
            ExtID4 = extId4;
            TabTyp = tabTyp;
            Change(datenTyp, mussEingabe, label, wert, status, erfassungsart, newDataStore, anz, min, max, lengthBeforePoint,
                lengthAfterPoint, dataSource, viewLocations, readOnlyViewLocations);
        }

        public byte Nr { get; }
        public byte Feldtyp { get; }
        /// <summary>
        /// ExtID3 and ExtID4 are part of the key that Matches compares, so changing them changes
        /// which lookups find this field.
        /// </summary>
        public int ExtID3 { get; set; }
        public int ExtID4 { get; set; }
        public ZusFeldTabTyp TabTyp { get; }
        public ZusFeldDatenTyp DatenTyp { get; private set; }
        public bool MussEingabe { get; private set; }
        public string Label { get; private set; }
        /// <summary>
        /// Wert can be written freely; the edit counts as accepted only once OriginalWert is set to
        /// it.
        /// </summary>
        public string Wert { get; set; }
        public ZusFeldStatus Status { get; set; }
        public ZusFeldErfassungsart Erfassungsart { get; set; }
        public StoreDataTyp NewDataStore { get; set; }
        public byte Anz { get; private set; }
        public int Min { get; private set; }
        public int Max { get; private set; }
        public byte LengthBeforePoint { get; private set; }
        public byte LengthAfterPoint { get; private set; }
        public string DataSource { get; private set; }
        public AdditionalFieldViewLocation ViewLocations { get; private set; }
        public AdditionalFieldViewLocation ReadOnlyViewLocations { get; private set; }

        /// <summary>Takes over the definition and value read from the database.</summary>
        public void Change(ZusFeldDatenTyp datenTyp, bool mussEingabe, string label, string wert, ZusFeldStatus status,
            ZusFeldErfassungsart erfassungsart, StoreDataTyp newDataStore, byte anz, int min, int max, byte lengthBeforePoint,
            byte lengthAfterPoint, string dataSource, AdditionalFieldViewLocation viewLocations,
            AdditionalFieldViewLocation readOnlyViewLocations)
        {
            // Change overwrites every definition value and also Wert and Status, so an edit not
            // yet saved is replaced by the value passed in.
            DatenTyp = datenTyp;
            MussEingabe = mussEingabe;
            Label = label;
            Wert = wert;
            Status = status;
            Erfassungsart = erfassungsart;
            NewDataStore = newDataStore;
            Anz = anz;
            Min = min;
            Max = max;
            LengthBeforePoint = lengthBeforePoint;
            LengthAfterPoint = lengthAfterPoint;
            DataSource = dataSource;
            ViewLocations = viewLocations;
            ReadOnlyViewLocations = readOnlyViewLocations;
        }

        /// <summary>The value as last loaded or saved.</summary>
        public string OriginalWert { get; internal set; }

        /// <summary>
        /// All four values must be equal. TabTyp is not compared, so fields that differ only in
        /// table kind still match.
        /// </summary>
        public bool Matches(byte nr, byte feldtyp, int extId3, int extId4) =>
            Nr == nr && Feldtyp == feldtyp && ExtID3 == extId3 && ExtID4 == extId4;

        /// <summary>
        /// Formatted as "Label: Wert"; a null value shows as nothing after the colon.
        /// </summary>
        public override string ToString() => $"{Label}: {Wert}";
        }

    /// <summary>
    /// Both extensions work on a List&lt;AdditionalField&gt; that is already loaded.
    /// </summary>
    public static class AdditionalFieldListExtensions
    {
        /// <summary>The current values become the stored ones.</summary>
        public static void AcceptChanges(this System.Collections.Generic.List<AdditionalField> fields)
        {
            // Only OriginalWert changes; nothing is written to the database here.
            foreach (var field in fields)
                field.OriginalWert = field.Wert;
        }

        /// <summary>The fields to show, in their number order.</summary>
        public static System.Collections.Generic.List<AdditionalField> CurrentFields(this System.Collections.Generic.List<AdditionalField> fields) =>
            fields.OrderBy(f => f.Nr).ToList();
    }
}
