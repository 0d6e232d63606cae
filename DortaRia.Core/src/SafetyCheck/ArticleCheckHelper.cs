using DortaRia.Common.MobileLogging;
using DortaRia.Core.Forms;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;
using DortaRia.Mobile.Core.ViewContracts.Dialog;
using Dortaria.TextMessage;
using DialogResult = DortaRia.Core.ViewContracts.Dialogs.DialogResult;
using MessageBoxButtons = DortaRia.Core.Forms.MessageBoxButtons;
using MessageBoxDefaultButton = DortaRia.Core.Forms.MessageBoxDefaultButton;

namespace DortaRia.Core.SafetyCheck
{
    /// <summary>
    /// Zentralisierte Helper-Klasse für alle Artikel-Safety-Check-Dialoge.
    /// Kapselt die Logik für Tankfüllungs-, Mengen- und Zieltankmengen-Prüfung,
    /// sowohl für QuickEdit als auch für Abverkauf und Beladung.
    /// </summary>
    public class ArticleCheckHelper
    {
        private readonly IWorkContext _workContext;

        public ArticleCheckHelper(IWorkContext workContext)
        {
            _workContext = workContext;
        }

        /// <summary>
        /// Zeigt den Dialog zum Tankfüllungs-Check.
        /// Die Antwort des Benutzers wird im temporären Verkauf gespeichert.
        /// </summary>
        /// <param name="article">Der aktuelle Artikel</param>
        /// <returns>true wenn der Benutzer mit Ja antwortet</returns>
        public bool ShowSafetyCheckTankFullDialog(Article article)
        {
            // The tank number comes from the unload point only when the setting says tank numbers
            // reference it and an unload point is set; otherwise the article's own numeric tank
            // number is used.
            string tankNr = _workContext.DB.svz.TanknrReferencesAbladestelle && article.Abladestelle != null
               ? article.Abladestelle.TankNr
               : article.TankNr.ToString();

            // DialogResult.Yes = Frage sagt del full -> does not mean that tank is full but is not completely emptied
            bool notFull = FVMsgBox.ShowMsg(
                string.Format(TextMsgNg.ArticleSafetyCheck_TankFullMessage, tankNr),
                TextMsgNg.ArticleSafetyCheck_TankFullTitle,
                MessageBoxButtons.YesNo,
                MessageBoxDefaultButton.Button1) == DialogResult.Yes;

            // The answer is stored even when the user says No, so every response to this prompt is
            // kept in the temporary sale.
            _workContext.TempVerkauf.UpdateTankFullResponse(
                article.ID,
                article.TankNr,
                article.CustomerContractID,
                article.UnloadPointCustomerPos,
                notFull);

            return notFull;
        }

        /// <summary>
        /// Prüft ob für den gegebenen Artikel und die Menge ein SafetyCheck-Dialog angezeigt werden soll.
        /// Berücksichtigt Tankfüllung, Menge 0, Zusatzlieferung ohne verfügbaren Lagerstand,
        /// Tankprüfung der Abladestelle und Mengenänderung bei nicht flüssigen Artikeln.
        /// </summary>
        /// <param name="article">Der aktuelle Artikel</param>
        /// <param name="actualQuantity">Die tatsächlich eingegebene/ausgelieferte Menge</param>
        /// <param name="plannedQuantity">Geplante Menge; wenn null wird sie aus der Bestellung ermittelt</param>
        /// <param name="isLoading">true = Beladungskontext (nur Prüfung der Mengenänderung bei nicht flüssigen Artikeln)</param>
        /// <returns>true wenn ein SafetyCheck-Dialog angezeigt werden soll</returns>
        public bool ArticleCheckHasToBeShown(Article article, decimal actualQuantity, decimal? plannedQuantity = null, bool isLoading = false)
        {
            var articleCheckSetting = _workContext.DB.svz.SafetyCheckArticle;

            if (isLoading)
            {
                // A missing planned quantity counts as 0 here, so any nonzero loaded amount
                // differs from it.
                return LoadingArticleCheckRequired(articleCheckSetting, article.liquid, plannedQuantity ?? 0, actualQuantity);
            }

            // This is evaluated before the quantity-zero check, so the tank-full dialog appears
            // and its answer is stored even when the quantity-zero rule returns true right after.
            // A negative quantity skips the dialog.
            bool tankFullCheck = articleCheckSetting.HasFlag(SafetyCheckArticleTyp.DeliveryTankNotFull) && article.liquid
                && actualQuantity >= 0 && !ShowSafetyCheckTankFullDialog(article);

            if (articleCheckSetting.HasFlag(SafetyCheckArticleTyp.DeliveryQuantity0) && actualQuantity == 0)
            {
                return true;
            }
            if (article.liquid)
            {
                if (tankFullCheck)
                {
                    return true;
                }
                // An extra delivery only needs a check when no stock is left; an available stock
                // of exactly zero counts as empty.
                if (_workContext.TM.Bestellung.BestellInfo
                    .IsAdditionalDeliveryRequired(article, actualQuantity)
                    && FvRegistry.Resolve<LagerstandsView>().GetLagerStand(article).Verfuegbar <= 0)
                {
                    return true;
                }
                // A flagged unload point forces the check for liquid articles no matter which
                // quantity was entered.
                if (article.Abladestelle?.TankCheck == 1)
                {
                    return true;
                }
            }
            else if (!articleCheckSetting.AnyDeliveryFlagsSet())
            {
                // With no delivery flags set at all, the article itself decides whether a check is
                // needed.
                if (article.ShouldShowSafetyCheck(actualQuantity))
                {
                    return true;
                }
            }
            else if (articleCheckSetting.HasFlag(SafetyCheckArticleTyp.DeliveryQuantityChangeOfNonLiquidProduct) && article.TInfo != null)
            {
                //when delivery quantity has changed -> show safety check
                decimal mengeInDB = plannedQuantity ?? _workContext.TM.Bestellung.BestellInfo.GetBestellmengeByEintrag(article.TInfo.BestellEintrag);
                // When no planned quantity is passed, the ordered amount of the order entry is
                // used, so any difference, up or down, triggers the check.
                if (actualQuantity != mengeInDB)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True during loading, if the product is not liquid, the safety check for the menge field is enabled in settings and planned and actual amount differ
        /// </summary>
        public static bool LoadingArticleCheckRequired(SafetyCheckArticleTyp safetyCheckType, bool liquid, decimal plannedQuantity, decimal actualQuantity)
        {
            return !liquid && safetyCheckType.HasFlag(SafetyCheckArticleTyp.LoadingQuantityChangeOfNonLiquidProduct) && plannedQuantity != actualQuantity;
        }

        /// <summary>
        /// True if the product has QuickEdit data and the quantity checks for loading or delivery enabled in settings apply
        /// </summary>
        public static bool QuickEditArticleCheckRequired(SafetyCheckArticleTyp safetyCheckType, Product product, decimal actualQuantity)
        {
            if (product.QuickEdit == null)
            {
                return false;
            }
            // Loading is checked before delivery, so a product in both states gets only the
            // loading rule.
            if(product.IsLoading) // independent of deliveryState, because both states are sometimes important
            {
                return LoadingArticleCheckRequired(safetyCheckType, product.IsLiquid, product.PlannedAmount, actualQuantity);
            }
            //during delivery
            if (safetyCheckType.HasFlag(SafetyCheckArticleTyp.DeliveryQuantity0) && product.PlannedAmount != 0 && actualQuantity == 0)
            {
                return true;
            }
            if (!product.IsLiquid && safetyCheckType.HasFlag(SafetyCheckArticleTyp.DeliveryQuantityChangeOfNonLiquidProduct) && product.PlannedAmount != actualQuantity)
            {
                return true;
            }            
            return false;
        }
    }
}
