namespace DortaRia.Core.FVDB.SVZ
{
    public static class SafetyCheckArticleTypExtensions
    {
        /// <summary>Any of the flags that ask for an article safety check at delivery is set.</summary>
        public static bool AnyDeliveryFlagsSet(this SafetyCheckArticleTyp setting)
            => (setting & SafetyCheckArticleTyp.AllDeliveryFlags) != 0;

        /// <summary>Any of the flags that ask for an article safety check at loading is set.</summary>
        public static bool AnyLoadingFlagsSet(this SafetyCheckArticleTyp setting)
            => (setting & SafetyCheckArticleTyp.AllLoadingFlags) != 0;
    }
}
