/*
 * Holds one sale record as plain settable properties (VerkaufID, FirmenID, TourID, SessID and
 * others, plus BelegTyp, BereichsTyp and ZKonditionenKondi values), with no logic or validation;
 * the int members default to 0.
 */
using DortaRia.Common.DB.Enums;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBEnum;

namespace DortaRia.Core.DB
{

    internal class AbgebrochenerVerkauf
    {

        public int VerkaufID { get; set; }
        public int Version { get; set; }
        public int Belegnr { get; set; }
        public int FirmenID { get; set; }
        public int AbladeID { get; set; }
        public BelegTyp Belegart { get; set; }
        public int TourID { get; set; }
        public BereichsTyp BelegBereichsTyp { get; set; }
        public int BestellID { get; set; }
        public ZKonditionenKondi Zahlart { get; set; }
        public int SessID { get; set; }
    }

}
