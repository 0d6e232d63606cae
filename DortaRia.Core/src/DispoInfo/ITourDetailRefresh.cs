/*
 * Refresh hooks for a tour detail view. They disable or jump over a tour part given by tour id,
 * aufbau id and part position. They add parts and their Beladung or Bestellung articles from
 * DataRows and views, and delete a Beladung by id and position.
 */
using System.Data;

namespace DortaRia.Core.DispoInfo
{
    public interface ITourDetailRefresh
    {
        void DisableTourPart(int tourID, int aufbauID, int aufbauPartPos);
        void AddNewTourPart(DataRow drNewTourStructure);
        void AddNewTourPartArticleBeladung(DataRow newDrBeladeStructure, DataRow drMinBestand);
        void AddNewTourPartArticleBestellung(DataRow newDrBestellStructure, DataView dvNewBestellInfo);
        void DeleteBeladung(int beladeID, int beladePos);
        void JumpOverBestellung(int tourID, int aufbauID, int aufbauPartPos);
    }
}
