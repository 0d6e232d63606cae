using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Core.FVDB.DBEnum;
using Newtonsoft.Json;

namespace DortaRia.Core.Work
{
    /// <summary>
    /// A company the device sells for, with its receipt number ranges (tBelegbereich) per range type.
    /// </summary>
    public class Firma
    {
        /// <summary>State of a receipt number range.</summary>
        public enum BelegNrBereich
        {
            noCheck,
            ok,
            knapp,
            lastNr,
            verbraucht,
            noDBEntry,
            err
        }

        /// <summary>Numbers left in a range and the state that follows from them.</summary>
        public class BelegBereichReserve
        {
            public int Count { get; set; }
            public BelegNrBereich Status { get; set; }
        }

        /// <summary>One tBelegbereich row: two number ranges and the last number used.</summary>
        public class BelegBereich
        {
            public int Beleg1Von, Beleg1Bis, Beleg2Von, Beleg2Bis, BelegStart, ActiveBeleg;
        }

        /// <summary>Fewer free numbers than this make the range short ("knapp").</summary>
        public const int KnappThreshold = 20;

        [JsonProperty] public int ID { get; }
        [JsonProperty] public string Name { get; }
        [JsonProperty] public string KurzBez { get; }

        [JsonProperty] public Dictionary<BereichsTyp, BelegBereich> InitBelegBereich { get; } = new Dictionary<BereichsTyp, BelegBereich>();

        public Firma(int id, string name, string kurzBez)
        {
            ID = id;
            Name = name;
            KurzBez = kurzBez;
        }

        /// <summary>Next free number of the range, 0 when the range is missing or used up.</summary>
        public int GetInfoNextFreeBelegNr(BereichsTyp typ)
        {
            if (!InitBelegBereich.TryGetValue(typ, out var range))
                return 0;
            int last = Math.Max(range.ActiveBeleg, range.BelegStart - 1);
            if (last < range.Beleg1Von)
                return range.Beleg1Von;
            if (last < range.Beleg1Bis)
                return last + 1;
            if (range.Beleg2Bis >= range.Beleg2Von && range.Beleg2Von > 0)
            {
                if (last < range.Beleg2Von)
                    return range.Beleg2Von;
                if (last < range.Beleg2Bis)
                    return last + 1;
            }

            return 0;
        }

        public BelegBereichReserve getBelegBereichReserve(BereichsTyp typ)
        {
            if (!InitBelegBereich.TryGetValue(typ, out var range))
                return new BelegBereichReserve { Status = BelegNrBereich.noDBEntry };
            if (range.Beleg1Bis < range.Beleg1Von || (range.Beleg2Von > 0 && range.Beleg2Bis < range.Beleg2Von))
                return new BelegBereichReserve { Status = BelegNrBereich.err };

            int next = GetInfoNextFreeBelegNr(typ);
            int count = 0;
            if (next > 0)
            {
                if (next <= range.Beleg1Bis)
                    count += range.Beleg1Bis - next + 1;
                if (range.Beleg2Von > 0)
                    count += range.Beleg2Bis - Math.Max(next, range.Beleg2Von) + 1;
            }

            var status = count == 0 ? BelegNrBereich.verbraucht
                : count == 1 ? BelegNrBereich.lastNr
                : count < KnappThreshold ? BelegNrBereich.knapp
                : BelegNrBereich.ok;
            return new BelegBereichReserve { Count = count, Status = status };
        }

        /// <summary>The worst state over all ranges; noDBEntry without any range.</summary>
        public BelegNrBereich GetBelegBereichStatus()
        {
            if (InitBelegBereich.Count == 0)
                return BelegNrBereich.noDBEntry;
            var states = InitBelegBereich.Keys.Select(t => getBelegBereichReserve(t).Status).ToList();
            foreach (var worst in new[] { BelegNrBereich.err, BelegNrBereich.verbraucht, BelegNrBereich.lastNr, BelegNrBereich.knapp })
            {
                if (states.Contains(worst))
                    return worst;
            }

            return BelegNrBereich.ok;
        }

        public override string ToString() => Name;
    }
}
