/*
 * Six entry points: four act on a given DataRow, StartBeladung with an extra automatic-preload
 * flag, and two Neu variants take no row at all.
 */
using System.Data;

namespace DortaRia.Core.DispoInfo
{
    public interface ITourDetailStart
    {
        void StartBeladung(DataRow beladeRow, bool isAutomatischeVorladung);
        void QuittungDruck(DataRow beladeRow);
        void StartBestellung(DataRow beladeRow);
        void StartInventur(DataRow beladeRow);
        void StartBeladungNeu();
        void StartBestellungNeu();
    }
}
