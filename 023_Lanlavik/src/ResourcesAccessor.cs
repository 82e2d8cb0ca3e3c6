using System.Collections.ObjectModel;
using System.Data;
using Lanlavik.Data;
using Lanlavik.Data.DatabaseUtils;
using Lanlavik.Data.Resources;
using Lanlavik.Data.SqlClient;

namespace Lanlavik
{
	/// <summary>
	/// This class contains all services in relation with business
	/// on languages
	/// </summary>
	public static class ResourcesAccessor
	{
		/// <summary>
		/// Add or update resources
		/// </summary>
		/// <param name="resourceParameters">Collection of resource parameters to add or update</param>
		/// <returns>A business result. Call the <c>IsSuccess</c> property
		/// to determine if the behavior succeeds or not (then consult the <c>Violations</c> property)</returns>
		public static BusinessResult AddOrUpdateResources(ReadOnlyCollection<ResourceParameter> resourceParameters)
		{
			// A null collection is rejected here; an empty one still reaches the stored procedure
			// with a table holding no rows.
			Requires.NotNull(resourceParameters, nameof(resourceParameters));

			BusinessResult br = new BusinessResult();

			using (DataAccessInternalSession session = new (br))
			{
				// Table par valeur
				DataTable tb = new ("tableValues") { Locale = System.Globalization.CultureInfo.InvariantCulture };
				// Column order and names must match the table type IW.TypeTableResourceString,
				// because rows are added by position below.
				tb.Columns.Add("ResourceId", typeof(string));
				tb.Columns.Add("LanguageId", typeof(string));
				tb.Columns.Add("CountryId", typeof(string));
				tb.Columns.Add("Target", typeof(string));
				tb.Columns.Add("Text", typeof(string));

				foreach (ResourceParameter rp in resourceParameters)
				{
					// A null Target is replaced by a fixed constant so the Target column never
					// holds null; a null text is passed as it is.
					tb.Rows.Add(rp.ResourceId,
								rp.LanguageId,
								rp.CountryId,
								rp.Target ?? DatabaseUtilsConst.TARGET_VIDE,
								rp.ResourceValue);
				}

				using (DataAccessCommand cmd = session.CreateStoredProcCommand("[IW].[PSResourceStringMAJ]"))
				{
					cmd.SetParam("@etResourceString", tb, "IW.TypeTableResourceString");

					// Failures are expected to be recorded in br by the session rather than
					// thrown, which is why success is checked afterwards.
					using (cmd.ExecuteNonQuery())
					{
					}
				}

				if (br.IsSuccess)
				{
					// The session is completed only when no violation was recorded; otherwise
					// disposing it leaves the work uncompleted.
					session.Complete();
				}
			}

			return br;
		}

		/// <summary>
		/// Deletes a resource
		/// </summary>
		/// <param name="resourceIds">Resource information to find the resource to delete</param>
		/// <returns>A business result. Call the <c>IsSuccess</c> property
		/// to determine if the behavior succeeds or not (then consult the <c>Violations</c> property)</returns>
		public static BusinessResult DeleteResources(ReadOnlyCollection<string> resourceIds)
		{
			Requires.NotNull(resourceIds, nameof(resourceIds));

			BusinessResult br = new();
			using (DataAccessInternalSession session = new(br))
			{
				// Each identifier becomes one row of the @etResource table parameter, so the whole
				// delete is sent in a single call.
				DataAccessTableParameterString tbp = new("@etResource");

				foreach (string resource in resourceIds)
				{
					tbp.AddLine(resource);
				}

				using (DataAccessCommand cmd = session.CreateStoredProcCommand("[IW].[PSResourceStringDel]"))
				{
					cmd.SetParam(tbp);

					using (cmd.ExecuteNonQuery())
					{
					}
				}

				if (br.IsSuccess)
				{
					// As with the add or update, the delete is completed only if br holds no
					// violation.
					session.Complete();
				}
			}

			return br;
		}
	}
}
