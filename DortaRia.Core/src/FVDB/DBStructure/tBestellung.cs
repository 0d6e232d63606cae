/*
 * Maps each field of a tBestellung record to its zero-based position, with values 0 to 42 in
 * unbroken sequence across 43 positions.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tBestellung


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tBestellung
    {
        /// <summary>
        /// deviceID, tourID and id take positions 0 to 2 here, in the same order as in
        /// tBestellInfo.
        /// </summary>
        deviceID = 0,
        tourID = 1,
        id = 2,
        bestellnr = 3,
        firmenID = 4,
        bestelldatum = 5,
        kundenID = 6,
        kundenPos = 7,
        abladeID = 8,
        info = 9,
        verkaufID = 10,
        state = 11,
        skz = 12,
        sammelbest = 13,
        lieferdatumVon = 14,
        lieferdatumBis = 15,
        changeDate = 16,
        hatText = 17,
        hatZusText = 18,
        gedruckt = 19,
        verkaeufer = 20,
        extNr1 = 21,
        anMSgesendet = 22,
        zahlKondi = 23,
        zahlKondiDefault = 24,
        zahlTage = 25,
        druckInfo = 26,
        alertInfo = 27,
        imageID1 = 28,
        imageID2 = 29,
        avisoDatumVon = 30,
        avisoDatumBis = 31,
        assessmentFormID = 32,
        assessmentMandatory = 33,
        ordererCustomerPos = 34,
        purchaseOrderNumber = 35,
        type = 36,
        parentID = 37,
        customerType = 38,
        Locked = 39,
        deliveryAuthSessID = 40,
        deliveryAuthID = 41,
        /// <summary>
        /// externalOrderTotalAmount is the last member, so a field appended after it would take 43.
        /// Inserting a member earlier would shift every later value and any index taken from it.
        /// </summary>
        externalOrderTotalAmount = 42,
    }
}
