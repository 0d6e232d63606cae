/*
 * A counter reading for an article of a MSys, with a copy method and a helper that dates the start
 * reading of a delivery.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    [Serializable]
    public class Totalizer : IPpccCmdList
    {
        public int MSysID { get; set; }
        //MSys.Artikel
        public string Artnr { get; set; }
        public int? ArtikelID { get; set; }
        public DateTime RegisterReplyDate { get; set; }

        //TAG.Zaehler
        public decimal Quantity { get; set; }

        public Totalizer()
        {
            MSysID = -1;
        }

        /// <summary>
        /// Copies field by field; every field is a value type or a string, so the copy shares no
        /// mutable state with the original.
        /// </summary>
        public Totalizer Copy()
        {
            return new Totalizer
            {
                MSysID = MSysID,
                Artnr = Artnr,
                ArtikelID = ArtikelID,
                RegisterReplyDate = RegisterReplyDate,
                Quantity = Quantity
            };
        }

        /// <summary>
        /// Subtracts the delivery duration from the time the data arrived: arrival 10:30, start
        /// 10:00 and end 10:20 give 10:10. An unset start (MinValue), or a start that is not before
        /// the end, returns the arrival time unchanged.
        /// </summary>
        public static DateTime CalculateRegisterReplyDateOfStartTotalizer(
            DateTime deliveryDataReceivedTime, DateTime startOfDelivery, DateTime endOfDelivery)
        {
            DateTime registerReplyDateOfStartTotalizer = deliveryDataReceivedTime;
            if (startOfDelivery != DateTime.MinValue && startOfDelivery < endOfDelivery)
            {
                registerReplyDateOfStartTotalizer -= endOfDelivery - startOfDelivery;
            }

            return registerReplyDateOfStartTotalizer;
        }
    }
}
