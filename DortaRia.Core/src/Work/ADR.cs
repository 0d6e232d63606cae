/*
 * Holds an ID, UnNr, UnSubNr, Info text and AdrTyp, and multiplies a quantity by a factor,
 * rounding the product to four decimal places through FVRound.round.
 */
using DortaRia.Core.FVCommon.Math;
using DortaRia.Core.FVDB.DBEnum;

namespace DortaRia.Core.Work
{
    public class ADR
    {
        public int ID { get; set; }
        public int UnNr { get; set; }
        public string UnSubNr { get; set; }
        public string Info { get; set; }
        public AdrTyp Typ { get; set; }

        public decimal Calc(decimal menge, decimal stand)
        {
            return FVRound.round(menge * stand, 4);
        }
    }
}
