namespace DortaRia.Common.DB.Enums;

/// <summary>
/// Used in the Database as tinyint.
/// </summary>
public enum DocumentDataType
{    
    NotDefined = 0, 
    JPEG = 1,
    PNG = 2,
}
