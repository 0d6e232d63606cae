/*
 * Picks the card payment condition for a sale. It builds the card types that the customer's
 * payment modes or the company configuration allow, and asks the user to choose when more than one
 * applies. It then records the choice in the sale's CardInfo and returns its condition, or null if
 * the dialog is cancelled.
 */
using System.Collections.Generic;
using System.Linq;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.Config;
using DortaRia.Core.FVDB.VerkaufPayment;
using DortaRia.Core.Utils;
using DortaRia.Core.Work;

namespace DortaRia.Core.FVDB.Helper
{
    public static class CardPaymentSelection
    {
        public static ZKonditionenKondi? SelectCard(VerkaufTable tempSale)
        {
            List<CardPaymentType> cardPaymentTypes = GetAllowedCardPaymentTypes(tempSale);

            CardPaymentType cardPaymentType;

            if (cardPaymentTypes.Count > 1)
            {
                var listSelection = UI.Resolve<DortaRia.Core.ViewContracts.Dialogs.IListSelectionDialog<CardPaymentType>>();
                listSelection.InitDialog(cardPaymentTypes);
                cardPaymentType = listSelection.ShowDialog();
                // Cancelling returns before CardInfo is assigned, so the sale is left untouched.
                if (cardPaymentType == null)
                {
                    return null;
                }
            }
            else
            {
                // The list always holds at least EcKarte, so First has an element to return.
                cardPaymentType = cardPaymentTypes.First();
            }

            tempSale.CardInfo = new ECInfo
            {
                Name = cardPaymentType.CardInfoName,
                TransactionCode = "used"
            };

            return cardPaymentType.PaymentType;
        }

        private static List<CardPaymentType> GetAllowedCardPaymentTypes(VerkaufTable tempSale)
        {
            PaymentModes customerModes = tempSale.Customer.zahlungsMode;
            bool special = SpecialCompanyConfig.Total || SpecialCompanyConfig.Fenlelix;

            var cardPaymentTypes = new List<CardPaymentType>();

            if (special || customerModes.HasKondi(ZKonditionenKondi.BargeldLosEcKarten))
            {
                cardPaymentTypes.Add(new CardPaymentType { PaymentType = ZKonditionenKondi.BargeldLosEcKarten, CardInfoName = SpecialCompanyConfig.Total ? "Credit-Card" : null });
            }
            // EcKarte is the fallback when nothing else qualified and is inserted first. A special
            // company therefore sees EcKarte then BargeldLosEcKarten, while a customer with only
            // BargeldLosEcKarten gets just that one, chosen without a dialog.
            if (cardPaymentTypes.Count == 0 || special || customerModes.HasKondi(ZKonditionenKondi.EcKarte))
            {
                cardPaymentTypes.Insert(0, new CardPaymentType { PaymentType = ZKonditionenKondi.EcKarte, CardInfoName = SpecialCompanyConfig.Total ? "EC-Card" : null });
            }

            return cardPaymentTypes;
        }
    }

    public class CardPaymentType
    {
        private string _cardInfoName;

        public ZKonditionenKondi PaymentType { get; set; }
        public string CardInfoName
        {
            // A null name falls back to the payment type's display name, which is the case
            // whenever the Total configuration is off.
            get { return _cardInfoName ?? PaymentType.GetDisplayName(); }
            set { _cardInfoName = value; }
        }

        public override string ToString()
        {
            return PaymentType.GetDisplayName();
        }
    }
}
