/*
 * Maps each payment mode allowed by one payment condition to its optional options. The private
 * dictionary and the get-only ZahlKondi carry JsonProperty, so Json.NET writes and reads them even
 * though they are not public setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Common.DB.Enums;
using Newtonsoft.Json;

namespace DortaRia.Core.FVDB.Helper
{
    /// <summary>The payment modes a payment condition allows, each with its options.</summary>
    [Serializable]
    public class PaymentModes
    {
        [JsonProperty] private readonly Dictionary<ZKonditionenKondi, ZKonditionenOptions?> _modes = new Dictionary<ZKonditionenKondi, ZKonditionenOptions?>();

        public PaymentModes(int zahlKondi)
        {
            ZahlKondi = zahlKondi;
        }

        /// <summary>The condition number.</summary>
        [JsonProperty] public int ZahlKondi { get; }

        public IReadOnlyCollection<ZKonditionenKondi> Kondis => _modes.Keys;

        /// <summary>The first mode of the condition.</summary>
        public ZKonditionenKondi Default => _modes.Keys.FirstOrDefault();

        /// <summary>
        /// Adding a mode that is already present replaces its options instead of throwing.
        /// </summary>
        public void Add(ZKonditionenKondi kondi, ZKonditionenOptions? options) => _modes[kondi] = options;

        public bool HasKondi(ZKonditionenKondi kondi) => _modes.ContainsKey(kondi);

        /// <summary>
        /// An unknown mode and a known mode without options both give null.
        /// </summary>
        public ZKonditionenOptions? GetOptions(ZKonditionenKondi kondi) => _modes.TryGetValue(kondi, out var options) ? options : null;

        /// <summary>
        /// Modes are joined with commas and no spaces, in the dictionary's enumeration order.
        /// </summary>
        public override string ToString() => string.Join(",", _modes.Keys);
    }
}
