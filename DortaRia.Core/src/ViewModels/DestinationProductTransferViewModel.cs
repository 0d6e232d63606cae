/*
 * Confirms a transfer of product from one compartment to another for the parent inventory transfer
 * view model, which holds all of the selection state. Before anything is booked,
 * CheckTransferProduct decides whether the destination compartment's product must change: to a
 * substitute, to a transformation product, or to a blend that matches both products exactly.
 * ConfirmTransfer asks the user to confirm and books the transfer through CompartmentDb. It then
 * books any product change through SaveTransferBlendProduct or
 * SaveTransferSubstituteTransformationProduct, each in its own transaction, and sends the data
 * live. Parent must be assigned before any member that reads ProductTransferVM is used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using MvvmCross.Commands;
using MvvmCross.ViewModels;

using DortaRia.Common.DB.Enums;
using DortaRia.Core.Compartments;
using DortaRia.Core.Forms;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.LagerLadung;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Work;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewModels
{
    public class DestinationProductTransferViewModel : DortaRiaBaseViewModel, IDestinationProductTransferViewModel
    {
        private readonly IWorkContext _workContext;
        /// <summary>
        /// Action that runs once when Parent is assigned and is cleared afterwards.
        /// </summary>
        private Action _deferredAction;
        
        private IViewModelWithChild _parent;
        public IViewModelWithChild Parent
        {
            get => _parent;
            set
            {
                // The parent is stored before the deferred action runs, so that the action can
                // already reach ProductTransferVM.
                _parent = value;
                if (_deferredAction != null)
                {
                    _deferredAction();
                    _deferredAction = null;
                }
            }
        }

        public IInventoryProductTransferViewModel ProductTransferVM
        {
            // Null when the parent does not implement IInventoryProductTransferViewModel; the
            // members below assume that it does.
            get => _parent as IInventoryProductTransferViewModel;
        }

        /// <summary>
        /// Command for <see cref="ConfirmTransfer"/>.
        /// </summary>
        public IMvxCommand PlayButtonClickedCommand
        {
            get => new MvxCommandWithWaitDialog(ConfirmTransfer);
        }

        /// <summary>
        /// Gibt an, ob der Play-Button im UI gedrückt werden kann.
        /// </summary>
        public bool IsPlayButtonEnabled 
        { 
            // Enabled only when all of these hold: a destination is chosen, at least one
            // compartment adjustment exists, a meter sequence number is present if one is asked
            // for, and, for line-product transfers, a known line product is selected.
            get =>
                ProductTransferVM.CompartmentTransferDestination != null
                && ProductTransferVM.CompartmentAdjustments.Count > 0 
                && (ProductTransferVM.AskForMeterNumber == false || !string.IsNullOrEmpty(ProductTransferVM.MeterSequenceNumber))
                && (ProductTransferVM.IsLineProductTransfer == false || ProductTransferVM.SelectedLineProduct != ProductOrder.UnknownProduct);
        }

        public DestinationProductTransferViewModel()
        {
            UI.IsWorkContextInitialized(out _workContext);
        }

        /// <summary>
        /// Prüft, ob das neue Produkt kompatibel mit dem Kompartiment ist. Falls dies nicht der Fall ist,
        /// wird die AlartBox mit hilfreichen Texten angezeigt.
        /// </summary>
        /// <returns>null, wenn keine Produkttransformation/Blend gespeichert werden soll; artikelId, Artikelname, true wenn Blend, bei false handelt es sich um eine Produkttransformation</returns>
        public (int artikelId, string bezeichnung, bool isBlend)? CheckTransferProduct()
        {
            // The loaded product comes from the selected product, and the destination product from
            // the destination compartment.
            var loadedProductId = ProductTransferVM.SelectedProduct.ProductId;
            var destinationProductId = ProductTransferVM.CompartmentTransferDestination.ProductId;

            // Produkte and produktkompatible Kompartimente sind nicht möglich. Daher macht bei blockierten Kompartimenten
            // und nicht benötigten Abfragen die Produkttransformation keinen Sinn. Die Prüfung gilt auch, wenn beim Quell-Kompartiment
            // nichts umgefüllt werden soll.
            if (_workContext.DB.svz.Compartments == false
                || loadedProductId == ProductTransferVM.DestinationSelectionProduct.ProductId
                || ProductTransferVM.CompartmentTransferDestination.CompartmentQuantity <= decimal.Zero)
            {
                // Null means that no product change is booked; for example, a destination holding
                // quantity 0 or a loaded product equal to the destination selection leaves the
                // destination product unchanged.
                return null;
            }

            ArtikelDB artikelDb = new ArtikelDB();
            // Both IDs are used for the name lookups and for the exact blend match below.
            List<int> productIds = new List<int> { loadedProductId, destinationProductId };
            // Ersatzprodukt?
            if (destinationProductId == artikelDb.GetSubstituteId(loadedProductId))
            {
                // The destination product is the substitute of the loaded product, so the
                // compartment stays on the destination product; isBlend false routes this result
                // to SaveTransferSubstituteTransformationProduct.
                return (destinationProductId, new ArtikelDB().LoadProductName(destinationProductId).bezeichnung, false);
            }
            if (loadedProductId == artikelDb.GetSubstituteId(destinationProductId))
            {
                // The reverse case: the destination product is replaced by the loaded product.
                return (loadedProductId, new ArtikelDB().LoadProductName(loadedProductId).bezeichnung, false);
            }

            // sind Line-Produkte ineinander transformerbar?
            List<int> loadedProductTransformations = OrderProductTransformationDb.LoadTransformationsOfLoadProduct(loadedProductId);
            // The checks below run in this order: mutual transformation, then one-way from the
            // loaded product, then one-way from the destination product. The first match wins.
            List<int> destinationProductTransformations = OrderProductTransformationDb.LoadTransformationsOfLoadProduct(destinationProductId);
            // When each product can be transformed into the other, the user picks which of the two
            // the compartment becomes.
            if (loadedProductTransformations.Contains(destinationProductId) && destinationProductTransformations.Contains(loadedProductId))
            {
                IListSelectionDialog<SimpleListItem> selectionDialog = UI.Resolve<IListSelectionDialog<SimpleListItem>>();
                selectionDialog.InitDialog(new ArtikelDB().LoadProductNames(productIds)
                        .Select(x => new SimpleListItem
                        {
                            Id = x.artikelId,
                            Text = x.bezeichnung
                        })
                        .ToList(),
                        -1, null,
                        string.Format(Dortaria.TextMessage.TextMsgNg.ProductBlend_SelectBlend, ProductTransferVM.CompartmentTransferDestination.VehicleDefinition), true);
                // A cancelled dialog returns null, and then no product change is booked.
                SimpleListItem selectedProduct = selectionDialog.ShowDialog();
                if (selectedProduct == null)
                {
                    return null;
                }
                // Confirms the chosen product to the user; the result is booked as a
                // transformation, not as a blend.
                FVMsgBox.ShowMsg(
                            string.Format(Dortaria.TextMessage.TextMsgNg.ProductTransformation_TransformationSuccessful, ProductTransferVM.CompartmentTransferDestination.VehicleDefinition, selectedProduct.Text),
                            Dortaria.TextMessage.TextMsgNg.ProductBlend_BlendSuccessful_Title,
                            MessageBoxButtons.OK);
                return (selectedProduct.Id, selectedProduct.Text, false);
            }

            // One-way case: the loaded product can become the destination product, so the
            // compartment is booked as the destination product.
            if (loadedProductTransformations.Contains(destinationProductId))
            {
                string produktName = new ArtikelDB().LoadProductName(destinationProductId).bezeichnung;
                return (destinationProductId, produktName, false);
            }

            // One-way case in the other direction: the destination product can become the loaded
            // product.
            if (destinationProductTransformations.Contains(loadedProductId))
            {
                string produktName = new ArtikelDB().LoadProductName(loadedProductId).bezeichnung;
                return (loadedProductId, produktName, false);
            }

            // Sind Blend-Produkte vorhanden?
            List<int> blendProductIds = ProductBlendDb.LoadBlendProductIdsThatMatchExactly(productIds);
            // Blend articles are looked up only when no substitute or transformation applies, and
            // only blends that match exactly these two products count.
            return DetermineBlendArticleId(blendProductIds, productIds, ProductTransferVM.CompartmentTransferDestination.VehicleDefinition);
        }

        /// <summary>
        /// Ermittelt anhand der übergebenen ProduktIds einen Blend-Artikel und zeigt entsprechende Treffer an.
        /// </summary>
        /// <returns>Die Id des Artikel, oder aber null, falls eine Fehlersituation gefunden wird, die eine Anzeige der Dialogbox verursacht hat.</returns>
        private (int artikelId, string bezeichnung, bool isBlend)? DetermineBlendArticleId(List<int> blendProductIds, List<int> loadedOrPumpoutProductIds, string compartmentName)
        {
            // When no blend matches, the message lists the names of both products, one per line.
            // default for a nullable tuple is null, so nothing is booked.
            if (blendProductIds.Any() == false)
            {
                FVMsgBox.ShowMsg(string.Format(Dortaria.TextMessage.TextMsgNg.ProductBlend_BlendIncomplete, compartmentName, "\n" + string.Join("\n", new ArtikelDB().LoadProductNames(loadedOrPumpoutProductIds))));
                return default;
            }

            int artikelId;
            string bezeichnung;
            // A single matching blend is taken without asking, and the user is told which one it
            // is.
            if (blendProductIds.Count == 1)
            {
                artikelId = blendProductIds.First();
                bezeichnung = new ArtikelDB().LoadProductName(artikelId).bezeichnung;
                FVMsgBox.ShowMsg(
                            string.Format(Dortaria.TextMessage.TextMsgNg.ProductBlend_BlendSuccessful, compartmentName, bezeichnung),
                            Dortaria.TextMessage.TextMsgNg.ProductBlend_BlendSuccessful_Title,
                            MessageBoxButtons.OK);
                return (artikelId, bezeichnung, true);
            }
            else
            {
                // mehrere Blends sind vorhanden: Auswahl per DialogBox
                IListSelectionDialog<SimpleListItem> selectionDialog = UI.Resolve<IListSelectionDialog<SimpleListItem>>();
                selectionDialog.InitDialog(new ArtikelDB().LoadProductNames(blendProductIds)
                    .Select(x => new SimpleListItem
                    {
                        Id = x.artikelId,
                        Text = x.bezeichnung
                    })
                    .ToList(),
                    -1, null,
                    string.Format(Dortaria.TextMessage.TextMsgNg.ProductBlend_SelectBlend, compartmentName), true);
                // With several matching blends the user must choose; a cancelled dialog books no
                // blend.
                SimpleListItem selectedProduct = selectionDialog.ShowDialog();
                if (selectedProduct == null)
                {
                    return default;
                }

                // isBlend true routes the chosen article to SaveTransferBlendProduct.
                return (selectedProduct.Id, selectedProduct.Text, true);
            }
        }

        /// <summary>
        /// Hinterlegt ein Blend-Archikel an Stelle des Zielartikels. Die Quantitäten des Ladevorgangs und Umfüllvorgangs werden geprüft. Mittels der älteren
        /// Funktionalität behehen bleibt der Abzug und die Umbuchung der bodies/Balasteinheiten weiterhin aus.
        /// </summary>
        public void SaveTransferBlendProduct(int transferArtikel)
        {
            LagerLadungDB lagerLadungDb = _workContext.DB.GetLagerLadungDB();
            // All three stock entries share one transaction and become visible together at the
            // Commit at the end.
            using (IDbTransaction transaction = _workContext.DB.getDBConnection().BeginTransaction())
            {
                //Eintrag im Load-Produkt auf -100
                lagerLadungDb.SetLagerstand(ProductTransferVM.SourceTransferAdjustment.QuantityChange, ProductTransferVM.SelectedProduct.ProductId, false, DateTime.Now,
                    0, 0, 0, 0, 0, LadungTyp.Depot, default, default, ProductTransferVM.CompartmentTransferDestination.VehicleId, ProductTransferVM.CompartmentTransferDestination.Id,
                    0, true, default, default, transaction, CompartmentDb.IsDestinationExternalTruckOrTrailer);
                //Eintrag im Ziel-Produkt auf -100, wenn noch Menge im Kompartiment war
                if (ProductTransferVM.CompartmentTransferDestination.CompartmentQuantity != decimal.Zero)
                {
                    // Removes the destination's available quantity from its old product, but only
                    // when the compartment still held something.
                    lagerLadungDb.SetLagerstand(ProductTransferVM.CompartmentTransferDestination.QuantityAvailable * -1, ProductTransferVM.DestinationSelectionProduct.ProductId, false, DateTime.Now,
                        0, 0, 0, 0, 0, LadungTyp.Depot, default, default, ProductTransferVM.CompartmentTransferDestination.VehicleId, ProductTransferVM.CompartmentTransferDestination.Id,
                        0, true, default, default, transaction, CompartmentDb.IsDestinationExternalTruckOrTrailer);
                }
                //Eintrag im Blend-Archikel
                decimal absolutQuantity = ProductTransferVM.CompartmentTransferDestination.QuantityAvailable + (ProductTransferVM.SourceTransferAdjustment.QuantityChange * -1);
                // The blend total is the quantity already in the destination plus the quantity
                // moved in. For example, 250 available and a source change of -50 give 250 + 50 =
                // 300, which is booked both as the change and as the absolute quantity.
                lagerLadungDb.SetLagerstand(absolutQuantity, transferArtikel, false, DateTime.Now,
                    0, 0, 0, 0, 0, LadungTyp.Depot, default, default, ProductTransferVM.CompartmentTransferDestination.VehicleId, ProductTransferVM.CompartmentTransferDestination.Id,
                    absolutQuantity, true, default, default, transaction, CompartmentDb.IsDestinationExternalTruckOrTrailer);

                // Without this commit, none of the three entries above is committed.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Transformiert an Stelle des Load-Produkts oder des Ziel-Produkts das jeweils andere Produkt. Der Quellenwert ist exakt 0 und die Mengen werden auch
        /// beim Ziel übernommen.
        /// </summary>
        public void SaveTransferSubstituteTransformationProduct(int transformToProduct)
        {
            LagerLadungDB lagerLadungDb = _workContext.DB.GetLagerLadungDB();
            using (IDbTransaction transaction = _workContext.DB.getDBConnection().BeginTransaction())
            {
                int substituteProductId = 0;
                decimal absQuantity = 0;
                // When the compartment becomes the destination product, only the moved quantity
                // (the source change, negated) shifts from the source product onto it. For
                // example, a source change of -100 books -100 on the source product and +100 on
                // the destination product.
                if (transformToProduct == ProductTransferVM.CompartmentTransferDestination.ProductId)
                {
                    substituteProductId = ProductTransferVM.CompartmentTransferSource.ProductId;
                    absQuantity = ProductTransferVM.SourceTransferAdjustment.QuantityChange * -1;
                }
                else
                {
                    substituteProductId = ProductTransferVM.CompartmentTransferDestination.ProductId;
                    // Otherwise the destination's whole available quantity moves from the
                    // destination product onto transformToProduct.
                    absQuantity = ProductTransferVM.CompartmentTransferDestination.QuantityAvailable;
                }

                // Total in the compartment after the transfer, e.g. 300 available plus 100 moved
                // gives 400; the replaced product is left with exactly 0 in both cases.
                decimal absolutQuantity = ProductTransferVM.CompartmentTransferDestination.QuantityAvailable + (ProductTransferVM.SourceTransferAdjustment.QuantityChange * -1);
                //Abzug beim ersetzten Produkt
                lagerLadungDb.SetLagerstand(absQuantity * -1, substituteProductId, false, DateTime.Now,
                    0, 0, 0, 0, 0, LadungTyp.Depot, default, default, ProductTransferVM.CompartmentTransferDestination.VehicleId, ProductTransferVM.CompartmentTransferDestination.Id,
                    0, true, default, default, transaction, CompartmentDb.IsDestinationExternalTruckOrTrailer);

                //Eintrag im transformierten Produkt
                lagerLadungDb.SetLagerstand(absQuantity, transformToProduct, false, DateTime.Now,
                    0, 0, 0, 0, 0, LadungTyp.Depot, default, default, ProductTransferVM.CompartmentTransferDestination.VehicleId, ProductTransferVM.CompartmentTransferDestination.Id,
                    absolutQuantity, true, default, default, transaction, CompartmentDb.IsDestinationExternalTruckOrTrailer);

                // Both bookings are committed together at this point.
                transaction.Commit();
            }
        }

        private void ConfirmTransfer()
        {
            (int artikelId, string bezeichnung, bool isBlend)? checkResult = ProductTransferVM.IsLineProductTransfer ? null : CheckTransferProduct();
            // For line-product transfers the product check is skipped, so checkResult stays null.
            // Nothing is booked unless an existing adjustment is present and the user answers Yes.
            CompartmentAdjustment existingAdjustment = ProductTransferVM.ExistingAdjustment;
            if (existingAdjustment != null)
            {
                // The question shows the adjustment quantity and the source unit, then the product
                // name, then the source and destination names. The product name is the checked
                // result's name when a change is due; otherwise it is the line product or the
                // destination selection product.
                if (FVMsgBox.ShowMsg(
                            string.Format(Dortaria.TextMessage.TextMsgNg.Compartment_TransferProductDialog_Confirmation_message,
                                existingAdjustment.QuantityChange,
                                ProductTransferVM.CompartmentTransferSource.ProductUnit,
                                (checkResult == null ? (ProductTransferVM.IsLineProductTransfer ? ProductTransferVM.SelectedLineProduct.Name : ProductTransferVM.DestinationSelectionProduct.Name) : checkResult.Value.bezeichnung),
                                ProductTransferVM.CompartmentTransferSource.Name,
                                ProductTransferVM.CompartmentTransferDestination.Name),
                            Dortaria.TextMessage.TextMsgNg.Compartment_TransferProductDialog_title,
                            MessageBoxButtons.YesNo,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // Umfüllvorgang speichern
                    CompartmentDb.TransferVehicleStock(ProductTransferVM.SourceTransferAdjustment, existingAdjustment,
                        ProductTransferVM.MeterSequenceNumber, default, MesssystemType.UserEdit);
                    // The product change is booked after the transfer and in separate
                    // transactions, so the transfer stays booked even if this step fails.
                    if (checkResult != null)
                    {
                        if (checkResult.Value.isBlend)
                        {
                            SaveTransferBlendProduct(checkResult.Value.artikelId);
                        }
                        else
                        {
                            SaveTransferSubstituteTransformationProduct(checkResult.Value.artikelId);
                        }
                    }

                    // Beladungsdaten an den LM übertragen			
                    _workContext.DB.LiveDataSender.SendDataManuell();

                    // The parent transfer view model is disposed only after a confirmed booking.
                    ProductTransferVM.Dispose();
                }
            }

            // The TransferType view parameter is removed whether or not the user confirmed, so the
            // next transfer starts without it.
            if (_workContext.ViewParameters.ContainsKey(ViewParameter.TransferType))
            {
                _workContext.ViewParameters.Remove(ViewParameter.TransferType);
            }
        }

        public void ViewResumed()
        {
        }

        public void ViewPaused()
        {
        }

        public void ClearEvents()
        {
        }

        public void Complete()
        {
        }

        public void Cancel()
        {
        }

        public void RaisePropertyChangedOfPlayButtonEnabled()
        {
            // IsPlayButtonEnabled is computed and raises no change by itself, so callers use this
            // method to refresh the button after the transfer state changes.
            RaisePropertyChanged(nameof(IsPlayButtonEnabled));
        }
    }
}
