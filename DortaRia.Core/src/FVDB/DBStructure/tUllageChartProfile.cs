/*
 * The nine fields of a tUllageChartProfile record, numbered by zero-based position from id at 0 to
 * changeDate at 8 with no gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tUllageChartProfile


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tUllageChartProfile
    {
        id = 0,
        profileID = 1,
        profileDescription = 2,
        orientation = 3,
        shape = 4,
        length = 5,
        diameter = 6,
        height = 7,
        changeDate = 8
    }
}
