/*
 * Eight names numbered 0 to 7, id first, bic last.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tBankverbindung
    {
        id,
        bankName,
        bankNr,
        kontoNr,
        inhaber,
        changeDate,
        iban,
        bic,
    }
}
