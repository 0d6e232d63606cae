/*
 * Immutable result of preparing a remote delivery start. It holds the user action required, the
 * current product and quantity, and two flags: whether the delivery must end before the product
 * can change, and whether it must end before an Osr delivery starts. All values are set once in
 * the constructor.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    public class PrepareRemoteStartDeliveryResult
    {
        public MSysUserAction RequiredUserAction { get; }
        public string CurrentProduct { get; }
        public decimal CurrentQuantity { get; }
        public bool EndDeliveryIsNeededForChangingCurrentProduct { get; }
        public bool EndDeliveryIsNeededBeforeStartDeliveryForOsr { get; }

        public PrepareRemoteStartDeliveryResult(MSysUserAction userAction, string currentProduct, decimal currentQuantity, bool endDeliveryIsNeededForChangingCurrentProduct, bool endDeliveryIsNeededBeforeStartDeliveryForOsr)
        {
            RequiredUserAction = userAction;
            CurrentProduct = currentProduct;
            CurrentQuantity = currentQuantity;
            EndDeliveryIsNeededForChangingCurrentProduct = endDeliveryIsNeededForChangingCurrentProduct;
            EndDeliveryIsNeededBeforeStartDeliveryForOsr = endDeliveryIsNeededBeforeStartDeliveryForOsr;
        }
    }
}
