/*
 * Article check outcomes 0 to 3. The second block gives each outcome a second name with the same
 * value; for example, IsArticle equals ArticleOk, which is 2.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    public enum ArticleCheckResult
    {
        MissingInRegister = 0,
        MissingInDortaRia = 1,
        ArticleOk = 2,
        WrongName = 3,

        MissingArticleInRegister = MissingInRegister,
        MissingArticleInDortaRia = MissingInDortaRia,
        IsArticle = ArticleOk,
        WrongArticle = WrongName
    }
}
