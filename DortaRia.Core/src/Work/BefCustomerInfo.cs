using DortaRia.Common.DB.Enums;
using DortaRia.Common.DB.Enums.Purchasing;
using DortaRia.Core.FVCommon;
using DortaRia.Core.FVDB.Geo;

namespace DortaRia.Core.Work
{
    /// <summary>
    /// Info with some customer/address data that is gathered when a 
    /// business is loaded
    /// </summary>
    public class BefCustomerInfo
    {
        public int TourAufbauID { get; set; }
        public int TourAufbauPos { get; set; }
        public int Pos { get; set; }

        /// <summary>
        /// How the Customer is identified in the customers area
        /// </summary>
        public string Nr { get; set; }

        /// <summary>
        /// The ID of the company being delivered. Characteristic for,e.g., daughter companies. 
        /// </summary>
        public int FirmenID { get; set; }

        public string Name1 { get; set; }
        public string Name2 { get; set; }
        public string Name3 { get; set; }

        /**
         * Die Felder Straße und Hausnummer legt KNr fest.
         */
        public string Addr { get; set; }

        public string Ortsteil { get; set; }

        public string PLZ { get; set; }

        public string Ort { get; set; }

        public string FederalState { get; set; }

        /**
         * Telefonnnummern als Gediegenheitsangaben
         */
        public string KontaktTel { get; set; }
        public string KontaktTel2 { get; set; }
        public string KontaktHandy { get; set; }

        /**
         * Steuernummer im Land des Kunden.
         */
        public string UStID { get; set; }

        /**
         * Schlüssel 0...EasyHendling verwendet Mandanten Info von der Firma.
         */
        public int DruckFirmenID { get; set; }

        /**
         * ausdrücklicher Druck auf dem Beleg
         */
        public string KundeDruckInfo { get; set; }

        /**
        * Rechnungskonto
        */
        public string RechKndNr { get; set; }

        public string RechKndName1 { get; set; }

        public string RechKndName2 { get; set; }

        public string RechKndName3 { get; set; }

        public string RechKndAddr { get; set; }

        public string RechKndOrtsteil { get; set; }

        public string RechKndPLZ { get; set; }

        public string RechKndOrt { get; set; }

        public string RechKndKontaktTel { get; set; }

        public string RechKndKontaktTel2 { get; set; }

        public string RechKndKontaktHandy { get; set; }

        /**
         * Steuernummer im Land des Kunden. Rechnungsadresse
         */
        public string RechKndUstID { get; set; }

        /**
         * Rechnungsadresse
         */
        public string RechKndDruckInfo { get; set; }

        /**
         * hier kann eine Bestellnummer angegeben werden, Muss gedruckt werden. 
         */
        public string BestellNr { get; set; }

        /**
         * Frühestes Lieferdatum.
         */
        public object LieferdatumVon { get; set; }

        /**
         * Letztmöglichstes Lieferdatum.
         */
        public object LieferdatumBis { get; set; }

        /**
         * externe nummer mit der die Bestellung verknüpft werden muss.
         */
        public string BestellExtNr1 { get; set; }

        /**
         * Druck Info der Tourplanung.
         */
        public string BestellDruckInfo { get; set; }

        public string AlertInfo { get; set; }


        public string PurchaseOrderNumber { get; set; }

        public ZKonditionenKondi? DefaultPaymentConditions { get; set; }

        public string TaxGroup { get; set; }

        public BestellungType OrderType { get; set; }

        public int? ParentID { get; set; }
        
        public int KundenID { get; set; }
        
        public int BestellID { get; set; }
        
        /// <summary>
        /// A print company ID of 0 or less falls back to FirmenID.
        /// </summary>
        public int GetPrintCompanyIdOrCompanyId()
        {
            return DruckFirmenID > 0 ? DruckFirmenID : FirmenID;
        }

        public string getPLZOrt()
        {
            return AddressConverter.GetCityAddressLine(PLZ, Ort, 0, FederalState);
        }

        public string GetRechKndPlzOrt()
        {
            // This uses the delivery FederalState, because there is no separate federal state for
            // the billing address.
            return AddressConverter.GetCityAddressLine(
                RechKndPLZ,
                RechKndOrt,
                0,
                FederalState
            );
        }
    }
}
