namespace DortaRia.Common.DB.Enums;

/// <summary>
/// Used in the Database as tinyint.
/// </summary>
public enum DocumentType
{    
    NotDefined = 0,    
    BOL = 1,
    DeliveryPhoto = 2,
}
