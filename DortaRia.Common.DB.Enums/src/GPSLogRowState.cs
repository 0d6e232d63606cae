namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Possible values of the state column in the GPSLog-Table.
    /// </summary>
    public enum GPSLogRowState
    {
        /// <summary>
        /// Rows worked out from info rows use 1 to 3; plain logged rows stay 0.
        /// </summary>
        Correct = 0,

        /// <summary>
        /// GGFK or GADR with GPSLog_Info rows before (to calculated the odometer increment) that made the last GPSLog entry unsuitable so 
        /// the penultimate GPSLog_Info row  was used to calculate segment values
        /// </summary>
        CorrectedWithLastRow = 1,

        /// <summary>
        /// GGFK or GADR with GPSLog_Info rows before (to calculated the odometer increment) that made the last GPSLog entry unsuitable so 
        /// instead of the penultimate GPSLog_Info row  an other GPSLog_Info was used to calculate segment values
        /// </summary>
        CorrectedWithInfoRow = 2,

        /// <summary>
        /// The row is built from info rows alone, with no logged GPS entry behind it.
        /// </summary>
        GeneratedFromInfoRow = 3
    }
}
