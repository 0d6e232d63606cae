namespace DortaRia.Common.DB.Enums;

public enum AssessmentResultType
{
    DeliveryPointAssessment = 1,
    General = 2,
    LoadingPointAssessment = 3,
        // Names the code also uses for these values.
        VIEW = General,
        ACCEPPTANCE = DeliveryPointAssessment,
        LOADING = LoadingPointAssessment,
    }
