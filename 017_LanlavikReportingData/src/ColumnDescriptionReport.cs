using System;
using System.Collections.ObjectModel;
using Lanlavik.Data;
using Lanlavik.Reporting.Data.ReportDescription;
using FieldType = Lanlavik.Reporting.ReportDescription.FieldType;

namespace Lanlavik.Reporting.Data
{
    /// <summary>
    /// Outils pour la création des descriptions de colonnes de report.
    /// </summary>
    public static class ColumnDescriptionReport
    {
        #region Internal Methods

        /// <summary>
        /// Calcule le type de colonne depuis le rendu et le type de données
        /// </summary>
        /// <param name="field">field du report</param>
        /// <returns>type de colonne</returns>
        private static ColumnType GetColumnType(Field field)
        {
            // Unknown is the result for a null field and for any FieldType not listed below.
            ColumnType columnType = ColumnType.Unknown;
            if (field != null)
            {
                // String and UniqueIdentifier share a column type, as do Number and Currency;
                // adding a FieldType value without a case here maps it to Unknown.
                switch (field.FieldType)
                {
                    case FieldType.String:
                    case FieldType.UniqueIdentifier:
                        columnType = ColumnType.String;
                        break;
                    case FieldType.Number:
                    case FieldType.Currency:
                        columnType = ColumnType.Numeric;
                        break;
                    case FieldType.Formula:
                        columnType = ColumnType.Formula;
                        break;
                    case FieldType.Date:
                        columnType = ColumnType.Date;
                        break;
                }
            }
            return columnType;
        }

        /// <summary>
        /// Créer la description des colonnes à partir de la description des champs
        /// </summary>
        /// <param name="fields">description des champs</param>
        /// <returns>description des colonnes</returns>
        public static Collection<ColumnDescription> CreateColumnsDescription(Fields fields)
        {
            // A null fields argument gives an empty collection rather than null, so callers can
            // enumerate the result without checking.
            Collection<ColumnDescription> columnsDescription = new Collection<ColumnDescription>();
            if (fields != null)
            {
                foreach (Field field in fields)
                {
                    // Columns keep the order of the fields and take each field's Name, so
                    // duplicate names give duplicate columns.
                    columnsDescription.Add(new ColumnDescription(field.Name, GetColumnType(field)));
                }
            }
            return columnsDescription;
        }

        #endregion

    }
}
