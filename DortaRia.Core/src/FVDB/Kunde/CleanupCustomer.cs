/*
 * Removes leftover customer data from the database and the image folder. Cleanup deletes import
 * customers of type 2 that no order or sale references. Only if any were removed does it delete
 * unload points whose customer no longer exists, and it then calls CleanCustomerImages. That
 * method deletes the image directory and image rows for each id and position pair with no matching
 * customer.
 */
namespace DortaRia.Core.FVDB.Kunde;

using DB;
using DBStructure;
using SQL;
using System.Data;
using System.Data.Common;
using System.Text;
using DortaRia.Common.MobileLogging;
using Utils;

public class CleanupCustomer
{
	private readonly IDBManager _dbManager;

	#region "Constructor"

	public CleanupCustomer()
	{
		// The manager is resolved once per instance, and each method fetches its connection from
		// it on every call.
		_dbManager = FvRegistry.Resolve<IDBManager>();
	}
	#endregion "Constructor"

	#region Plublic methods


	/// <summary>
	/// Deletes all import customers entries in db.Tkunde that are not referenced by db.tBestellung or db.tVerkauf
	/// and deletes all orphan unload point entries in db.tAbladestelle.
	/// </summary>
	[LocalizationRequired(false)]
	public void Cleanup()
	{
		var connection = _dbManager.GetDBConnection();
		var stringBuilder = new StringBuilder();
		try
		{
			using var cmd = connection.CreateCommand();
			cmd.CommandType = CommandType.Text;

			stringBuilder.Append("DELETE FROM ");
			stringBuilder.Append(DBTables.tKunde);
			// A customer is removed only if its import type equals 2 and its id is in neither the
			// tBestellung nor the tVerkauf customer column.
			stringBuilder.Append(" WHERE  (");

			stringBuilder.Append(tKunde.importTyp);
			stringBuilder.Append('=');
			stringBuilder.Append(2);
			stringBuilder.Append(") AND (");

			stringBuilder.Append(tKunde.id);
			stringBuilder.Append(" NOT IN (SELECT ");
			stringBuilder.Append(tBestellung.kundenID);
			stringBuilder.Append(" FROM ");
			stringBuilder.Append(DBTables.tBestellung);
			stringBuilder.Append(")) AND (");

			stringBuilder.Append(tKunde.id);
			stringBuilder.Append(" NOT IN (SELECT ");
			stringBuilder.Append(tVerkauf.kundenID);
			stringBuilder.Append(" FROM ");
			stringBuilder.Append(DBTables.tVerkauf);
			stringBuilder.Append("));");

			cmd.CommandText = stringBuilder.ToString();

			var deletedCustomerRecords = cmd.ExecuteNonQuery();

			// Unload points are pruned only when this run removed customers, so older orphans wait
			// for a run that deletes one.
			if (deletedCustomerRecords > 0)
			{
				stringBuilder.Remove(0, stringBuilder.Length);
				stringBuilder.Append("DELETE FROM ");
				stringBuilder.Append(DBTables.tAbladestelle);
				stringBuilder.Append(" WHERE ");
				stringBuilder.Append(tAbladestelle.kundenID);
				stringBuilder.Append(" NOT IN (SELECT DISTINCT ");
				stringBuilder.Append(tKunde.id);
				stringBuilder.Append(" FROM ");
				stringBuilder.Append(DBTables.tKunde);
				stringBuilder.Append(");");

				cmd.CommandText = stringBuilder.ToString();
				var deletedUnloadPointRecords = cmd.ExecuteNonQuery();

				if (deletedCustomerRecords > 0 || deletedUnloadPointRecords > 0)
				{
					Log.Event("CleanupCustomer",
						new Dictionary<string, string>
						{
							{ "deleted customers", deletedCustomerRecords.ToString() },
							{ "deleted unload points", deletedUnloadPointRecords.ToString() }
						});
				}
			}

			// Runs even if nothing was deleted, but a DbException skips it; other exception types
			// reach the caller.
			CleanCustomerImages();
		}
		catch (DbException ex)
		{
			Log.Error(ex);
		}
	}

	public void CleanCustomerImages(string? overrideImagePath = null)
	{
		var connection = _dbManager.GetDBConnection();

		try
		{
			using var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(connection, null);
			select.SelectJoints(tCustomerImage.kundenID, tCustomerImage.kundenPos);
			// With the null check below, the left join keeps only image rows whose id and position
			// pair has no customer, and Distinct yields each pair once.
			select.JOIN(DBTables.tCustomerImage, Join.LeftOuter, DBTables.tKunde).EQUAL(tCustomerImage.kundenID, tKunde.id).AND().EQUAL(tCustomerImage.kundenPos, tKunde.pos);
			select.WHERE().ISNULL(tKunde.id, true);
			select.Distinct = true;

			var deletedRecords = new List<(int customerId, int customerPos)>();
			using (var reader = select.Do())
			{
				while (reader.Read())
				{
					var customerId = reader.GetInt32(tCustomerImage.kundenID);
					var customerPos = reader.GetInt32(tCustomerImage.kundenPos);
					// Customer 17 at position 3 maps to the folder "17-3" under the override path
					// or ImagePath.
					var customerImagepath = Path.Combine(overrideImagePath ?? FvApplication.ImagePath, $"{customerId}-{customerPos}");
					if (Directory.Exists(customerImagepath))
					{
						Directory.Delete(customerImagepath, true);
					}
					deletedRecords.Add((customerId, customerPos));
				}
			}
			// Rows are deleted after the reader is disposed; if a directory delete throws, none of
			// them is deleted.
			if (deletedRecords.Count > 0)
			{
				foreach (var deletedRecord in deletedRecords)
				{
					using var delete = new SQLDelete(connection, DBTables.tCustomerImage);
					delete.Where.EQUAL(tCustomerImage.kundenID, deletedRecord.customerId).AND().EQUAL(tCustomerImage.kundenPos, deletedRecord.customerPos);
					delete.Execute();
				}
				// Pairs join as tuple text, for example "(17, 3),(20, 1)".
				Log.Event("CleanupCustomer",
					new Dictionary<string, string>
					{
						{ "DeletedCustomerSiteImages", string.Join(",", deletedRecords) }
					});
			}
		}
		catch (Exception ex)
		{
			Log.Error(ex);
		}
	}
	#endregion Plublic methods
}
