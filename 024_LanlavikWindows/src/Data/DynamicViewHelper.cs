using System.Collections.Generic;
using System.Data;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Data.MetaData;
using Lanlavik.Data.Totalization;
using Lanlavik.Reflection;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Provides methods to manage the <see cref="DynamicView"/>.
	/// </summary>
	public static class DynamicViewHelper
	{
		private delegate object ConvertToDynamicEntityDelegate(
			IDataReader dataReader,
			DynamicViewTypeDescription dynamicViewTypeDescription);

		/// <summary>
		/// Converts the specified data to a list of <see cref="DynamicEntity"/>.
		/// </summary>
		/// <param name="data">The data to convert to a list of <see cref="DynamicEntity"/>.</param>
		/// <returns>The list of <see cref="DynamicEntity"/> of the specified data.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
		public static List<DynamicEntity> ConvertToListOfEntities(Stream data)
		{
			return (List<DynamicEntity>)ConvertToDynamicEntity(data, DynamicViewTypeDescription.ConvertToListOfEntities);
		}

		/// <summary>
		/// Converts the specified data to a <see cref="DynamicEntity"/>.
		/// </summary>
		/// <param name="data">The data to convert to a <see cref="DynamicEntity"/>.</param>
		/// <returns>The <see cref="DynamicEntity"/> of the specified data.</returns>
		public static DynamicEntity ConvertToEntity(Stream data)
		{
			return (DynamicEntity)ConvertToDynamicEntity(data, DynamicViewTypeDescription.ConvertToEntity);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
		private static object ConvertToDynamicEntity(Stream data, ConvertToDynamicEntityDelegate methodToConvert)
		{
			using (data)
			{
				using (DataContainerReader dataReader = new DataContainerReader(data, true))
				{
					// On vérifie que le type pour le DynamicView est connu du cache. Sinon, une excepion pourra être levée si plusieurs threads chargent simultannément des DynamicView.
					ColumnDescriptionCollection colDescriptions = dataReader.ColumnDescriptions as ColumnDescriptionCollection;
					
					// Looked up before converting so the type for the dynamic view is already
					// known to the cache; several threads loading dynamic views at once could
					// otherwise raise an exception.
					DynamicViewTypeDescription typeInfo = DynamicViewTypeDescription.GetOrCreateTypeDescription(colDescriptions);

					// The delegate decides the result shape: a list of entities or a single
					// entity.
					return methodToConvert(dataReader, typeInfo);
				}
			}
		}
	}
}
