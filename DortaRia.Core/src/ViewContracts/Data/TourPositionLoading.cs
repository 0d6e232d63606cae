/*
 * Turns one loading stop of a tour from a joined SQL row into a tour position.
 * ConfigureSqlColumnsAndJoins must be applied to a select before FillData reads its rows. FillData
 * reads columns from the loading table, its load location, the tour structure part linked by
 * external id and tour id, and that structure. GetOrderStateFromAufbauState turns the part state
 * into the order state that FillData stores. LoadActualEndTimes can then run one extra query per
 * closed loading to add its actual end time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.FVCommon;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewContracts.Data
{
    [Serializable]
    public class TourPositionLoading : TourPosition, ISqlFillable
    {
        /// <summary>
        /// These defaults hold only until FillData overwrites them from a row.
        /// </summary>
        public TourPositionLoading() : base()
        {
            PositionType = TourPositionType.Loading;
            AssessmentFormId = 0;
            AssessmentMandatory = false;
        }


        /// <summary>
        /// Because this static method is declared with new, it hides the base version, so callers
        /// must call it through this type to get the loading columns and joins.
        /// </summary>
        public static new void ConfigureSqlColumnsAndJoins(SQLSelect cmd)
        {
            cmd.SelectJoints(
                tTourBeladung.tourID,
                tTourBeladung.id,
                tTourBeladung.firmenID,
                tTourBeladung.info,
                tTourBeladung.typ,
                tTourBeladung.info,
                tTourBeladung.beladeDatumVon,
                tTourBeladung.beladeDatumBis,
                tTourBeladung.changesRequireSupervisorAuthorization,
                tTourBeladung.info2,
                tTourBeladung.assessmentFormID,
                tTourBeladung.assessmentMandatory,
                tLoadlocation.id,
                tLoadlocation.Nr,
                tLoadlocation.Name1,
                tLoadlocation.Name2,
                tLoadlocation.adr,
                tLoadlocation.ort,
                tLoadlocation.plz,
                tLoadlocation.plzStr,
                tLoadlocation.landID,
                tLoadlocation.typ,
                tLoadlocation.landID,
                tLoadlocation.latitude,
                tLoadlocation.longitude,
                tLoadlocation.federalState,
                tTourAufbauPart.aufbauID,
                tTourAufbauPart.pos,
                tTourAufbauPart.sortierung,
                tTourAufbauPart.state,
                tTourAufbauPart.typ,
                tTourAufbauPart.extID,
                tTourAufbauPart.gesperrt,
                tTourAufbauPart.freischaltTyp,
                tTourAufbau.state
            );

            // All three joins are inner, so a loading with no load location, or with no matching
            // structure part and structure, yields no row at all.
            cmd.JOIN(DBTables.tTourBeladung, Join.Inner, DBTables.tLoadlocation).EQUAL(tTourBeladung.loadlocID, tLoadlocation.id);
            // The part is matched on both its external id and the tour id, so a part from another
            // tour with the same external id does not join.
            cmd.JOIN(Join.Inner, DBTables.tTourAufbauPart).EQUAL(tTourBeladung.id, tTourAufbauPart.extID).AND().EQUAL(tTourBeladung.tourID, tTourAufbauPart.tourID);
            cmd.JOIN(Join.Inner, DBTables.tTourAufbau).EQUAL(tTourAufbauPart.aufbauID, tTourAufbau.id).AND().EQUAL(tTourAufbauPart.tourID, tTourAufbau.tourID);
        }


        /// <summary>
        /// Declared with new rather than override, so a call through a TourPosition-typed reference
        /// runs the base FillData instead of this one.
        /// </summary>
        public new void FillData(SQLReader reader)
        {
            TourId = reader.GetInt32(tTourBeladung.tourID, 0);
            Id = reader.GetInt32(tTourBeladung.id, 0);
            // The order number is always empty here, and the loading number is read from info2.
            OrderNumber = "";
            LoadingNumber = reader.GetString(tTourBeladung.info2, string.Empty);

            string? info = reader.GetString(tTourBeladung.info, string.Empty);
            // An empty info string is stored as null, so consumers only need to test for null.
            Info = string.IsNullOrEmpty(info) ? null : info;

            LocationNumber = reader.GetString(tLoadlocation.Nr, null);
            Name1 = reader.GetString(tLoadlocation.Name1, null);
            Name2 = reader.GetString(tLoadlocation.Name2, null);
            Adr = reader.GetString(tLoadlocation.adr, "");
            // AddressConverter builds the city line from the zip string, city, country id, federal
            // state and numeric zip of the load location.
            CityZip = AddressConverter.GetCityAddressLine(reader.GetString(tLoadlocation.plzStr, null), reader.GetString(tLoadlocation.ort, ""), reader.GetInt32(tLoadlocation.landID, 0), reader.GetString(tLoadlocation.federalState, null), reader.GetInt32(tLoadlocation.plz, 0));
            DataId = reader.GetInt32(tLoadlocation.id, 0);
            CompanyId = reader.GetInt32(tTourBeladung.firmenID, 0);

            // DateTime.MinValue is the fallback for a missing value and is mapped to null, so a
            // stored MinValue also reads as no planned time.
            DateTime planTimeFrom = reader.GetDateTime(tTourBeladung.beladeDatumVon, DateTime.MinValue);
            if (planTimeFrom != DateTime.MinValue)
            {
                PlanTimeFrom = planTimeFrom;
            }
            else
            {
                PlanTimeFrom = null;
            }

            DateTime planTimeTo = reader.GetDateTime(tTourBeladung.beladeDatumBis, DateTime.MinValue);
            if (planTimeTo != DateTime.MinValue)
            {
                PlanTimeTo = planTimeTo;
            }
            else
            {
                PlanTimeTo = null;
            }

            ChangesRequireSupervisorAuthorization = reader.GetBool(tTourBeladung.changesRequireSupervisorAuthorization, false);

            AufbauId = reader.GetInt32(tTourAufbauPart.aufbauID, 0);
            // A missing state byte falls back to Unknown, which GetOrderStateFromAufbauState maps
            // to Open.
            AufbauState = (TourAufbauState)reader.GetByte(tTourAufbau.state, (byte)TourAufbauState.Unknown);
            AufbauPartPos = reader.GetInt32(tTourAufbauPart.pos, 0);
            AufbauPartSort = reader.GetInt32(tTourAufbauPart.sortierung, 0);
            AufbauPartState = (TourAufbauState)reader.GetByte(tTourAufbauPart.state, (byte)TourAufbauState.Unknown);
            AufbauPartExtId = reader.GetInt32(tTourAufbauPart.extID, 0);
            // A missing lock flag defaults to true, so the part is treated as locked.
            AufbauPartLocked = reader.GetBool(tTourAufbauPart.gesperrt, true);
            AufbauPartUnlockType = (tourFreischaltTyp)reader.GetByte(tTourAufbauPart.freischaltTyp, (byte)tourFreischaltTyp.none);

            AufbauPartType = (TourAufbauPartTyp)reader.GetByte(tTourAufbauPart.typ, (byte)TourAufbauPartTyp.Loading);

            // The loading's own type wins, and the load location type is used only when it is
            // missing or negative. For example, NULL on the loading gives -1, then a location type
            // of 3 gives 3. If both are missing, the result is 1.
            int imgType = reader.GetInt32(tTourBeladung.typ, -1);
            if (imgType < 0)
            {
                imgType = reader.GetInt32(tLoadlocation.typ, 1);
            }
            ImageType = imgType;

            // The order state follows the part state read above, not the state of the whole
            // structure.
            OrderState = GetOrderStateFromAufbauState(AufbauPartState);
            Latitude = reader.GetDouble(tLoadlocation.latitude, 0);
            Longitude = reader.GetDouble(tLoadlocation.longitude, 0);

            // The SVZ is resolved once per row and supplies the default assessment form id when
            // the loading has none.
            var svz = FvRegistry.Resolve<SVZ>();
            AssessmentFormId = reader.GetInt32(tTourBeladung.assessmentFormID, svz.DefaultLoadingPointAssessmentFormId);
            AssessmentMandatory = reader.GetBool(tTourBeladung.assessmentMandatory, false);
        }

        /// <summary>
        /// For each loading whose Closed is true, one query reads tLadung by tour id and loading
        /// id. Only the first row is used, and a DBNull value leaves ActualEndTime unchanged. Open
        /// loadings are skipped, and the same list is returned with its items changed in place.
        /// </summary>
        public static List<TourPositionLoading> LoadActualEndTimes(IDbConnection conn, List<TourPositionLoading> loadingsList)
        {
            foreach (var closedLoad in loadingsList.Where(it => it.Closed))
            {
                using (var cmdEndTime = FVDB.DBStructure.DBManageTable.SQLCommandBuilderHelper.GetSelect(conn, null))
                {
                    cmdEndTime.SELECT([tLadung.DateTime]);
                    cmdEndTime.WHERE()
                        .EQUAL(tLadung.tourID, closedLoad.TourId).AND()
                        .EQUAL(tLadung.beladeID, closedLoad.Id);

                    using (var reader = cmdEndTime.Do())
                    {
                        if (reader.Read())
                        {
                            var loadingEndTimeObject = reader.GetDateTimeOrDBNull(tLadung.DateTime);
                            if (loadingEndTimeObject is DateTime value)
                            {
                                closedLoad.ActualEndTime = value;
                            }
                        }
                    }
                }
            }


            return loadingsList;
        }

        /// <summary>
        /// Skipped maps to JumpOver and ReadyToExecute to Ready. Unknown and any other value fall
        /// back to Open.
        /// </summary>
        public static TourState GetOrderStateFromAufbauState(TourAufbauState state)
        {
            switch (state)
            {
                case TourAufbauState.Closed:
                    return TourState.Closed;
                case TourAufbauState.Executing:
                    return TourState.Executing;
                case TourAufbauState.Skipped:
                    return TourState.JumpOver;
                case TourAufbauState.ReadyToExecute:
                    return TourState.Ready;
                default:
                    return TourState.Open;
            }
        }
    }
}
