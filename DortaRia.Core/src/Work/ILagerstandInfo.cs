/*
 * Looks up LagerstandsInfo either from an Article object or from an article ID.
 */
using DortaRia.Core.Work.Articles;

namespace DortaRia.Core.Work
{
    public interface ILagerstandInfo
    {
        LagerstandsInfo GetLagerStand(Article article);
        LagerstandsInfo GetLagerStand(int artID);
    }
}
