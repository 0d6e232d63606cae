/*
 * Reads and updates order and article data for the measuring system through the connection that
 * IDBManagerDataAccess supplies. Most queries change shape with the
 * svz.RegisterReceiveMatchAllLiquidProducts setting. When it is off, articles match only through
 * the device article table. When it is on, the liquid flag on the article decides, and no device
 * article columns are selected or read. Every method except SameMSysProductMultipleTimes catches
 * only DbException. It logs the error and returns what it had collected so far: an empty or
 * partial dictionary or list, or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.DB;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.Work;

namespace DortaRia.Core.FVDB.Messsystem
{
	public class MessSystemDB
	{
		/// <summary>
		/// Supplies both the connection and the settings object svz that the queries branch on.
		/// </summary>
		private readonly IDBManagerDataAccess dbManager;

		public MessSystemDB(IDBManagerDataAccess dbManager)
		{
			this.dbManager = dbManager;
		}

		/// <summary>
		/// Maps each order ID of the tour to its anMSgesendet counter. A NULL counter reads as 0,
		/// and a DbException leaves the dictionary empty or partial.
		/// </summary>
		public Dictionary<int, byte> GetBestellungSend(int tourID)
		{
			Dictionary<int, byte> dic = new Dictionary<int, byte>();

			IDbConnection con = dbManager.GetDBConnection();
			try
			{
				using (SQLSelect sel = DBManageTable.SQLCommandBuilderHelper.GetSelect(con))
				{
					sel.SELECT(tBestellung.anMSgesendet, tBestellung.id);
					sel.WHERE().EQUAL(tBestellung.tourID, tourID);
					using (SQLReader reader = sel.Do())
					{
						while (reader.Read())
						{
							byte anMSgesendet = reader.GetByte(tBestellung.anMSgesendet, 0);
							int bestellId = reader.GetInt32(tBestellung.id, 0);
							dic[bestellId] = anMSgesendet;
						}
					}
				}
			}
			catch (DbException ex)
			{
				Log.Error(ex);
			}

			return dic;
		}

		/// <summary>
		/// Setzt anMSgesendet bei den Bestellungen aus bestellList auf 0, wenn es leer ist, und incrementiert es danach bei diesen Bestellungen.
		/// </summary>
		[LocalizationRequired(false)]
		public void setBestellungMSGesendet(int tourID, List<int> bestellList)
		{
			// Requests a connection only when there is something to update.
			IDbConnection con = dbManager.GetDBConnection();
			try
			{
				// An empty list does nothing, which also avoids building an invalid "IN ()"
				// clause.
				if (bestellList.Count > 0)
				{

					using (IDbCommand command = con.CreateCommand())
					{
						command.CommandType = CommandType.Text;

						StringBuilder cmdAnmsGesendet = new StringBuilder();
						cmdAnmsGesendet.Append("UPDATE ");
						cmdAnmsGesendet.Append(DBTables.tBestellung);
						cmdAnmsGesendet.Append(" SET ");
						cmdAnmsGesendet.Append(tBestellung.anMSgesendet);
						cmdAnmsGesendet.Append("=0 ");

						StringBuilder cmdAnmsGesendetPlusPlus = new StringBuilder();
						cmdAnmsGesendetPlusPlus.Append("UPDATE ");
						cmdAnmsGesendetPlusPlus.Append(DBTables.tBestellung);
						cmdAnmsGesendetPlusPlus.Append(" SET ");
						cmdAnmsGesendetPlusPlus.Append(tBestellung.anMSgesendet);
						cmdAnmsGesendetPlusPlus.Append("=");
						cmdAnmsGesendetPlusPlus.Append(tBestellung.anMSgesendet);
						cmdAnmsGesendetPlusPlus.Append("+1 ");
						StringBuilder cmdWhere = new StringBuilder();
						cmdWhere.Append(" WHERE ");
						cmdWhere.Append(tBestellung.tourID);
						cmdWhere.Append("=");
						cmdWhere.Append(tourID);
						cmdWhere.Append(" AND ");
						cmdWhere.Append(tBestellung.id);
						cmdWhere.Append(" IN (");
						// IDs are ints appended as numbers, so [5, 7] yields "IN (5,7)".
						for (int i = 0; i < bestellList.Count; i++)
						{
							cmdWhere.Append(bestellList[i]);
							if (i + 1 < bestellList.Count)
							{
								cmdWhere.Append(",");
							}
						}
						cmdWhere.Append(")");

						// NULL + 1 stays NULL in SQL, so NULL counters are set to 0 first. Without
						// this step the increment below would not take effect on them.
						command.CommandText = cmdAnmsGesendet.ToString() + cmdWhere.ToString() + " AND " + tBestellung.anMSgesendet.ToString() + " IS NULL;";
						command.ExecuteNonQuery();

						// Runs after the reset with the same WHERE clause. A NULL counter ends at
						// 1 and a counter of 2 ends at 3.
						command.CommandText = cmdAnmsGesendetPlusPlus.ToString() + cmdWhere.ToString() + ";";
						command.ExecuteNonQuery();
					}
				}
			}
			catch (DbException ex)
			{
				Log.Error(ex);
			}
		}

		/// <summary>
		/// Reports whether one device article number occurs more than once among the joined lines
		/// of one order. Unlike the other methods it catches any Exception, and it returns false in
		/// that case.
		/// </summary>
		public bool SameMSysProductMultipleTimes(int tourId, int bestellId, bool includeSprayFillProducts = false)
		{
			IDbConnection con = dbManager.GetDBConnection();
			try
			{
				using (SQLSelect sel = DBManageTable.SQLCommandBuilderHelper.GetSelect(con))
				{
					sel.SelectJoints(tDeviceArtikel.artnr);

					// With spray fill products, a non-liquid article also matches the device
					// article that its inhaltsArt points to. So a cylinder and the content it
					// refers to can map to the same device number.
					if (includeSprayFillProducts)
					{
						sel.JOIN(DBTables.tBestellInfo, SQL.Join.Inner, DBTables.tArtikel)
							.EQUAL(tBestellInfo.artikelID, tArtikel.id);
						sel.JOIN(SQL.Join.Inner, DBTables.tDeviceArtikel)
							.EQUAL(tArtikel.id, tDeviceArtikel.artikelID).OR().BracketOpen()
							.EQUAL(tArtikel.liquid, 0).AND().EQUAL(tArtikel.inhaltsArt, tDeviceArtikel.artikelID).BracketClose();
					}
					else
					{
						// Without spray fill products, only lines whose own article has a device
						// article row take part.
						sel.JOIN(DBTables.tBestellInfo, SQL.Join.Inner, DBTables.tDeviceArtikel)
							.EQUAL(tBestellInfo.artikelID, tDeviceArtikel.artikelID);
					}

					sel.WHERE().EQUAL(tBestellInfo.tourID, tourId).AND().EQUAL(tBestellInfo.id, bestellId);
					sel.GROUPBY(tDeviceArtikel.artnr);
					// Only device article numbers occurring in more than one joined row survive
					// the grouping, so a positive count signals a repeat.
					sel.HAVING_COUNT_GREATER(1);

					return sel.ExecuteCount() > 0;
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// Reads the order lines of a tour, limited to tour structure parts of type Bestellung.
		/// Rows come in the order sortierung, order ID, entry, and each article is filed under its
		/// order ID. A bestellID of 0 selects every order of the tour.
		/// </summary>
		public MSBestellungen GetBestellData(int tourID, int bestellID, bool includeSprayFillProducts = false)
		{
			// The setting is read once, so the chosen columns, joins and reading code below all
			// follow the same branch.
			bool registerReceiveMatchAllLiquidProducts = dbManager.svz.RegisterReceiveMatchAllLiquidProducts;

			MSBestellungen list = new MSBestellungen();
			IDbConnection con = dbManager.GetDBConnection();
			try
			{
				using (SQLSelect sel = DBManageTable.SQLCommandBuilderHelper.GetSelect(con))
				{

					List<Enum> selectedColumns = new List<Enum>()
					{
						tBestellInfo.id,
						tBestellInfo.eintrag,
						tBestellInfo.artikelID,
						tBestellInfo.menge,
						tBestellInfo.text,
						tArtikel.MengenEinheit,
						tArtikel.proMenge,
						tBestellInfo.MengenEinheit,
						tBestellInfo.proMenge,
						tBestellInfo.preis,
						tBestellInfo.tanknr,
						tBestellInfo.fillType,
						tArtikel.artNr
					};

					// Device article columns exist in the result only when matching goes through
					// the device table. The reader below touches them only in that branch.
					if (!registerReceiveMatchAllLiquidProducts)
					{
						selectedColumns.Add(tDeviceArtikel.artnr);
						selectedColumns.Add(tDeviceArtikel.MengenEinheit);
						selectedColumns.Add(tDeviceArtikel.bez);

						if (includeSprayFillProducts)
						{
							// The matched device article ID is selected so the reader can tell
							// when the match came through the content article rather than the
							// ordered article.
							selectedColumns.Add(tDeviceArtikel.artikelID);
							selectedColumns.Add(ArtikelDB.tArtikelSubstitute.proMenge);
							selectedColumns.Add(ArtikelDB.tArtikelSubstitute.artNr);
						}
					}
					else
					{
						if (includeSprayFillProducts)
						{
							// In liquid mode the substitute alias's own ID plays the role of the
							// matched article.
							selectedColumns.Add(ArtikelDB.tArtikelSubstitute.id);
							selectedColumns.Add(ArtikelDB.tArtikelSubstitute.proMenge);
							selectedColumns.Add(ArtikelDB.tArtikelSubstitute.artNr);
						}
					}

					sel.SelectJoints(selectedColumns.ToArray());

					// The inner join on tour and extID drops order lines whose order is not part
					// of the tour structure.
					SQLWhere sqlWhere = sel.JOIN(DBTables.tBestellInfo, SQL.Join.Inner, DBTables.tTourAufbauPart);
					sqlWhere.EQUAL(tBestellInfo.tourID, tTourAufbauPart.tourID);
					sqlWhere.AND();
					sqlWhere.EQUAL(tBestellInfo.id, tTourAufbauPart.extID);

					sel.JOIN(SQL.Join.Inner, DBTables.tArtikel)
						.EQUAL(tBestellInfo.artikelID, tArtikel.id);

					if (!registerReceiveMatchAllLiquidProducts)
					{

						if (includeSprayFillProducts)
						{
							// A second copy of tArtikel under the tArtikelSubstitute alias is
							// joined on inhaltsArt to reach the content article. It is a left
							// outer join, so articles without content stay in the result.
							sel.JOIN(SQL.Join.LeftOuter, DBTables.tArtikel, typeof(ArtikelDB.tArtikelSubstitute)).EQUAL(tArtikel.inhaltsArt, ArtikelDB.tArtikelSubstitute.id);
						}
						// This inner join drops lines that have no device article mapping under
						// the condition built here.
						SQLWhere sqlWhereInhaltsArt = sel.JOIN(SQL.Join.Inner, DBTables.tDeviceArtikel);
						sqlWhereInhaltsArt.EQUAL(tBestellInfo.artikelID, tDeviceArtikel.artikelID);

						if (includeSprayFillProducts)
						{
							// A non-liquid article also matches when its content article is the
							// device article.
							sqlWhereInhaltsArt.OR().BracketOpen().EQUAL(tArtikel.liquid, 0).AND().EQUAL(ArtikelDB.tArtikelSubstitute.id, tDeviceArtikel.artikelID).BracketClose();
						}

					}
					else
					{
						if (includeSprayFillProducts)
						{
							// The substitute alias is the article itself when it is liquid, or its
							// content article when it is not. Lines that fit neither are dropped
							// by the inner join.
							sel.JOIN(SQL.Join.Inner, DBTables.tArtikel, typeof(ArtikelDB.tArtikelSubstitute))
							.BracketOpen().EQUAL(tArtikel.liquid, 1).AND().EQUAL(tArtikel.id, ArtikelDB.tArtikelSubstitute.id).BracketClose()
							.OR().BracketOpen().EQUAL(tArtikel.liquid, 0).AND().EQUAL(tArtikel.inhaltsArt, ArtikelDB.tArtikelSubstitute.id).BracketClose();
						}
					}

					SQLWhere whereEx = sel.WHERE();
					whereEx.EQUAL(tBestellInfo.tourID, tourID);
					whereEx.AND();
					whereEx.EQUAL(tTourAufbauPart.typ, (int)TourAufbauPartTyp.Bestellung);
					if (bestellID != 0)
					{
						whereEx.AND();
						whereEx.EQUAL(tBestellInfo.id, bestellID);
					}
					// Liquid mode without spray fill: only liquid articles are returned.
					if(registerReceiveMatchAllLiquidProducts && !includeSprayFillProducts)
					{
						whereEx.AND().EQUAL(tArtikel.liquid, 1);
					}

					sel.ORDERBY(new Enum[] { tTourAufbauPart.sortierung, tBestellInfo.id, tBestellInfo.eintrag }, true);
					using (SQLReader reader = sel.Do())
					{
						while (reader.Read())
						{
							MSArticle art = new MSArticle();
							// Missing values default to -1 for entry and article ID, 0 for amounts
							// and price, and 1 for the tank number.
							art.BestellEintrag = reader.GetInt32(tBestellInfo.eintrag, -1);
							art.ArtID = reader.GetInt32(tBestellInfo.artikelID, -1);
							int bestellId = reader.GetInt32(tBestellInfo.id, 0);
							art.Menge = reader.GetDecimal(tBestellInfo.menge, 0.0m);
							art.ProMenge = reader.GetDecimal(tArtikel.proMenge, 0.0m);
							art.ArtNr = reader.GetString(tArtikel.artNr, "");
							art.Preis = reader.GetDecimal(tBestellInfo.preis, 0.0m);
							art.Tanknr = reader.GetInt32(tBestellInfo.tanknr, 1);
							// A NULL fill type stays null rather than becoming the enum's zero
							// value.
							art.FillType = reader.GetValueOrNull<byte>(tBestellInfo.fillType) is { } fillType ? (BestellInfoFillType)fillType : null;

							if(!registerReceiveMatchAllLiquidProducts)
                            {

								if (includeSprayFillProducts)
								{
									int inhaltsArtId = reader.GetInt32(tDeviceArtikel.artikelID, 0);
									// A different matched ID means the line was joined through its
									// content article, so the content article replaces the ordered
									// one. Example: ordered cylinder 12 with content article 40
									// ends with ArtID 40, SprayFillCylinderId 12 and Menge 0.
									// ProMenge and ArtNr are then taken from article 40.
									if (inhaltsArtId > 0 && art.ArtID != inhaltsArtId)
									{
										art.SprayFillCylinderId = art.ArtID;
										art.ArtID = inhaltsArtId;
										art.Menge = 0.0m;
										art.ProMenge = reader.GetDecimal(ArtikelDB.tArtikelSubstitute.proMenge, 0.0m);
										art.ArtNr = reader.GetString(ArtikelDB.tArtikelSubstitute.artNr, "");
									}
								}

								// When the device columns are NULL, MSArtNr and MSMengenEinheit
								// stay null instead of taking the default.
								if (!reader.IsDBNull(tDeviceArtikel.artnr))
								{
									art.MSArtNr = reader.GetString(tDeviceArtikel.artnr, "");
								}
								if (!reader.IsDBNull(tDeviceArtikel.MengenEinheit))
								{
									art.MSMengenEinheit = reader.GetString(tDeviceArtikel.MengenEinheit, "");
								}
								art.ArtBez = reader.GetString(tDeviceArtikel.bez, "");
							}
							else
							{
								if (includeSprayFillProducts)
								{
									int sprayFilCylinderIdId = reader.GetInt32(ArtikelDB.tArtikelSubstitute.id, 0);
									// Same swap as above, with the substitute alias as the matched
									// article. IDs match for liquid articles, which matched
									// themselves, so no swap happens for them.
									if (sprayFilCylinderIdId > 0 && art.ArtID != sprayFilCylinderIdId)
									{
										art.SprayFillCylinderId = art.ArtID;
										art.ArtID = sprayFilCylinderIdId;
										art.Menge = 0.0m;
										art.ProMenge = reader.GetDecimal(ArtikelDB.tArtikelSubstitute.proMenge, 0.0m);
										art.ArtNr = reader.GetString(ArtikelDB.tArtikelSubstitute.artNr, "");
									}
								}
							}

							list.Add(art, bestellId);
						}
					}
				}


			}
			catch (DbException ex)
			{
				Log.Error(ex);
			}
			return list;
		}

		/// <summary>
		/// Lists selectable articles with their stock. In liquid mode it returns every liquid
		/// article and ignores msArtNr. Otherwise it returns articles with a device mapping,
		/// filtered case-insensitively by device number unless msArtNr is null.
		/// </summary>
		public List<MessArticle> GetArtList(string msArtNr)
		{
			bool registerReceiveMatchAllLiquidProducts = dbManager.svz.RegisterReceiveMatchAllLiquidProducts;

			List<MessArticle> list = new List<MessArticle>();
			IDbConnection con = dbManager.GetDBConnection();
			
			List<MessArticle> stockArticles = null;
			try
			{
				using (SQLSelect sel = DBManageTable.SQLCommandBuilderHelper.GetSelect(con))
				{
					List<Enum> selectedColumns = new List<Enum>()
					{
						tArtikel.id,
						tArtikel.kurzBez,
						tArtikel.faktorID,
						tArtikel.isSetHead,
						tLager.STAND
					};

					if (!registerReceiveMatchAllLiquidProducts)
                    {
						selectedColumns.AddRange(new Enum[]
						{
							tDeviceArtikel.bez,
							tDeviceArtikel.artnr
						});
					}

					sel.SelectJoints(selectedColumns.ToArray());
						
					// The left outer join keeps articles without a stock row; their Lagerstand is
					// simply not set.
					sel.JOIN(DBTables.tArtikel, SQL.Join.LeftOuter, DBTables.tLager)
							.EQUAL(tLager.artID, tArtikel.id);

					if (registerReceiveMatchAllLiquidProducts)
					{
						sel.WHERE()
							.EQUAL(tArtikel.liquid, 1);
					}
					else
					{
						sel.JOIN(SQL.Join.Inner, DBTables.tDeviceArtikel)
							.EQUAL(tDeviceArtikel.artikelID, tArtikel.id);
					}

					if (!registerReceiveMatchAllLiquidProducts && msArtNr != null)
					{
						// The device number filter ignores case, so "ab1" also matches "AB1".
						sel.WHERE()
							.EQUAL(tDeviceArtikel.artnr, msArtNr)
							.CollateNoCase();
					}

					using (SQLReader reader = sel.Do())
					{
						while (reader.Read())
						{
							MessArticle art = new MessArticle()
							{
								ArtID = reader.GetInt32(tArtikel.id, 0),
								ArtKurzBez = reader.GetString(tArtikel.kurzBez, ""),
								FaktorID = reader.GetInt32(tArtikel.faktorID, 0),
							};

							if (!registerReceiveMatchAllLiquidProducts)
							{
								art.ArtMSKurzBez = reader.GetString(tDeviceArtikel.bez, "");
								art.ArtMSNr = reader.GetString(tDeviceArtikel.artnr, "");
							}

							// Set-head articles are collected here. Their stock from the table is
							// replaced after the query.
							if (reader.GetBool(tArtikel.isSetHead, false))
							{
								if(stockArticles == null)
                                {
									stockArticles = new List<MessArticle>();
                                }
								stockArticles.Add(art);
							}

							if (!reader.IsDBNull(tLager.STAND))
							{
								art.Lagerstand = reader.GetDecimal(tLager.STAND, 0.0m);
							}

							list.Add(art);
						}
					}
				}
			}
			catch (DbException ex)
			{
				Log.Error(ex);
			}

			// Runs after the query even if it failed part-way, for the set-head articles read
			// before the failure.
			if(stockArticles != null)
            {
				var stockInfo = FvRegistry.Resolve<ILagerstandInfo>();
				// If no ILagerstandInfo is registered, set-head articles keep the table stock
				// value.
				if (stockInfo != null)
				{
					foreach (var art in stockArticles)
					{
						art.Lagerstand = stockInfo.GetLagerStand(art.ArtID).Verfuegbar;
					}
				}
			}



			return list;
		}



		/// <summary>
		/// In liquid mode the answer comes from the article's liquid flag without touching the
		/// database. Otherwise it is true when at least one device article row has this article ID,
		/// and false on a DbException.
		/// </summary>
		public bool GetMSArticleExists(Article article)
		{
			if(dbManager.svz.RegisterReceiveMatchAllLiquidProducts)
				return article.liquid;

			bool ret = false;
			IDbConnection con = dbManager.GetDBConnection();
			try
			{
				using (SQLSelect sel = DBManageTable.SQLCommandBuilderHelper.GetSelect(con))
				{
					sel.SELECT_COUNT(tDeviceArtikel.artikelID);
					sel.WHERE().EQUAL(tDeviceArtikel.artikelID, article.ID);
					using (SQLReader reader = sel.Do())
					{
						if (reader.Read())
						{
							ret = reader.GetInt32(tDeviceArtikel.artikelID, 0) > 0;
						}
					}
				}
			}
			catch (DbException ex)
			{
				Log.Error(ex);
			}

			return ret;

		}

		/// <summary>
		/// Collects the distinct NewArtID values, runs one lookup for all of them, and assigns the
		/// result to each entry. Entries that share a NewArtID get the same MSArticle instance.
		/// Entries without a match keep their current MSArt.
		/// </summary>
		public void GetMSArticles(ref List<MSArtUmw> umwList)
		{
			List<int> artIds = new List<int>();
			foreach (MSArtUmw umw in umwList)
			{
				if (!artIds.Contains(umw.NewArtID))
				{
					artIds.Add(umw.NewArtID);
				}
			}
			Dictionary<int, MSArticle> artMSDics = GetMSArticles(artIds);
			foreach (MSArtUmw umw in umwList)
			{
				if (artMSDics.ContainsKey(umw.NewArtID))
				{
					umw.MSArt = artMSDics[umw.NewArtID];
				}
			}
		}

		/// <summary>
		/// Returns the articles found among searchArtIds, keyed by article ID. Outside liquid mode
		/// only articles with a device row are included, and the device name, number and unit are
		/// filled in.
		/// </summary>
		public Dictionary<int, MSArticle> GetMSArticles(List<int> searchArtIds)
		{
			bool registerReceiveMatchAllLiquidProducts = dbManager.svz.RegisterReceiveMatchAllLiquidProducts;
			IDbConnection con = dbManager.GetDBConnection();

			Dictionary<int, MSArticle> dic = new Dictionary<int, MSArticle>();
			try
			{
				using (SQLSelect sel = DBManageTable.SQLCommandBuilderHelper.GetSelect(con))
				{
					// In direct liquid mode only liquid articles among searchArtIds are returned.
					if(registerReceiveMatchAllLiquidProducts)
                    {
						sel.SELECT(tArtikel.id, tArtikel.artNr);

						SQLWhere whereLiquid = sel.WHERE();
						whereLiquid.IN(tArtikel.id, searchArtIds);
						whereLiquid.AND();
						whereLiquid.EQUAL(tArtikel.liquid, 1);
					}
					else
                    {
						sel.SelectJoints(tArtikel.id, tArtikel.artNr, 
						tDeviceArtikel.bez, tDeviceArtikel.artnr, tDeviceArtikel.MengenEinheit);

						// An article with several device rows appears once per row, and the last
						// row read wins in the dictionary.
						sel
							.JOIN(DBTables.tDeviceArtikel, SQL.Join.Inner, DBTables.tArtikel)
							.EQUAL(tDeviceArtikel.artikelID, tArtikel.id);

						sel.WHERE().IN(tDeviceArtikel.artikelID, searchArtIds);
					}

					using (SQLReader reader = sel.Do())
					{
						while (reader.Read())
						{
							int artId = reader.GetInt32(tArtikel.id, 0);
							// Rows whose ID reads as 0 or less, including a NULL read with the
							// default 0, are skipped.
							if (artId > 0)
							{
								MSArticle art = new MSArticle()
								{ 
									ArtID = artId,
									ArtNr = reader.GetString(tArtikel.artNr, "")
								};
								if (!registerReceiveMatchAllLiquidProducts)
								{
									art.ArtBez = reader.GetString(tDeviceArtikel.bez, "");
									art.MSArtNr = reader.GetString(tDeviceArtikel.artnr, "");
									art.MSMengenEinheit = reader.GetString(tDeviceArtikel.MengenEinheit, "");
								}

								dic[artId] = art;
							}
						}
					}
				}
			}
			catch (DbException ex)
			{
				Log.Error(ex);
			}

			return dic;
		}

	}
}
