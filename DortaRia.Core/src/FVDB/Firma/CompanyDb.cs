/*
 * Loads companies from tFirma and, for each one, the receipt number ranges that tBelegbereich
 * holds for the current device. FirmenInit puts the result into the FirmenListe registered with
 * FvRegistry, so other code can look companies up by id. LoadFirmen first reads all company rows
 * and closes that reader, then runs one further select per company for its ranges.
 * GetFirmenDetails reads the full address row for printing. Errors are logged: the list methods
 * then return what was read so far, and the details method returns null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.Print.Text;

namespace DortaRia.Core.FVDB.Firma
{
    /// <summary>Reads companies (tFirma) with their receipt number ranges (tBelegbereich).</summary>
    public class CompanyDb : DbBase
    {
        private readonly SVZ.SVZ _svz;

        public CompanyDb(IDBManager dbManager, SVZ.SVZ svz) : base(dbManager)
        {
            _svz = svz;
        }

        /// <summary>All companies with this id (normally one), with their ranges for this device.</summary>
        public List<Work.Firma> GetFirma(int firmenId) => LoadFirmen(firmenId);

        /// <summary>
        /// A null id loads every company, while a value adds a WHERE on the id. Each Work.Firma is
        /// built from id, name and short name only, and its ranges are filled in afterwards.
        /// </summary>
        internal List<Work.Firma> LoadFirmen(int? firmenId)
        {
            var result = new List<Work.Firma>();
            try
            {
                using (var select = CreateSelect())
                {
                    select.SELECT(tFirma.id, tFirma.name, tFirma.kurzbez);
                    if (firmenId != null)
                        select.WHERE().EQUAL(tFirma.id, firmenId.Value);
                    using (var reader = select.Do())
                    {
                        while (reader.Read())
                        {
                            result.Add(new Work.Firma(reader.GetInt32(tFirma.id, 0), reader.GetString(tFirma.name, ""),
                                reader.GetString(tFirma.kurzbez, "")));
                        }
                    }
                }

                // Ranges are loaded only after the company reader has been disposed, so the two
                // queries never have readers open together. If one range load throws, the catch
                // below still returns all companies, but those from the failing one onward have no
                // ranges.
                foreach (var firma in result)
                    LoadBelegBereiche(firma);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return result;
        }

        /// <summary>
        /// Ranges are keyed by the BereichsTyp read from the typ column. If two rows share a type
        /// for this company and device, the later row overwrites the earlier one. DeviceId comes
        /// from DbBase.
        /// </summary>
        private void LoadBelegBereiche(Work.Firma firma)
        {
            using (var select = CreateSelect())
            {
                select.SELECT(DBTables.tBelegbereich);
                select.WHERE().EQUAL(tBelegbereich.firmenID, firma.ID).AND().EQUAL(tBelegbereich.deviceID, DeviceId);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        firma.InitBelegBereich[(BereichsTyp)reader.GetInt32(tBelegbereich.typ, 0)] = new Work.Firma.BelegBereich
                        {
                            Beleg1Von = reader.GetInt32(tBelegbereich.beleg1von, 0),
                            Beleg1Bis = reader.GetInt32(tBelegbereich.beleg1bis, 0),
                            Beleg2Von = reader.GetInt32(tBelegbereich.beleg2von, 0),
                            Beleg2Bis = reader.GetInt32(tBelegbereich.beleg2bis, 0),
                            BelegStart = reader.GetInt32(tBelegbereich.belegStart, 0),
                            ActiveBeleg = reader.GetInt32(tBelegbereich.activeBeleg, 0),
                        };
                    }
                }
            }
        }

        /// <summary>Address data of the company for printing, null if it is unknown.</summary>
        public FirmenData? GetFirmenDetails(int firmenId)
        {
            try
            {
                using (var select = CreateSelect())
                {
                    select.SELECT(DBTables.tFirma);
                    select.WHERE().EQUAL(tFirma.id, firmenId);
                    using (var reader = select.Do())
                    {
                        // An unknown id gives null, the same result as a caught failure below, so
                        // callers cannot tell the two apart.
                        if (!reader.Read())
                            return null;
                        return new FirmenData
                        {
                            ID = firmenId,
                            Name = reader.GetString(tFirma.name, ""),
                            KurzBez = reader.GetString(tFirma.kurzbez, ""),
                            Adresse = reader.GetString(tFirma.adresse, ""),
                            Plz = reader.GetString(tFirma.plz, ""),
                            Ort = reader.GetString(tFirma.ort, ""),
                            Telefon = reader.GetString(tFirma.telefon, ""),
                            Fax = reader.GetString(tFirma.fax, ""),
                            UstID = reader.GetString(tFirma.ustID, ""),
                            Email = reader.GetString(tFirma.email, ""),
                            Homepage = reader.GetString(tFirma.homepage, ""),
                        };
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
                return null;
            }
        }

        /// <summary>
        /// A null company yields null without touching the database.
        /// </summary>
        public FirmenData? GetFirmenDetails(Work.Firma firma) => firma == null ? (FirmenData?)null : GetFirmenDetails(firma.ID);
    }

    /// <summary>Loads the device's companies into the registered <see cref="FirmenListe"/>.</summary>
    public class FirmenInit
    {
        /// <summary>
        /// Takes the database from FvRegistry and falls back to the work context's DB. It reuses a
        /// registered FirmenListe when there is one, clears it, refills it keyed by company id and
        /// registers it again. With duplicate ids the last company wins. Because LoadFirmen logs
        /// errors and returns partial results, a failed read leaves the list with fewer companies
        /// instead of throwing.
        /// </summary>
        public void LoadFirmen()
        {
            var dbManager = FvRegistry.Resolve<IDBManager>() ?? UI.Resolve<IWorkContext>().DB;
            var liste = FvRegistry.Resolve<FirmenListe>() ?? new FirmenListe();
            liste.Firmen.Clear();
            foreach (var firma in new CompanyDb(dbManager, null).LoadFirmen(null))
                liste.Firmen[firma.ID] = firma;
            FvRegistry.Register(liste);
        }
    }
}
