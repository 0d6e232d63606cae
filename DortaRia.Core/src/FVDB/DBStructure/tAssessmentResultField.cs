/*
 * Eight names numbered 0 to 7 by position, deviceID to valueData.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tAssessmentResultField
    {
        deviceID,
        sessID,
        resultID,
        sectionID,
        fieldID,
        optionID,
        valueText,
        valueData
    }
}
