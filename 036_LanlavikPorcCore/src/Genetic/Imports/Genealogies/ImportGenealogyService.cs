using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Progiciel.ServiceModel;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    /// <summary>
    /// Service of the genealogy importation.
    /// </summary>
	public class ImportGenealogyService : ServiceBase, IImportGenealogyService
    {      
      
        /// <summary>
        /// Saves the import default values.
        /// </summary>
        /// <param name="farmId">The current farm identifier.</param>
        /// <param name="defaultValue">The default values.</param>
        public void SaveImportDefaultValue(Guid farmId, ImportGenealogyDefaultValue defaultValue)
        {
            if (defaultValue == null)
            {
                // The check is done before any dictionary is built, so a null value never reaches
                // the store.
                throw new ArgumentNullException("defaultValue");
            }

            Dictionary<string, string> values = new Dictionary<string, string>();
            values.Add("FileName", defaultValue.FileName);

            // The file name is saved per farm under the ImportGenealogy form, with no user or
            // concept scope; a second save replaces the stored value for the same keys.
            DefaultValueDal.Save(ServiceContext.Current.DomainId, null, null, farmId, null, DefaultValueConceptKind.Empty, EnumHelper.GetDataValue<DefaultValueForm>(DefaultValueForm.ImportGenealogy), values);
        }

        /// <summary>
        /// Loads the import default values.
        /// </summary>
        /// <param name="farmId">The current farm identifier.</param>
        /// <returns> BusinessResult of type ImportDefaultValue that contains the default values if success, other a list of ErrorMessage . </returns>
        public BusinessResult<ImportGenealogyDefaultValue> LoadImportDefaultValue(Guid farmId)
        {
            BusinessResult<ImportGenealogyDefaultValue> result = new BusinessResult<ImportGenealogyDefaultValue>();

            var resultGetDefaultValue = DefaultValueDal.Load(ServiceContext.Current.DomainId, null, null, farmId, null, DefaultValueConceptKind.Empty, EnumHelper.GetDataValue<DefaultValueForm>(DefaultValueForm.ImportGenealogy));

            result.Merge(resultGetDefaultValue);

            if (result.IsSuccess)
            {
                // A new value is always created on success, so callers get a non-null object even
                // when nothing was saved yet.
                result.Value = new ImportGenealogyDefaultValue();

                // FileName stays at its default when the key has never been stored.
                if (resultGetDefaultValue.Value.ContainsKey("FileName"))
                    result.Value.FileName = resultGetDefaultValue.Value["FileName"];
            }
            return result;
        }
    }
}
