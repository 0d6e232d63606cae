/*
 * Wraps an ArticleCheck result for display. Status maps the result to 1 for a matching article, 2
 * for a wrong one and 3 for anything else. AdditionalInfo picks the matching localized message,
 * and IsArticleOk is true only for a match. Every getter reads Item.Result, so Item must be set
 * before any of them is read.
 */
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;

namespace DortaRia.Core.ViewContracts.Data
{
    public class ArticleCheckItem
    {
        public ArticleCheck Item { get; set; }

        public int Status
        {
            get
            {
                switch (Item.Result)
                {
                    case ArticleCheckResult.IsArticle:
                        return 1;
                    case ArticleCheckResult.WrongArticle:
                        return 2;
                    default:
                        // The two missing-article results and any other value all share status 3.
                        return 3;
                }
            }
        }

        public string AdditionalInfo
        {
            get
            {
                switch (Item.Result)
                {
                    case ArticleCheckResult.IsArticle:
                        return string.Empty;
                    case ArticleCheckResult.WrongArticle:
                        // The product name is appended directly after the localized text, with no
                        // separator added here.
                        return Dortaria.TextMessage.TextMsgNg.ArticleCheck_wrong_name + Item.RegisterProductName;
                    case ArticleCheckResult.MissingArticleInRegister:
                        return Dortaria.TextMessage.TextMsgNg.ArticleCheck_missingInRegister;
                    case ArticleCheckResult.MissingArticleInDortaRia:
                        return Dortaria.TextMessage.TextMsgNg.ArticleCheck_missingInDortaRia;
                    default:
                        return string.Empty;
                }
            }
        }


        public bool IsArticleOk
        {
            get { return Item.Result == ArticleCheckResult.IsArticle; }
        }
    }
}
