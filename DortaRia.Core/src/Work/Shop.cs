/*
 * Defines two serializable data holders: a customer record whose change type is fixed at
 * construction and whose Nr, PLZ and Info are filled through SetData, and a plain settable bag of
 * bank and track data.
 */
using Newtonsoft.Json;
using System;

namespace DortaRia.Core.Work
{
    [Serializable]
    public class CustomerNew
    {
        public enum custChangeTyp { newCust, changeCust }

        /// <summary>
        /// JsonProperty lets Json.NET fill these private setters when deserializing.
        /// </summary>
        [JsonProperty]
        public custChangeTyp Typ { get; private set; }

        [JsonProperty]
        public string Nr { get; private set; }

        [JsonProperty]
        public string PLZ { get; private set; }

        [JsonProperty]
        public string Info { get; private set; }


        private CustomerNew()
        {
            
        }
        public CustomerNew(custChangeTyp aTyp)
        {
            Typ = aTyp;
        }

        /// <summary>
        /// Overwrites all three fields at once; a null argument clears that field.
        /// </summary>
        public void SetData(string aNr, string aPLZ, string aInfo)
        {
            Nr = aNr;
            PLZ = aPLZ;
            Info = aInfo;
        }
    }

    [Serializable]
    public class ECInfo
    {
        public string Name { get; set; }
        public string BLZ { get; set; }
        public string Bank { get; set; }
        public string KontoNr { get; set; }
        public string Track1 { get; set; }
        public string Track2 { get; set; }
        public string Track3 { get; set; }
        public string TransactionCode { get; set; }
    }
}
