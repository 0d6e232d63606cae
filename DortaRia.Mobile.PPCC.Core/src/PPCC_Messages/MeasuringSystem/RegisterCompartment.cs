/*
 * Records a stock quantity and its change for an article in one vehicle compartment of a MSys,
 * with the date of the register reply.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    [Serializable]
    public class RegisterCompartment : IPpccCmdList
    {
        public int MSysID { get; set; }

        //Fahrzeug-Artikel Verknüpfung
        public int VehicleID { get; set; }
        public int CompartmentID { get; set; }
        public DateTime RegisterReplyDate { get; set; }


        //MSys.Artikel
        public string Artnr { get; set; }

        //Packz.Fahrzeug.Bestde
        public decimal Stock { get; set; }
        public decimal StockChange { get; set; }

        /// <summary>
        /// MSysID starts at -1, while VehicleID and CompartmentID start at 0.
        /// </summary>
        public RegisterCompartment()
        {
            MSysID = -1;
        }
    }
}
