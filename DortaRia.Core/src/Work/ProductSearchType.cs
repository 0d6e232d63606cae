/*
 * Enumerates three product search modes with explicit values 0 to 2.
 */
namespace DortaRia.Core.Work
{
    public enum ProductSearchType
    {
        AddProduct  = 0,
        AddNonLiquidProduct     = 1,
        SelectProduct = 2,
    }
}
