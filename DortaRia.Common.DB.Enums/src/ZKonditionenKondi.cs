/*
 * Byte-sized payment conditions using values 0 to 12.
 */
namespace DortaRia.Common.DB.Enums
{
        public enum ZKonditionenKondi : byte
        {
        Barverkauf=0,
        Rechnung=1,
        Lieferschein=2,
        Bankomat=3,
        Kreditkarte=4,
        Bank=5,
        LieferscheinPlusPreis=6,
        OhneLiefAdr=7,
        Cheque=8,
        Prepayment=9,
        // Names the code also uses for these values.
        cash = 12,
        EcKarte = Bankomat,
        BargeldLosEcKarten = 10,
        temporaryCash = 11,
    }
}
