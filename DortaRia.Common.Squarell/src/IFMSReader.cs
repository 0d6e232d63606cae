namespace DortaRia.Common.Squarell
{
    /// <summary>
    /// A reader both recognises a line and interprets the values it produced.
    /// </summary>
    public interface IFMSReader
    {
        IFMS InterpreteLine(string[] values);
        /// <summary>
        /// When this returns true, values holds the split line that InterpreteLine expects.
        /// </summary>
        bool CanInterpretLine(string line, out string[] values);
    }
}
