/*
 * Authorization outcome; 0, the default, means not authorized.
 */
namespace DortaRia.Common.DB.Enums;

public enum DeliveryAuthorizationState
{
    NotAuthorized = 0,
    Authorized = 1,
    CompetentPersonNotAvailable = 2
}
