/*
 * Routes raw lines to the first registered reader that accepts them. Read asks each reader in list
 * order and returns that reader's result, or null when none accepts. ReadList calls Read once per
 * line and drops those nulls.
 */
using System.Collections.Generic;

namespace DortaRia.Common.Squarell
{
    public class SquarellReader
    {
        public List<IFMSReader> FMSReaders;

        public SquarellReader()
        {
            FMSReaders = new List<IFMSReader>();
            AddList();
        }

        public IFMS Read(string line)
        {
            foreach (var fmsReader in FMSReaders)
            {
                string[] values;
                if (!fmsReader.CanInterpretLine(line, out values)) continue;
                return fmsReader.InterpreteLine(values);
            }

            return null;
        }

        public List<IFMS> ReadList(List<string> lines)
        {
            var fmsList = new List<IFMS>();
            foreach (var line in lines)
            {
                var fms = Read(line);
                if (fms != null)
                {
                    fmsList.Add(fms);
                }
            }
            return fmsList;
        }

        /// <summary>
        /// Order matters: a line accepted by two readers goes to the earlier one. FMSReaders is
        /// public, so callers can append more readers.
        /// </summary>
        private void AddList()
        {
            FMSReaders.Add(new FMS1Reader());
            FMSReaders.Add(new FMS2Reader());
            FMSReaders.Add(new FMS3Reader());
            FMSReaders.Add(new FMS4Reader());
            FMSReaders.Add(new VersionFMSReader());
        }
    }

}
