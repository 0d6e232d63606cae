namespace DortaRia.Common.DB.Enums;

public enum AssessmentResultType
{
    DeliveryPointAssessment = 1,
    General = 2,
    LoadingPointAssessment = 3,
}
