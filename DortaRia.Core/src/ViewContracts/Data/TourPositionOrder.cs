/*
 * Loads one delivery order of a tour from a joined database row into a tour position object.
 * ConfigureSqlColumnsAndJoins adds the order, customer, new-customer, unload point, tour setup and
 * sale columns and their joins to a select. FillData then reads each returned row by those same
 * column keys, so any column it reads must also be selected there. FillData falls back from the
 * customer record to the new-customer record for names, address and info, and builds the
 * position's tag flags from order type, parent id, payment mode and cancellation.
 * AggregatedProducts merges the product lines of closed OSR orders into one line per product and
 * caches the result.
 */
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.FVCommon;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.GlobalSettings;
using DortaRia.Core.Work.Helper;

namespace DortaRia.Core.ViewContracts.Data
{
    /// <summary>
    /// Order position carrying the customer tax settings, customer type, unload point id and header
    /// lock flag that FillData reads from the row.
    /// </summary>
    [Serializable]
    public class TourPositionOrder
        : TourPosition, ISqlFillable
    {
        /// <summary>
        /// Whether tax applies to this customer; FillData reads it from the customer row and
        /// defaults to true when the column is null.
        /// </summary>
        public bool UseTax { get; set; }
        /// <summary>
        /// Customer tax group, 0 when the column is null.
        /// </summary>
        public int TaxGroup { get; set; }
        /// <summary>
        /// Customer type stored on the order itself; FillData also uses it to choose ImageType.
        /// </summary>
        public int CustomerType { get; set; }
        /// <summary>
        /// Id of the order's unload point, 0 when the order has none; the same id drives the unload
        /// point join that supplies the coordinates.
        /// </summary>
        public int UnloadPointId { get; set; }

        /// <summary>
        /// Cache for the merged product list of a finished OSR order; serialized with JSON so
        /// it survives a round trip.
        /// </summary>
        [JsonProperty]
        ObservableCollection<Product> _aggregatedProducts;

        /// <summary>
        /// Lock flag from the order header row, false when the column is null.
        /// </summary>
        public bool IsOrderHeaderLocked { get; set; }

        /// <summary>
        /// Fixes the position type as order before any row is read.
        /// </summary>
        public TourPositionOrder()
        {
            PositionType = TourPositionType.Order;
        }

        /// <summary>
        /// Adds to cmd the columns FillData reads and the joins they come from; call it on the
        /// select before running it, since FillData looks columns up by these keys.
        /// </summary>
        public static void ConfigureSqlColumnsAndJoins(SQLSelect cmd)
        {
            cmd.SelectJoints(
                tBestellung.tourID,
                tBestellung.id,
                tBestellung.bestellnr,
                tBestellung.zahlKondi,
                tKunde.id,
                tKunde.pos,
                tKunde.Nr,
                tKunde.Name1,
                tKunde.Name2,
                tKunde.adr,
                tKunde.plz,
                tKunde.plzStr,
                tKunde.ort,
                tKunde.kontaktName,
                tKunde.kontaktTel,
                tKunde.kontaktTel2,
                tKunde.kontaktHandy,
                tKunde.landID,
                tKunde.wegInfo,
                tKunde.kundenInfo,
                tKunde.ortsteil,
                tKunde.typ,
                tKunde.zahlKondi,
                tKunde.firmenID,
                tKunde.useMwst,
                tKunde.mwstGrp,
                tKunde.productOptions,
                tKunde.bundesland,
                tKunde.poNumberMandatory,
                tKunde.email,
                tKunde.autoEmailOptions,
                tKundeNeu.Nr,
                tKundeNeu.Name1,
                tKundeNeu.Name2,
                tKundeNeu.adr,
                tKundeNeu.plz,
                tKundeNeu.ort,
                tKundeNeu.info,
                tBestellung.alertInfo,
                tBestellung.lieferdatumVon,
                tBestellung.lieferdatumBis,
                tBestellung.avisoDatumVon,
                tBestellung.avisoDatumBis,
                tBestellung.state,
                tBestellung.alertInfo,
                tBestellung.info,
                tBestellung.verkaufID,
                tBestellung.bestelldatum,
                tBestellung.assessmentFormID,
                tBestellung.assessmentMandatory,
                tBestellung.purchaseOrderNumber,
                tBestellung.type,
                tBestellung.parentID,
                tBestellung.customerType,
                tBestellung.abladeID,
                tTourAufbauPart.aufbauID,
                tTourAufbauPart.pos,
                tTourAufbauPart.sortierung,
                tTourAufbauPart.state,
                tTourAufbauPart.typ,
                tTourAufbauPart.extID,
                tTourAufbauPart.gesperrt,
                tTourAufbauPart.freischaltTyp,
                tTourAufbau.state,
                tAbladestelle.latitude,
                tAbladestelle.longitude,
                tVerkauf.Verkaufsdatum,
                tVerkauf.Storno,
                tBestellung.Locked,
                tBestellung.deliveryAuthID
            );

            // The customer is matched on both id and pos; the left join keeps orders whose
            // customer row is missing, leaving the customer columns null so FillData falls back to
            // the new-customer columns.
            cmd.JOIN(DBTables.tBestellung, Join.LeftOuter, DBTables.tKunde).
                    EQUAL(tBestellung.kundenID, tKunde.id).AND().
                    EQUAL(tBestellung.kundenPos, tKunde.pos);

            // The unload point must match the order's unload id and belong to the same customer;
            // without a match, latitude and longitude come back null.
            cmd.JOIN(Join.LeftOuter, DBTables.tAbladestelle).
                EQUAL(tBestellung.abladeID, tAbladestelle.id).AND().
                EQUAL(tBestellung.kundenID, tAbladestelle.kundenID).
                AND().
                EQUAL(tBestellung.kundenPos, tAbladestelle.kundenPos);

            // Inner join, so only orders that have a tour setup part in the same tour whose extID
            // equals the order id are returned.
            cmd.JOIN(Join.Inner, DBTables.tTourAufbauPart).
                EQUAL(tBestellung.id, tTourAufbauPart.extID).
                AND().EQUAL(tBestellung.tourID, tTourAufbauPart.tourID);

            // Also an inner join, so the setup part's parent setup row in the same tour must
            // exist.
            cmd.JOIN(Join.Inner, DBTables.tTourAufbau).
                EQUAL(tTourAufbauPart.aufbauID, tTourAufbau.id).
                AND().
                EQUAL(tTourAufbauPart.tourID, tTourAufbau.tourID);

            // New-customer and sale rows are both linked through the order's sale id, and either
            // may be absent.
            cmd.JOIN(Join.LeftOuter, DBTables.tKundeNeu).
                EQUAL(tBestellung.verkaufID, tKundeNeu.verkaufID)
            ;

            cmd.JOIN(Join.LeftOuter, DBTables.tVerkauf).
                EQUAL(tBestellung.verkaufID, tVerkauf.id)
            ;
        }

        /// <summary>
        /// Copies one row produced by the select from ConfigureSqlColumnsAndJoins into this
        /// position. For most null columns the property gets a default passed to the reader, or is
        /// not assigned at all.
        /// </summary>
        public void FillData(SQLReader reader)
        {
            TourId = reader.GetInt32(tBestellung.tourID);
            Id = reader.GetInt32(tBestellung.id);
            OrderNumber = reader.GetString(tBestellung.bestellnr);
            OrderState = (TourState)reader.GetByte(tBestellung.state);
            Info = reader.GetString(tBestellung.info, string.Empty);

            // Customer notes come from the customer row, or from the new-customer row when those
            // are empty, and are appended to the order info on a new line; order info "Ring twice"
            // and customer info "Side gate" give "Ring twice\nSide gate".
            var customerInfo = reader.GetString(tKunde.kundenInfo, string.Empty);
            if(string.IsNullOrEmpty(customerInfo))
            {
                customerInfo = reader.GetString(tKundeNeu.info, string.Empty);
            }

            District = reader.GetString(tKunde.ortsteil, string.Empty);

            if(!string.IsNullOrEmpty(customerInfo))
            {
                Info += "\n" + customerInfo;
            }

            AlertInfo = reader.GetString(tBestellung.alertInfo, string.Empty);
            WayInfo = reader.GetString(tKunde.wegInfo, string.Empty);
            CustomerType = reader.GetInt32(tBestellung.customerType);

            // Registry service used further down for the default assessment form id.
            var svz = FvRegistry.Resolve<SVZ>();

            LocationNumber = reader.GetString(tKunde.Nr, string.Empty);
            // Each name and address part takes the customer value and falls back to the
            // new-customer value when that is null or empty.
            Name1 = reader.GetString(tKunde.Name1, null);
            if (string.IsNullOrEmpty(Name1)) Name1 = reader.GetString(tKundeNeu.Name1, null);

            Name2 = reader.GetString(tKunde.Name2, null);
            if (string.IsNullOrEmpty(Name2)) Name2 = reader.GetString(tKundeNeu.Name2, null);

            Adr = reader.GetString(tKunde.adr, "");
            if (string.IsNullOrEmpty(Adr)) Adr = reader.GetString(tKundeNeu.adr, string.Empty);


            var regionId = reader.GetInt32(tKunde.landID);

            int plz;
            string plzstr;
            string ort;
            string bundesland;
            // A present new-customer postal code wins over the customer's; the numeric code is
            // then 0 and only the string form is passed on. In both branches the federal state is
            // taken from the customer row.
            if (!reader.IsDBNull(tKundeNeu.plz))
            {
                plz = 0;
                plzstr = reader.GetString(tKundeNeu.plz);
                ort = reader.GetString(tKundeNeu.ort, "");
                bundesland = reader.GetString(tKunde.bundesland);
            }
            else
            {
                plzstr = reader.GetString(tKunde.plzStr);
                plz = reader.GetInt32(tKunde.plz);
                ort = reader.GetString(tKunde.ort, "");
                bundesland = reader.GetString(tKunde.bundesland); 
            }
            
            // Both branches feed the same converter, which combines postal code, city, region and
            // state into one city line.
            CityZip = AddressConverter.GetCityAddressLine(plzstr, ort, regionId, bundesland, plz);

            DataId = reader.GetInt32(tKunde.id);
            DataPos = reader.GetInt32(tKunde.pos);

            CustomerProductOptions = (CustomerProductOptions)reader.GetByte(tKunde.productOptions);

            Latitude = reader.GetDouble(tAbladestelle.latitude);
            Longitude = reader.GetDouble(tAbladestelle.longitude);

            // if zero --> DateTime.MinValue --> we don't want this

            var planTimeFrom = reader.GetDateTime(tBestellung.lieferdatumVon, DateTime.MinValue);
            // DateTime.MinValue is the default returned for null, so the plan times keep their
            // prior value when the column is null.
            if (planTimeFrom != DateTime.MinValue)
                PlanTimeFrom = planTimeFrom;

            var planTimeTo = reader.GetDateTime(tBestellung.lieferdatumBis, DateTime.MinValue);
            if (planTimeTo != DateTime.MinValue)
                PlanTimeTo = planTimeTo;
            // Aviso, order and sale dates come back as a DateTime or DBNull; only a real DateTime
            // is assigned, and the sale date becomes the actual end time.
            object avisoTimeFromObj = reader.GetDateTimeOrDBNull(tBestellung.avisoDatumVon);
            object avisoTimeToObj = reader.GetDateTimeOrDBNull(tBestellung.avisoDatumBis);

            if (avisoTimeFromObj is DateTime)
                AvisoTimeFrom = (DateTime)avisoTimeFromObj;
            if (avisoTimeToObj is DateTime)
                AvisoTimeTo = (DateTime)avisoTimeToObj;

            object orderDateObj = reader.GetDateTimeOrDBNull(tBestellung.bestelldatum);

            if (orderDateObj is DateTime)
                OrderDate = (DateTime)orderDateObj;

            object sellDateObj = reader.GetDateTimeOrDBNull(tVerkauf.Verkaufsdatum);

            if (sellDateObj is DateTime)
                ActualEndTime = (DateTime)sellDateObj;

            var type = reader.GetByte(tBestellung.type, 0);
            // Tags are OR-ed in, so flags set earlier stay; order type 1 adds Pick, and any other
            // type adds nothing.
            TourPositionTag |= type == 1 ? TourPositionTag.Pick : TourPositionTag.None;

            // if NULL --> no OSR order --> do nothing; zero marks the OSR site order itself
            var parentId = reader.GetInt32OrDBNull(tBestellung.parentID);

            // Any parent ID (zero for the OSR site order, the site's id for its child orders) adds the OSR tag.
            if (parentId is int)
            {
                ParentId = (int)parentId;
                TourPositionTag |= TourPositionTag.OSR;
            }

            ContactPerson = reader.GetString(tKunde.kontaktName);
            ContactEmail = reader.GetString(tKunde.email);
            ContactPhone = reader.GetString(tKunde.kontaktTel);
            ContactPhone2 = reader.GetString(tKunde.kontaktTel2);
            ContactPhoneMobile = reader.GetString(tKunde.kontaktHandy);
            AufbauId = reader.GetInt32(tTourAufbauPart.aufbauID);
            // A missing setup or part state maps to byte.MaxValue, and a missing part lock flag
            // counts as locked.
            AufbauState = (TourAufbauState)reader.GetByte(tTourAufbau.state, byte.MaxValue);
            AufbauPartPos = reader.GetInt32(tTourAufbauPart.pos);
            AufbauPartSort = reader.GetInt32(tTourAufbauPart.sortierung);
            AufbauPartState = (TourAufbauState)reader.GetByte(tTourAufbauPart.state, byte.MaxValue);
            AufbauPartExtId = reader.GetInt32(tTourAufbauPart.extID);
            AufbauPartLocked = reader.GetBool(tTourAufbauPart.gesperrt, true);
            AufbauPartUnlockType = (tourFreischaltTyp)reader.GetByte(tTourAufbauPart.freischaltTyp);
            AufbauPartType = (TourAufbauPartTyp)reader.GetByte(tTourAufbauPart.typ);

            var customerTypeValue = reader.GetInt32(tBestellung.customerType);
            // The order's customer type wins when positive; otherwise the customer's type is used,
            // or -1 if that is null. For example, customerType 0 and typ 3 give 3, while
            // customerType 5 gives 5.
            ImageType = customerTypeValue > 0 ? customerTypeValue : reader.GetInt32(tKunde.typ, -1);

            // A null form id falls back to the default form id from the registry service.
            AssessmentFormId = reader.GetInt32(tBestellung.assessmentFormID, svz.DefaultDeliveryPointAssessmentFormID);
            AssessmentMandatory = reader.GetBool(tBestellung.assessmentMandatory, false);

            // some tags are especially calculated

            var uiContext = UI.Resolve<IWorkContext>();

            // The payment condition comes from the order when set, else from the customer; the
            // cast to Enum gives both column keys a common type for the conditional.
            var paymentColIndex = !reader.IsDBNull(tBestellung.zahlKondi) ? (Enum)tBestellung.zahlKondi : tKunde.zahlKondi;
            var paymentType = reader.GetByte(paymentColIndex, 0);
            // The payment code (0 when null) and the customer's company id (-1 when null) select
            // the payment mode, which is then turned into a payment tag.
            var paymentMode = uiContext.DB.PaymentModes.getZahlungsMode(
                paymentType,
                reader.GetInt32(tKunde.firmenID, -1));

            TourPositionTag |= TourPositionTagHelper.GetPaymentTag(paymentMode);

            CompanyId = reader.GetInt32(tKunde.firmenID, 0);
            UseTax = reader.GetBool(tKunde.useMwst, true);
            TaxGroup = reader.GetInt32(tKunde.mwstGrp, 0);

            PurchaseOrderNumber = reader.GetString(tBestellung.purchaseOrderNumber);

            UnloadPointId = reader.GetInt32(tBestellung.abladeID, 0);

            PoNumberMandatory = reader.GetBool(tKunde.poNumberMandatory, false);

            AutoEmailOptions = (CustomerAutoEmailOptions)reader.GetByte(tKunde.autoEmailOptions, 0);

            // A cancelled sale adds the Cancelled tag; a missing sale row reads as not cancelled.
            var orderCancelled = reader.GetBool(tVerkauf.Storno, false);
            if (orderCancelled) TourPositionTag |= TourPositionTag.Cancelled;

            IsOrderHeaderLocked = reader.GetBool(tBestellung.Locked, false);

            // if delivery auth id is set --> true (important for sql join results)
            DeliveryAuthorizationExists |= reader.GetInt32(tBestellung.deliveryAuthID, 0) > 0;
        }

        /// <summary>
        /// Only closed OSR orders get merged lines; all others return Products unchanged.
        /// </summary>
        public override ObservableCollection<Product> AggregatedProducts
        {
            // Returns Products itself unless the order is closed and OSR. Otherwise it groups the
            // products by ProductId into new ProductOrder lines that sum SoldAmount and copy unit,
            // sold flag and short name from the first line of each group; two lines of product 7
            // with amounts 2 and 3 become one line with 5. The result is cached on first read and
            // returned afterwards without regrouping, and stays null when Products is null.
            get
            {
                if(!Closed || !IsOsr) return Products;

                if(_aggregatedProducts != null) return _aggregatedProducts;

                var tmp = Products?.GroupBy(product => product.ProductId)
                .Select(group =>
                    new ProductOrder()
                    {
                        ProductId = group.Key,
                        SoldAmount = group.Sum(p => p.SoldAmount),
                        ProductUnit = group.First().ProductUnit,
                        Sold = group.First().Sold,
                        ShortName = group.First().ShortName
                    }
                );

                if(tmp != null)
                {
                    _aggregatedProducts = new ObservableCollection<Product>(tmp);
                }

                return _aggregatedProducts;
            }
        }
    }
}
