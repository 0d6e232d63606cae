/*
 * Turns one stored safety-check result into a printed document. LoadData reads the check's result
 * lines, merges them per text id into a two-column DataTable and works out an overall summary (Ok,
 * Minor or Defect). It also fills a keyword dictionary with date, type, info, driver, device,
 * vehicle, company and odometer values, and reads the two signature byte arrays. GeneratePrint
 * must run after LoadData: it passes the keywords to the layout, fills header, checklist and
 * footer groups, pages them and prints the pages. During printing, GetBitmap supplies the stored
 * signatures as images.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using JaldeRo.Common.Tools;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBStructure;
using static DortaRia.Core.FVDB.DBStructure.DBManageTable;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Print.Extensions;
using DortaRia.Core.Print.Helper;
using DortaRia.Core.Print.Parsing;
using DortaRia.Core.Print.Printer;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.Work;
using DortaRia.Core.Work.Helper.Image;

#endregion

namespace DortaRia.Core.Print.DocumentType
{
    public class SafetyCheck : InitPrinter, IImageGetter
    {
        /// <summary>
        /// Rebuilt by each GeneratePrint call in print order (table header, checklist rows, table
        /// footer, page footer), and then handed to Paging.
        /// </summary>
        private List<LineGroup> _contentBlockCollection;
        /// <summary>
        /// Keyword values that the layout substitutes into placeholders. LoadData never clears it,
        /// so a second call overwrites the keys it sets again and leaves any other keys as they
        /// were.
        /// </summary>
        private readonly Dictionary<string, KeywordAttributes> _hash = new Dictionary<string, KeywordAttributes>();
        /// <summary>
        /// Column 0 holds the check text and column 1 the status text built by ConvertBoolValues.
        /// </summary>
        private DataTable _dtSafetyCheck;
        private byte[] _signature1;
        private byte[] _signature2;
        /// <summary>
        /// Worst outcome across all rows, computed by UpdateResultType; GeneratePrint uses it to
        /// pick the extra texts.
        /// </summary>
        private SafetyCheckSummaryType _summaryType;
        private SafetyGroup? _safetyGroup;
        private int? _extId;

        public SafetyCheck(IWorkContext context, IPrinter printer = null) : base(context, printer)
        {
        }

        /// <summary>
        /// Every failure in the main query is logged and swallowed, so callers get a partly filled
        /// table and keyword set rather than an exception.
        /// </summary>
        public void LoadData(int deviceID, int sessId, int safetyResultId)
        {
            // The table, summary, group and ext id are reset here, so the per-row "first value
            // wins" checks below start from null.
            _dtSafetyCheck = FVDB.Tables.TableDef.CreatePrintSafetyCheck();
            _summaryType = SafetyCheckSummaryType.Ok;
            DateTime? safetyDate = null;
            string safetyInfo = null;
            _safetyGroup = null;
            _extId = null;

            var con = _context.DB.GetDBConnection();
            try
            {
                // Key is the text id. Item1 is the text, Item2 the recorded part state (true means
                // ok) and Item3 the mandatory flag, which is shown as "(!)".
                var textStatuses = new Dictionary<int, Tuple<string, bool, bool>>();

                using (var selFields = con.GetSelect())
                {
                    selFields.SelectJoints(
                        tSafetySum.state,
                        tSafetyCheckTxt.text, tSafetyCheckTxt.state,
                        tSafetyResult.groupID, tSafetyResult.workingDate, tSafetyResultPart.state, tSafetyResult.info, tSafetyResultPart.textID,
                        tSafetyResult.extID
                        );

                    // A left outer join, so a result without parts still returns one row; its text
                    // id column is then read like any other.
                    selFields.JOIN(DBTables.tSafetyResult, Join.LeftOuter, DBTables.tSafetyResultPart)
                        .EQUAL(tSafetyResult.deviceID, tSafetyResultPart.deviceID)
                        .AND().EQUAL(tSafetyResult.sessID, tSafetyResultPart.sessID)
                        .AND().EQUAL(tSafetyResult.id, tSafetyResultPart.resultID);

                    // The text must match on text id, firmenID and group, so a text defined for
                    // another group leaves the text columns empty.
                    selFields.JOIN(Join.LeftOuter, DBTables.tSafetyCheckTxt).EQUAL(tSafetyResultPart.textID, tSafetyCheckTxt.id).AND()
                        .EQUAL(tSafetyResultPart.firmenID, tSafetyCheckTxt.firmenID).AND()
                        .EQUAL(tSafetyResult.groupID, tSafetyCheckTxt.groupID);

                    // A text id can match several summary rows, which gives duplicate rows per
                    // text id; the merge below handles them.
                    selFields.JOIN(Join.LeftOuter, DBTables.tSafetySum).EQUAL(tSafetyResultPart.firmenID, tSafetySum.firmenID).AND()
                        .EQUAL(tSafetyResult.groupID, tSafetySum.groupID).AND().EQUAL(tSafetyResultPart.textID, tSafetySum.textID);


                    selFields.WHERE().EQUAL(tSafetyResult.deviceID, deviceID).AND().EQUAL(tSafetyResult.sessID, sessId).AND()
                        .EQUAL(tSafetyResult.id, safetyResultId);


                    using (var reader = selFields.Do())
                    {
                        while (reader.Read())
                        {
                            var textId = reader.GetInt32(tSafetyResultPart.textID);

                            // Despite its name, this is passed on as the mandatory flag. It is
                            // true if either the text row or the summary row has state set. For
                            // example, text state false and sum state true gives true.
                            var resultFalse = reader.GetBool(tSafetyCheckTxt.state) || reader.GetBool(tSafetySum.state);

                            // For a repeated text id, only the mandatory flag can change, from
                            // false to true. The text and part state of the first row are kept.
                            if (textStatuses.TryGetValue(textId, out var res))
                            {
                                if (!res.Item3 && resultFalse)
                                {
                                    textStatuses[textId] = Tuple.Create(res.Item1, res.Item2, resultFalse);
                                }
                                continue;
                            }
                            var partState = reader.GetBool(tSafetyResultPart.state);

                            // Date, group, ext id and info come from the same result row, so they
                            // are taken once, from the first row read.
                            if (safetyDate == null)
                                safetyDate = reader.GetDateTime(tSafetyResult.workingDate, DateTime.MinValue);

                            if (_safetyGroup == null)
                                _safetyGroup = (SafetyGroup)reader.GetInt32(tSafetyResult.groupID);

                            if (_extId == null)
                                _extId = reader.GetInt32(tSafetyResult.extID);

                            if (safetyInfo == null)
                                safetyInfo = reader.GetString(tSafetyResult.info);

                            textStatuses.Add(textId,
                                Tuple.Create(reader.GetString(tSafetyCheckTxt.text), partState, resultFalse));
                        }
                    }
                }

                foreach (var textStatus in textStatuses)
                {
                    var row = _dtSafetyCheck.NewRow();

                    row[0] = textStatus.Value.Item1;
                    // Status text example: part state false with mandatory true gives "Defect
                    // (!)"; true with false gives "Ok".
                    row[1] = ConvertBoolValues(textStatus.Value.Item2, textStatus.Value.Item3);

                    _dtSafetyCheck.Rows.Add(row);

                    UpdateResultType(ref _summaryType, textStatus.Value.Item2, textStatus.Value.Item3);
                }

                // Marks the added rows as unchanged, so the table is a clean snapshot for the
                // parser.
                _dtSafetyCheck.AcceptChanges();
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            // Filling of keyword Hash
            if (safetyDate != null)
                _hash["SafetyCheckDate"] = new KeywordAttributes(safetyDate);
            // An unknown group prints as an empty string rather than leaving the keyword missing.
            _hash["SafetyCheckType"] = new KeywordAttributes(_safetyGroup?.ToString() ?? "");
            _hash["SafetyCheckInfo"] = new KeywordAttributes(safetyInfo);
            AddDriverData(_hash, deviceID, sessId);
            // Must run before UpdateVehicleData, because both write Kennz, KfzNr and KfzBez and
            // the later write wins.
            AddDeviceData(_hash, deviceID, out var vehicleId);
            // For a replacement-vehicle check, the vehicle fields are replaced with the vehicle
            // stored in extID when it differs from the device's own vehicle. If the device has no
            // vehicle, vehicleId is null, so any non-null extID counts as different.
            if (_safetyGroup == SafetyGroup.ReplacementVehicle &&
                _extId != null && _extId != vehicleId)
            {
                UpdateVehicleData(_hash, _extId.Value);
            }
            AddCompanyData(_hash, deviceID);

            // Uses the date taken from the result row. When that row could not be read, the date
            // is null and the date filter is skipped.
            var odometer = LoadOdometer(deviceID, sessId, _safetyGroup, safetyDate);
            _hash["Odometer"] = new KeywordAttributes(odometer);

            LoadSignature(deviceID, sessId, safetyResultId);
        }

        /// <summary>
        /// Returns the odometer reading for the check. Login groups first try the login/logout view
        /// parameter; otherwise, or when that parameter is null, one GPS info row is queried. On a
        /// query error the result is null.
        /// </summary>
        private double? LoadOdometer(int deviceID, int sessId, SafetyGroup? safetyGroup, DateTime? safetyCheckDate)
        {
            double? kmStand = null;

            if (safetyGroup == SafetyGroup.Login || safetyGroup == SafetyGroup.LoginReplacementVehicle)
            {
                var odometerLoginLogout = ViewParameterHelpers.GetViewParameterOrDefault<decimal?>(_context, ViewParameter.LoginLogoutOdometer);
                kmStand = odometerLoginLogout == null ? null : (double?)odometerLoginLogout;
                if (kmStand != null)
                    return kmStand;
            }

            // Only the two Login groups restrict the query to session entries with these extID1
            // values. Every other group, including null, uses the date-based filter below.
            List<int> typeList = null;
            if (safetyGroup.HasValue)
            {
                switch (safetyGroup)
                {
                    case SafetyGroup.Login:
                        typeList = new List<int>() { 1, 0 };
                        break;
                    case SafetyGroup.LoginReplacementVehicle:
                        typeList = new List<int>() { 5, 4, 2, 3 };
                        break;
                }
            }

            try
            {
                var con = _context.DB.GetDBConnection();
                using (var selFields = con.GetSelect())
                {
                    // attention !!! kmStand can be 0 as well
                    selFields.TopSelect = 1;
                    selFields.SELECT(tGPSInfo.kmStand);
                    var where = selFields.WHERE().EQUAL(tGPSInfo.deviceID, deviceID).AND().EQUAL(tGPSInfo.sessID, sessId);
                    // Without a type list, only positive readings taken no later than the check
                    // date count. With a type list, zero readings are allowed, which is what the
                    // note above refers to.
                    if (typeList != null)
                    {
                        where.AND().EQUAL(tGPSInfo.typ, (int)GPSInfoTyp.Session).AND().IN(tGPSInfo.extID1, typeList);
                    }
                    else
                    {
                        where.AND().Test(tGPSInfo.kmStand, Op.Greater, 0);
                        if (safetyCheckDate != null)
                            where.AND().Test(tGPSInfo.deviceDate, Op.SmallerOrEqual, (DateTime)safetyCheckDate);
                    }
                    // Sorts by device date; the flag is true only for the Login group, so that
                    // group alone differs in which row TopSelect 1 returns.
                    selFields.ORDERBY(tGPSInfo.deviceDate, safetyGroup == SafetyGroup.Login);

                    kmStand = selFields.ExecuteScalar<double>();
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return kmStand;
        }

        /// <summary>
        /// Keeps the worst result seen so far. Once the summary is Defect it never changes. A
        /// failed mandatory item sets Defect, and a failed optional item sets Minor. Passing items
        /// leave the summary unchanged, so Minor followed by an ok item stays Minor.
        /// </summary>
        private void UpdateResultType(ref SafetyCheckSummaryType summaryType, bool state, bool mandatory)
        {
            if (summaryType == SafetyCheckSummaryType.Defect)
                return; // keeping of the concluding result of check

            if (!state)
            {
                summaryType = mandatory ? SafetyCheckSummaryType.Defect : SafetyCheckSummaryType.Minor;
            }
        }

        /// <summary>
        /// Reads the signature row for this session and result, matched through ext1 and ext2 and
        /// the SafetyCheck signature type. If there is no row or a read fails, the exception is
        /// swallowed and both fields are left as they were.
        /// </summary>
        private void LoadSignature(int deviceID, int sessId, int safetyResultId)
        {
            var con = _context.DB.GetDBConnection();
            using (var selFields = con.GetSelect())
            {
                selFields.SELECT(tSignatur.sign1, tSignatur.sign2);
                selFields.WHERE().EQUAL(tSignatur.deviceID, deviceID)
                    .AND().EQUAL(tSignatur.ext1, sessId)
                    .AND().EQUAL(tSignatur.ext2, safetyResultId)
                    .AND().EQUAL(tSignatur.typ, (int)SignatureType.SafetyCheck);

                using (var reader = selFields.Do())
                {
                    try
                    {
                        reader.Read();
                        _signature1 = reader.GetByteArray(tSignatur.sign1);
                        _signature2 = reader.GetByteArray(tSignatur.sign2);
                    }
                    catch (Exception)
                    {
                        // silence
                    }
                }
            }
        }

        private string ConvertBoolValues(bool state, bool mandatory)
        {
            var typeText = state ? "Ok" : "Defect";
            return mandatory ? typeText + " (!)" : typeText;
        }

        /// <summary>
        /// Uses an inner join to the vehicle table, so a device without a matching vehicle yields
        /// no row. In that case no device or vehicle keys are set and vehicleId stays null.
        /// </summary>
        private void AddDeviceData(Dictionary<string, KeywordAttributes> hash, int deviceId, out int? vehicleId)
        {
            vehicleId = null;

            try
            {
                var con = _context.DB.GetDBConnection();
                using (var selFields = con.GetSelect())
                {
                    selFields.SelectJoints(tDevice.bez, tKFZ.id, tKFZ.kennz, tKFZ.kfzNr, tKFZ.bez);
                    selFields.JOIN(DBTables.tDevice, Join.Inner, DBTables.tKFZ).EQUAL(tDevice.kfzID, tKFZ.id);
                    selFields.WHERE().EQUAL(tDevice.id, deviceId);

                    using (var reader = selFields.Do())
                    {
                        if (reader.Read())
                        {
                            vehicleId = reader.GetInt32(tKFZ.id);

                            // SetEntry is used so that a later UpdateVehicleData can overwrite
                            // these keys.
                            hash.SetEntry("DID", deviceId);
                            hash.SetEntry("DevBez", reader.GetString(tDevice.bez, string.Empty));

                            hash.SetEntry("Kennz", reader.GetString(tKFZ.kennz, string.Empty));
                            hash.SetEntry("KfzNr", reader.GetString(tKFZ.kfzNr, string.Empty));
                            hash.SetEntry("KfzBez", reader.GetString(tKFZ.bez, string.Empty));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Reads only the three vehicle keywords for the given vehicle id and leaves the device
        /// keys untouched. A missing vehicle changes nothing.
        /// </summary>
        private void UpdateVehicleData(Dictionary<string, KeywordAttributes> hash, int vehicleId)
        {
            try
            {
                var con = _context.DB.GetDBConnection();
                using (var selFields = con.GetSelect())
                {
                    selFields.SELECT(tKFZ.kennz, tKFZ.kfzNr, tKFZ.bez);
                    selFields.WHERE().EQUAL(tKFZ.id, vehicleId);

                    using (var reader = selFields.Do())
                    {
                        if (reader.Read())
                        {
                            hash.SetEntry("Kennz", reader.GetString(tKFZ.kennz, string.Empty));
                            hash.SetEntry("KfzNr", reader.GetString(tKFZ.kfzNr, string.Empty));
                            hash.SetEntry("KfzBez", reader.GetString(tKFZ.bez, string.Empty));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Looks up the device's firmenID, where both a null value and 0 fall back to 1, then
        /// copies that company's details into the keywords. If no details are found, no company
        /// keys are added.
        /// </summary>
        private void AddCompanyData(Dictionary<string, KeywordAttributes> hash, int deviceId)
        {
            var firmenId = 1;
            try
            {
                var con = _context.DB.GetDBConnection();
                using (var selFields = con.GetSelect())
                {
                    selFields.SELECT(DBTables.tDevice);
                    selFields.WHERE().EQUAL(tDevice.id, deviceId);
                    using (var reader = selFields.Do())
                    {
                        reader.Read();
                        firmenId = reader.GetInt32(tDevice.firmenID, 1);
                        if (firmenId == 0)
                            firmenId = 1;
                    }
                }

                var firmenDetails = _context.DB.Company.GetFirmenDetails(firmenId);

                if (firmenDetails == null) return;

                hash.AddEntry("FirmenName", firmenDetails.Name);
                hash.AddEntry("FirmenName2", firmenDetails.Name2);
                hash.AddEntry("FirmenName3", firmenDetails.Name3);
                hash.AddEntry("FirmenAdr", firmenDetails.Adresse);
                hash.AddEntry("FirmenPLZOrt", firmenDetails.getPLZOrt());
                hash.AddEntry("FirmenMail", firmenDetails.Email);
                hash.AddEntry("FirmenWeb", firmenDetails.Homepage);
                hash.AddEntry("FirmenTel", firmenDetails.Telefon);
                hash.AddEntry("FirmenFax", firmenDetails.Fax);
                hash.AddEntry("FirmenUID", firmenDetails.UstID);
                hash.AddEntry("FirmenAG1", firmenDetails.Amtsgericht1);
                hash.AddEntry("FirmenAG2", firmenDetails.Amtsgericht2);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Requires LoadData to have filled _hash and the table, since the layout and parser read
        /// them here. The method always returns true; failures surface as exceptions from the
        /// layout or printing calls.
        /// </summary>
        public bool GeneratePrint(string cultureInfo)
        {
            _contentBlockCollection = new List<LineGroup>();

            SetLayout(_hash, FVDB.DBEnum.BelegTyp.SafetyCheck, 1, cultureInfo);

            var pageParts = parser.GetPageParts();

            var sectionHeaderFirst = pageParts.Parse(PagePartType.header_first);
            var sectionHeaderAlways = pageParts.Parse(PagePartType.header_always);
            var sectionTableHeader = pageParts.Parse(PagePartType.tableHeader);
            // Only the checklist part receives the data table; the other parts are filled from the
            // keyword dictionary.
            var sectionContent = pageParts.Parse(PagePartType.checklist, _dtSafetyCheck);
            var sectionTableFooter = pageParts.Parse(PagePartType.tablefooter);
            var sectionFooter = pageParts.Parse(PagePartType.footer);

            // Both the extra texts common to all outcomes and those for the computed summary are
            // added. No extra texts are added when the group is unknown.
            if (_safetyGroup != null)
            {
                SetZusatztexteSafetyCheck(_safetyGroup.Value, SafetyCheckSummaryType.All);
                SetZusatztexteSafetyCheck(_safetyGroup.Value, _summaryType);
            }

            GenerateAdditionalLines(sectionHeaderAlways);
            GenerateAdditionalLines(sectionFooter);

            // The checklist goes into the collection before the page footer, so the footer always
            // follows the last checklist row.
            CreateChecklist(sectionTableHeader, sectionContent, sectionTableFooter);

            FillFields(sectionFooter);
            _contentBlockCollection.Add(sectionFooter);

            // The first-page header and the repeating header are given to Paging separately, so it
            // can put each on the right pages.
            var paging = new Paging(sectionHeaderFirst, sectionHeaderAlways);
            paging.GeneratePages(_contentBlockCollection, pageLayout);

            PrintPageDefinitions(paging.PageList);

            return true;
        }

        /// <summary>
        /// Adds nothing when the table has no rows, so an empty check prints without table header
        /// or footer. Each group is added only if its layout defines lines.
        /// </summary>
        private void CreateChecklist(LineGroup sectionHeader, LineGroup sectionContent, LineGroup sectionFooter)
        {
            if (_dtSafetyCheck.Rows.Count > 0)
            {
                if (sectionHeader != null && sectionHeader.lineDefs.Count > 0)
                {
                    FillFields(sectionHeader);
                    _contentBlockCollection.Add(sectionHeader);
                }

                if (sectionContent != null && sectionContent.lineDefs.Count > 0)
                {
                    FillFields(sectionContent, new DataView(_dtSafetyCheck));
                    _contentBlockCollection.Add(sectionContent);
                }

                if (sectionFooter != null && sectionFooter.lineDefs.Count > 0)
                {
                    FillFields(sectionFooter);
                    _contentBlockCollection.Add(sectionFooter);
                }
            }
        }

        /// <summary>
        /// The first additional field chooses the image: "sign1" or "sign2" returns the matching
        /// stored signature, and any other value, or a null or empty list, returns null.
        /// </summary>
        public ImageWithMultipleRefs GetBitmap(int imageIdBase, IList<string> imageIdAddFields, SizeF size, SizeF deltaSize)
        {
            ImageWithMultipleRefs img = null;

            switch (imageIdAddFields != null && imageIdAddFields.Count > 0 ? imageIdAddFields[0] : null)
            {
                case "sign1":
                    img = GetSignatureBitmap(_signature1, size, deltaSize);
                    break;
                case "sign2":
                    img = GetSignatureBitmap(_signature2, size, deltaSize);
                    break;
            }

            return img;
        }
    }
}
