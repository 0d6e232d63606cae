using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;

namespace DortaRia.Core.DB.Update
{
    /// <summary>The data updates (setups) the PPCC reported.</summary>
    public static class VersionManager
    {
        /// <summary>The newest update of the data type in the update files, null when there is none.</summary>
        public static Mobile.Ppcc.Core.PPCC_Messages.Update GetSetup(UpdateFile[] updates, DataTyp searchedTyp)
            => updates?
                .Where(f => f?.UpdatesInFile != null)
                .SelectMany(f => f.UpdatesInFile)
                .Where(u => u != null && u.Typ == searchedTyp)
                .OrderByDescending(u => u.VersionTo)
                .ThenByDescending(u => u.LoadDate)
                .FirstOrDefault();
    }
}
