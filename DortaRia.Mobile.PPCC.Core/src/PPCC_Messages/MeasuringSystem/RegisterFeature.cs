/*
 * Capabilities a register may declare, mostly support for optional calls such as totalizers,
 * compartment data and dips, article checks, and remote start or end of delivery.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    public enum RegisterFeature
    {
        /// <summary>
        /// Unlike the Supports members, this one marks a requirement on the caller rather than an
        /// optional call.
        /// </summary>
        NeedsOrderDataForProvidingMSysArticleId,
        SupportsCheckIfArticlesExist,
        SupportsGetCompartmentData,
        SupportsGetTotalizers,
        IsMSArtNrCaseInsensitive,
        SupportsSvzMatchAllLiquidProducts,
        SupportsRemoteStartDelivery,
        SupportsRemoteEndDelivery,
        SupportsGetCompartmentDips,
        HasArticleBasedPresetting,
        // The register measures product received into the truck (metered loading).
        Receive
    }
}
