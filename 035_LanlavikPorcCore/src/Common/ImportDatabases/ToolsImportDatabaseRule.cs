namespace Lanlavik.Porc.Core.Common.ImportDatabases
{
    using Lanlavik.Data;
    using System;
    using System.Data;
    using System.Globalization;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;

    /// <summary>
    /// Outils d'importation de base de données
    /// </summary>
    public static class ToolsImportDatabaseRule
    {
        /// <summary>
        /// Initialiser l'importation Siga
        /// </summary>
        /// <param name="cFarmId">Identifiant Ferme</param>
        /// <param name="cProductionUnitId">Identifiant Unité de production</param>
        /// <param name="tables">table</param>
        /// <returns>Résultat métier</returns>
        [SuppressMessage(
                              "Microsoft.Usage",
                              "CA1801:ReviewUnusedParameters",
                              MessageId = "cFarmId")]
        [SuppressMessage(
                              "Microsoft.Usage",
                              "CA1801:ReviewUnusedParameters",
                              MessageId = "cProductionUnitId")]
        public static BusinessResult ImportDatabaseSiga(Guid cFarmId, Guid cProductionUnitId, Dictionary<string, DataTable> tables)
        {
            BusinessResult result = new BusinessResult();

            // The dictionary must contain a "PMale" table, or the indexer throws
            // KeyNotFoundException. An empty table skips the loop.
            for (int i = 0; i < tables["PMale"].Rows.Count; i++)
            {
                // Each male's code is read as a nullable int. It is null when the table has no
                // "CodeMale" column.
                object rawMale = GetElement(tables["PMale"], i, "CodeMale");
                int? numberMale = rawMale == null || rawMale is DBNull ? (int?)null : Convert.ToInt32(rawMale, CultureInfo.InvariantCulture);
            }

            return result;
        }

        /// <summary>
        /// Retourner la valeur du champ
        /// </summary>
        /// <param name="datatable">datatable</param>
        /// <param name="rowIndex">index de la ligne</param>
        /// <param name="columnName">nom de la colonne</param>
        /// <returns>valeur du champ</returns>
        private static object GetElement(DataTable datatable, int rowIndex, string columnName)
        {
            object value = null;
            // IndexOf returns -1 for an unknown column. In that case the method returns null
            // rather than throwing.
            int indexColumn = datatable.Columns.IndexOf(columnName);
            if (indexColumn >= 0)
            {
                // The row index must lie within the table's rows, or the Rows indexer throws.
                value = datatable.Rows[rowIndex].ItemArray.GetValue(indexColumn);
            }

            return value;
        }

    }
}
