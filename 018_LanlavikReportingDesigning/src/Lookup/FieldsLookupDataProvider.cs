using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Reporting.Designing.IO;
using Lanlavik.Reporting.ReportDescription;
using ReportFieldKinds = Lanlavik.Reporting.ReportDescription.FieldKinds;

namespace Lanlavik.Reporting.Designing.Lookup
{   
    /// <summary>
    /// Fournisseur de données du lookup des champs
    /// </summary>
    public class FieldsLookupDataProvider : BusinessDataProviderBase, IFieldsLookupDataProvider
    {
        #region Fields

        /// <summary>
        /// Both caches are application-scoped, so every provider instance shares the same loaded
        /// fields and iterations.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public static BusinessDataProviderDescription<FieldsLookupDataProvider> Description = new BusinessDataProviderDescription<FieldsLookupDataProvider>(ObjectScope.Application);
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public static CacheDescription<string, FieldDesignInfo> UniqueFieldsCacheDescription = new CacheDescription<string ,FieldDesignInfo>(ObjectScope.Application);
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public static CacheDescription<string, IterationDesignInfo> IterateFieldsCacheDescription = new CacheDescription<string, IterationDesignInfo>(ObjectScope.Application);

        /// <summary>
        /// Fichier de descripition
        /// </summary>
        private string _fileDescriptorPath;
        #endregion

        #region Property

        /// <summary>
        /// Instance du cache des champs unique
        /// </summary>
        private Cache<string, FieldDesignInfo> CacheUniqueFields
        {
            // Resolved on every access, so it always reflects the current shared instance.
            get { return InstanceFor(UniqueFieldsCacheDescription); }
        }

        /// <summary>
        /// Instance du cache des itérations
        /// </summary>
        private Cache<string, IterationDesignInfo> CacheIterations
        {
            get { return InstanceFor(IterateFieldsCacheDescription); }
        }

        /// <summary>
        /// Fichier de la description
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        public string FileDescriptorPath
        {
            // The cache is cleared only when the path changes; comparison ignores case, like
            // Windows paths.
            get { return _fileDescriptorPath; }
            // A null value throws here only when the stored path is null; the stored path starts
            // as an empty string.
            set
            {
                //Si changement de chemin
                if (!_fileDescriptorPath.Equals(value, StringComparison.InvariantCultureIgnoreCase))
                {
                    //Réinitialisation du cache des champ unique
                    CacheUniqueFields.Clear();
                    CacheUniqueFields.State = CacheState.Empty;

                    //Réinitialisation du cache des itérations
                    CacheIterations.Clear();
                    CacheIterations.State = CacheState.Empty;
                }


                // The path is stored even when unchanged so that differences in case are kept.
                _fileDescriptorPath = value;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initialiser
        /// </summary>
        public FieldsLookupDataProvider()
        {
            // Starts empty rather than null so the comparison in the FileDescriptorPath setter can
            // be called on it.
            _fileDescriptorPath = string.Empty;
        }
        #endregion

        #region IFieldsLookupDataProvider members

        /// <summary>
        /// Obtient les intformations d'un champ  partir de sa clé
        /// </summary>
        /// <param name="key">Clé du champ</param>
        /// <returns>Informations du champ (pour l'iteration donnée, si la clé concerne un champ iteré)</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        public BusinessResult<FieldInfo> NeedFieldInfo(FieldKey key)
        {
            // A field with no name cannot be looked up, in either the unique or the iterated
            // cache.
            if (key == null || string.IsNullOrEmpty(key.Name))
            {
                throw new DesignerException("The information of field to search must be given.");
            }

            // A null result, rather than an error, means no field matched the key; callers must
            // check it.
            BusinessResult<FieldInfo> businessResult = null;
            FieldDesignInfo designInfo = null;

            //Recherche dans le cache des champs unique
            if (string.IsNullOrEmpty(key.IterationName)) //Le champ est unique
            {
                //Recherche dans le lcaches des champs unique
                if (!CacheUniqueFields.TryGetByTechnicalKey(key.Name, out designInfo))
                {
                    // Loading happens only once per path; after that a miss is treated as a real
                    // absence.
                    if (CacheUniqueFields.State != CacheState.Updated)
                    {
                        //Chargement des caches
                        LoadCache();

                        //Recherche dans le cache des champs unique
                        CacheUniqueFields.TryGetByTechnicalKey(key.Name, out designInfo);
                    }
                }
            }
            else   //La clé donnée concerne un champ iteré
            {
                //Recherche de l'itération donnée
                IterationDesignInfo iterationDesignInfo = null;
                // Iterations are loaded together with unique fields, so the unique-field cache
                // state also governs reloading here.
                if (!CacheIterations.TryGetByTechnicalKey(key.IterationName, out iterationDesignInfo))
                {
                    // Only the unique-field state is set to Updated by LoadCache, so this test
                    // relies on that state.
                    if (CacheUniqueFields.State != CacheState.Updated)
                    {
                        //Chargement des caches
                        LoadCache();

                        //Recherche de l'itération donnée
                        CacheIterations.TryGetByTechnicalKey(key.IterationName, out iterationDesignInfo);
                    }
                }

                // An unknown iteration leaves designInfo null and the result null.
                if (iterationDesignInfo != null)  //Si l'itération a été trouvée
                {
                    //Recherche du champ donné dans l'itération
                    try
                    {
                        // The field name is matched case-insensitively within the iteration; First
                        // throws when nothing matches, which is caught below.
                        designInfo = iterationDesignInfo.Fields.First(item => item.Name.Equals(key.Name, StringComparison.InvariantCultureIgnoreCase));
                    }
                    catch (ArgumentNullException)
                    {
                        // A null Fields collection is treated as no match.
                        designInfo = null;
                    }
                    catch (InvalidOperationException)
                    {
                        // No matching field is treated as no match rather than as an error.
                        designInfo = null;
                    }

                }
            }

            //Si un champ correspondant à la clé
            if (designInfo != null)
            {
                // The FieldInfo is built from the cached design info on every call.
                businessResult = new BusinessResult<FieldInfo>();
                businessResult.Value = FieldInfo.LoadFrom(designInfo);
            }

            //Retour
            return businessResult;
        }

        /// <summary>
        /// Obtient liste des information des champs escrits dans le fichier rg
        /// </summary>
        /// <param name="iterationInfo">Precise la liste des champs ecrits dans le fichier rg a recuperer</param>
        /// <param name="fieldKindsFilter">Type de champs a filtrer</param>
        /// <returns>Liste des information des champs</returns>
        public BusinessResult<IEnumerable<FieldInfo>> NeedListFieldInfo(IterationInfo iterationInfo, ReportFieldKinds fieldKindsFilter = default(ReportFieldKinds))
        {
            // Unlike the single lookup, a value is always returned, possibly an empty list.
            var businessResult = new BusinessResult<IEnumerable<FieldInfo>>();
            List<FieldInfo> fieldsInfo = new List<FieldInfo>();

            //Si le champ prend place dans le cache des champs unique
            if (iterationInfo == null || string.IsNullOrEmpty(iterationInfo.Name))
            {
                //Chargement du cache
                if (CacheUniqueFields.State == CacheState.Empty)
                {
                    // Only an Empty cache triggers loading; LoadCache throws IOException when no
                    // readable description file is set.
                    LoadCache();
                }

                //parcours des champs unique
                foreach (var fieldDesignInfo in CacheUniqueFields.Values)
                {
                    //Si pas de filtre sur le type de champ
                    if (fieldKindsFilter == ReportFieldKinds.None ||
                        (fieldDesignInfo.FieldKinds & fieldKindsFilter) == fieldKindsFilter ||
                        (fieldKindsFilter == ReportFieldKinds.Alphanumeric && (fieldDesignInfo.FieldKinds == ReportFieldKinds.Variable ||
                                                                        fieldDesignInfo.FieldKinds == ReportFieldKinds.Technical))) // Si le filtre correspond au champs selectionner
                    {
                        // With the Alphanumeric filter, fields whose kind is exactly Variable or
                        // Technical are included as well, and only for unique fields.
                        fieldsInfo.Add(FieldInfo.LoadFrom(fieldDesignInfo));
                    }
                }
            }
            else //Le champ prend place dans un itéré
            {
                //Recherche de l'itéré correspondant au filtre
                IterationDesignInfo iterationDesignInfo = null;
                if (!CacheIterations.TryGetByTechnicalKey(iterationInfo.Name, out iterationDesignInfo))
                {
                    // Loading is keyed on the unique-field state, as in NeedFieldInfo.
                    if (CacheUniqueFields.State != CacheState.Updated)
                    {
                        LoadCache();
                        CacheIterations.TryGetByTechnicalKey(iterationInfo.Name, out iterationDesignInfo);
                    }
                }

                // An unknown iteration yields an empty list, not an error.
                if (iterationDesignInfo != null)
                {
                    //parcours des champs itérés
                    foreach (var fieldDesignInfo in iterationDesignInfo.Fields)
                    {
                        //Si pas de filtre sur le type de champ
                        if (fieldKindsFilter == ReportFieldKinds.None ||
                            (fieldDesignInfo.FieldKinds & fieldKindsFilter) == fieldKindsFilter) // Si le filtre correspond au champs selectionner                        
                        {
                            // For iterated fields, every flag of the filter must be present on the
                            // field's kind.
                            fieldsInfo.Add(FieldInfo.LoadFrom(fieldDesignInfo));
                        }
                    }
                }
            }
            // The list is returned as built, with no copy made.
            businessResult.Value = fieldsInfo;

            //Retour
            return businessResult;
        }

        /// <summary>
        /// Chargement des caches
        /// </summary>
        private void LoadCache()
        {
            //Si le fichier de description est absent
            if (string.IsNullOrEmpty(_fileDescriptorPath) || !File.Exists(_fileDescriptorPath))
                throw new IOException("Aucun fichier rg fourni");

            //Création du lecteur de description de la structure du fichier rg
            using (DesignerElementsReader designerElementsReader = new DesignerElementsReader(_fileDescriptorPath))
            {
                //Chargement des champs unique
                foreach (var uniqueFieldDesignInfo in designerElementsReader.UniqueFields)
                {
                    // Keys are field names; duplicate behavior depends on Cache.Add.
                    CacheUniqueFields.Add(uniqueFieldDesignInfo.Name, uniqueFieldDesignInfo);
                }
                // Set before the iterations are read, so a failure reading iterations leaves
                // fields marked Updated with iterations only partly filled.
                CacheUniqueFields.State = CacheState.Updated;

                //Chargement des itérations de champ
                foreach (var iterationDesignInfo in designerElementsReader.AllIterations)
                {
                    // Keys are iteration names; the iteration cache state itself is never set
                    // here.
                    CacheIterations.Add(iterationDesignInfo.Name, iterationDesignInfo);
                }
                // The unique-field state is set a second time; lookups above test only that state.
                CacheUniqueFields.State = CacheState.Updated;
            }
        }
        #endregion
    }
}
