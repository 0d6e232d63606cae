namespace DortaRia.Mobile.Registers.Shared.IO.Registers.LCR
{
    /// <summary>
    /// Field numbers of the register (0 to LCR_MAXFIELD - 1). LCR_GET_TYPE and LCR_GET_WIDTH also
    /// name the field parameter tables read with LCR_GET_FIELD_PARAMS.
    /// </summary>
    public enum LCRField : byte
    {
        LCR_GET_TYPE = LCRConstants.LCR_GET_TYPE,
        LCR_GET_WIDTH = LCRConstants.LCR_GET_WIDTH,
        LCR_MAXFIELD = LCRConstants.LCR_NUM_FIELDS
    }
}
