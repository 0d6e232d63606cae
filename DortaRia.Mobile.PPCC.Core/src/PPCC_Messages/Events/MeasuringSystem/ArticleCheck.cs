/*
 * Holds the outcome of checking one article against the register: its id, its name, the register's
 * product name and a result value. The full constructor also derives the obsolete Exists flag from
 * that result.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    public class ArticleCheck
    {
        public String ArticleId { get; set; }

        /// <summary>
        /// Leaves all properties at their defaults and does not derive Exists.
        /// </summary>
        public ArticleCheck()
        {

        }

        public ArticleCheck(String articleName, String articleId, ArticleCheckResult result)
        {
            ArticleName = articleName;
            ArticleId = articleId;
            Result = result;
            // Exists is true only for ArticleOk; MissingInRegister, WrongName and any other value
            // map to false, so WrongName gives Exists = false.
            switch (result)
            {
                case ArticleCheckResult.ArticleOk:
#pragma warning disable CS0618 // Type or member is obsolete
                    Exists = true;
#pragma warning restore CS0618 // Type or member is obsolete
                    break;
                case ArticleCheckResult.MissingInRegister:
                case ArticleCheckResult.WrongName:
                default:
#pragma warning disable CS0618 // Type or member is obsolete
                    Exists = false;
#pragma warning restore CS0618 // Type or member is obsolete
                    break;
            }
        }

        public string ArticleName { get; set; }

        /// <summary>
        /// Neither constructor sets this; it must be assigned separately.
        /// </summary>
        public string RegisterProductName { get; set; }

        [Obsolete("Use Result instead.")]
        public bool Exists { get; set; }

        public ArticleCheckResult Result { get; set; }
    }
}
