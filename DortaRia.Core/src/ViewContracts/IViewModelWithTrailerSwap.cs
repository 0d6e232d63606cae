/*
 * Mixin telling views whether the trailer swap control shows.
 */
namespace DortaRia.Core.ViewContracts
{
    public interface IViewModelWithTrailerSwap
    {
        bool IsTrailerSwapVisible { get; }
    }
}
