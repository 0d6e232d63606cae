/*
 * Disposable dialog that receives the Article as a parameter of ShowDialog and returns a nullable
 * UmwandelArtikel.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using DortaRia.Core.Work;

    public interface IProductTransformationDialog : IDisposable
    {
        UmwandelArtikel? ShowDialog(Article article);
    }
}
