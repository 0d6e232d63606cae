/*
 * Six names numbered 0 to 5, id first and pumpTimeMinutesPer1000L last.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tArtikelProduktGrp
    {
        id,
        name,
        form,
        changeDate,
        setupTimeMinutes,
        pumpTimeMinutesPer1000L,
    }
}
