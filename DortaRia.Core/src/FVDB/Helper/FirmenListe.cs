using System.Collections.Generic;
using DortaRia.Core.Work;

namespace DortaRia.Core.FVDB.Helper
{
    /// <summary>The companies of the device, loaded at start by FirmenInit.</summary>
    public class FirmenListe
    {
        public Dictionary<int, Work.Firma> Firmen { get; } = new Dictionary<int, Work.Firma>();

        /// <summary>The company with this id, null if the device does not know it.</summary>
        public Work.Firma GetFirma(int id) => Firmen.TryGetValue(id, out var firma) ? firma : null;
    }
}
