using System;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.Localize;

namespace DortaRia.Core.FVDB.SVZ
{
    /// <summary>Brings the settings up to date after the driver or the language changed.</summary>
    public class SvzDb : DbBase
    {
        private readonly Action _reloadVariables;

        public SvzDb(IDBManager dbManager, Action reloadVariables) : base(dbManager)
        {
            _reloadVariables = reloadVariables;
        }

        /// <summary>
        /// Localizes the setting texts to the language and reloads the settings, so the driver's
        /// own settings (tSVZFahrer) apply.
        /// </summary>
        public void GenerateSVZEntries(object unused, bool onlyIfChanged, LocalizeDB localizeDb)
        {
            localizeDb?.LoadCultureInfo();
            _reloadVariables?.Invoke();
        }
    }
}
