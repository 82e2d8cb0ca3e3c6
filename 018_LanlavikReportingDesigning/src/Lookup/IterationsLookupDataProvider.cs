using System;
using System.Collections.Generic;
using System.IO;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Reporting.Designing.IO;
using System.Linq;

namespace Lanlavik.Reporting.Designing.Lookup
{
    /// <summary>
    /// Fournisseur de données du lookup des Iterations
    /// </summary>
    public class IterationsLookupDataProvider : BusinessDataProviderBase, IIterationsLookupDataProvider
    {
        #region Fields

        /// <summary>
        /// Application scope shares this iteration cache among all instances; it is separate from
        /// the one in FieldsLookupDataProvider.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public static BusinessDataProviderDescription<IterationsLookupDataProvider> Description = new BusinessDataProviderDescription<IterationsLookupDataProvider>(ObjectScope.Application);
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public static CacheDescription<string, IterationDesignInfo> IterationsCacheDescription = new CacheDescription<string, IterationDesignInfo>(ObjectScope.Application);

        /// <summary>
        /// Fichier de descripition
        /// </summary>
        private string _fileDescriptorPath;
        #endregion

        #region Property

        /// <summary>
        /// Instance du cache des itérations
        /// </summary>
        private Cache<string, IterationDesignInfo> CacheIterations
        {
            // Resolved on every access from the shared description.
            get { return InstanceFor(IterationsCacheDescription); }
        }

        /// <summary>
        /// Fichier de la description
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        public string FileDescriptorPath
        {
            // The cache is cleared only when the path changes, ignoring case.
            get { return _fileDescriptorPath; }
            set
            {
                //Si changement de chemin
                if (!_fileDescriptorPath.Equals(value, StringComparison.InvariantCultureIgnoreCase))
                {
                    //Réinitialisation du cache des itérations
                    CacheIterations.Clear();
                    CacheIterations.State = CacheState.Empty;
                }


                // The stored path starts as an empty string, so Equals above is never called on
                // null.
                _fileDescriptorPath = value;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initialiser
        /// </summary>
        public IterationsLookupDataProvider()
        {
            // Empty rather than null so that the setter can compare against it.
            _fileDescriptorPath = string.Empty;
        }
        #endregion

        #region IIterationsLookupDataProvider members

        /// <summary>
        /// Obtient les intformations d'une itération a partir de sa clé
        /// </summary>
        /// <param name="key">Clé de l'itération</param>
        /// <returns>Informations de l'itération</returns>
        public BusinessResult<IterationInfo> NeedIterationInfo(string key)
        {

            // A null result means no iteration matches the key; callers must check for null.
            BusinessResult<IterationInfo> businessResult = null;
            IterationDesignInfo designInfo = null;

            //Recherche de l'itération dans le cache des itérations
            if (!CacheIterations.TryGetByTechnicalKey(key, out designInfo))
            {
                // This provider tracks its own cache state, unlike FieldsLookupDataProvider.
                if (CacheIterations.State != CacheState.Updated)
                {
                    //Chargement des caches
                    LoadCache();

                    //Recherche de l'itération donnée
                    CacheIterations.TryGetByTechnicalKey(key , out designInfo);
                }
            }

            //Si un champ correspondant à la clé
            if (designInfo != null)
            {
                businessResult = new BusinessResult<IterationInfo>();
                businessResult.Value = IterationInfo.LoadFrom(designInfo);
            }

            //Retour
            return businessResult;
        }

        /// <summary>
        /// Obtient liste des information des itérations ecrites dans le fichier rg
        /// </summary>
        /// <param name="iterationInfo">Precise la liste des champs ecrits dans le fichier rg a recuperer</param>
        /// <returns>Liste des information des champs</returns>
        public BusinessResult<IEnumerable<IterationInfo>> NeedListIterationInfo(IterationInfo iterationInfo)
        {
            // A list is always returned, empty when nothing matches.
            var businessResult = new BusinessResult<IEnumerable<IterationInfo>>();
            List<IterationInfo> iterationsInfo = new List<IterationInfo>();

            //Chargement du cache
            if (CacheIterations.State == CacheState.Empty)
            {
                // LoadCache throws IOException when the description file is missing.
                LoadCache();
            }

            //Si l'itération prend place dans le cache des champs unique
            if (iterationInfo == null || string.IsNullOrEmpty(iterationInfo.Name))
            {
                //parcours des itérations
                foreach (var iterationDesignInfo in CacheIterations.Values)
                {
                    //Si  l'itération est une maitre
                    if (iterationDesignInfo.IsMaster)
                    {
                        //Ajout de cette itération à la liste des itérations
                        iterationsInfo.Add(IterationInfo.LoadFrom(iterationDesignInfo));
                    }
                }
            }
            else //L'itération est une enfant d'une autre itération (Maitre ou enfant)
            {
                //Recherche de l'itéré correspondant au filtre
                IterationDesignInfo iterationDesignInfo;
                // An unknown parent gives an empty list; unlike the single lookup, this branch
                // does not retry a load.
                if (CacheIterations.TryGetByTechnicalKey(iterationInfo.Name, out iterationDesignInfo))
                {
                    //Parcours des enfants de l'itérations
                    foreach (var iterationChild in iterationDesignInfo.IterarationChilds)
                    {
                        // Only direct children are listed, not deeper descendants.
                        iterationsInfo.Add(IterationInfo.LoadFrom(iterationChild));
                    }
                }
            }
            businessResult.Value = iterationsInfo;

            //Retour
            return businessResult;
        }

       #endregion

        #region Helpers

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
                //Chargement des itérations de champ
                foreach (var iterationDesignInfo in designerElementsReader.AllIterations)
                {
                    // Keys are iteration names.
                    CacheIterations.Add(iterationDesignInfo.Name, iterationDesignInfo);
                }
            }
            
            // Set only after the reader is disposed, so a read failure leaves the state unchanged
            // and the next call reloads.
            CacheIterations.State = CacheState.Updated;
        }
        #endregion
    }
}
