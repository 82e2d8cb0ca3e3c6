using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Gère les Views
    /// </summary>
    public class ViewDataProvider : BusinessDataProviderBase
    {
        #region Fields

        public static readonly BusinessDataProviderDescription<ViewDataProvider> Description = new BusinessDataProviderDescription<ViewDataProvider>(ObjectScope.Application);

        private static CacheDescription<Guid, View> _viewCacheDescription = new CacheDescription<Guid, View>(
            ObjectScope.Application);

        #endregion

        #region Properties

        /// <summary>
        /// Cache des vues
        /// </summary>
        private Cache<Guid, View> _viewCache
        {
            get { return (Cache<Guid, View>)InstanceFor((IObjectDescription<Cache<Guid, View>>)_viewCacheDescription); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Enregistre une nouvelle vue
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="farmGroupId">Identifiant du groupe de fermes</param>
        /// <param name="view">La vue à enregistrer</param>
        public void SaveView(Guid userId, Guid? farmGroupId, View view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            // The service call comes first, so a failing save leaves the cache unchanged; only the
            // write that went through is mirrored locally.
            ServiceProviderHelper<IViewService>.Instance.SaveView(userId, farmGroupId, view);

            // The entry is removed before being added so that the instance passed in replaces any
            // older copy under the same id.
            if (_viewCache.ContainsByTechnicalKey(view.Id))
            {
                _viewCache.RemoveByTechnicalKey(view.Id);
            }

            _viewCache.Add(view.Id, view);
        }

        /// <summary>
        /// Charge une vue par défaut sur un contexte
        /// </summary>
        /// <param name="formId">Identifiant de l'écran</param>
        /// <param name="formVersion">Version de l'écran</param>
        /// <returns></returns>
        public View LoadDefaultView(string formId, Version formVersion)
        {
            IEnumerable<View> formViews = _viewCache.Values.Where(item => (item.FormId == formId) && VersionExtensions.IsEquals(item.FormVersion, formVersion));
            // A view flagged as last used for this screen and version takes priority over every
            // other candidate.
            View view = formViews.FirstOrDefault(item => item.IsLastUsed);

            bool emptyOrNull = formViews.IsNullOrEmpty();
            if ((view == null) && !emptyOrNull)
            {
                // Otherwise the first view that no other view of the same screen replaces is
                // taken; a factory view overridden by a user copy is thus skipped.
                view = formViews.FirstOrDefault(item => !formViews.Any(item2 => item2.ReplaceFactoryView && GuidHelper.IsEqual(item2.FactoryViewId, item.Id)));
            }

            if (view != null)
            {
                // Callers get a deep copy so their edits never alter the cached instance until
                // SaveView is called.
                view = view.DeepCopy();
            }
            return view;
        }

        /// <summary>
        /// Charge la liste des vues correspondant à un formulaire
        /// </summary>
        /// <param name="formId">Identifiant de l'écran</param>
        /// <param name="formVersion">Version de l'écran</param>
        /// <returns></returns>
        /// <remarks>Note : on utilise pas LoadViews car ce mdethode charge les vues depuis le serveur</remarks>
        public List<View> LoadViews(string formId, Version formVersion)
        {
            // Views replaced by another one through ReplaceFactoryView are hidden; the list is
            // sorted by name, then by kind, and every item is a copy.
            return _viewCache.Values.Where(item => (item.FormId == formId) && VersionExtensions.IsEquals(item.FormVersion, formVersion)
                && !_viewCache.Values.Any(item2 => item2.ReplaceFactoryView && GuidHelper.IsEqual(item2.FactoryViewId, item.Id))).Select(item => item.DeepCopy()).OrderBy(item => item.Name).ThenBy(item => item.Kind).ToList();
        }

        /// <summary>
        /// Charge une vue
        /// </summary>
        /// <param name="viewId">Identifiant de la vue</param>
        /// <returns></returns>
        public View LoadView(Guid viewId)
        {

            if (_viewCache.ContainsByTechnicalKey(viewId))
            {
                return _viewCache.GetByTechnicalKey(viewId).DeepCopy();
            }

            return null;

        }

        /// <summary>
        /// Reloads from the server every view of the given kinds; views of other kinds stay in the
        /// cache.
        /// </summary>
        public BusinessResult LoadViews(int specificationId, Guid userId, Guid? farmGroupId, List<ViewKind> kinds)
        {
            BusinessResult result = new BusinessResult();

            // On supprime les références de vues du cache
            foreach (View viewToRemove in _viewCache.Values.Where(item => kinds.Contains(item.Kind)).ToList())
            {
                // Views of the requested kinds are removed before the call, so a failed load
                // leaves none of those kinds cached.
                _viewCache.Remove(viewToRemove);
            }

            // Chargement des vues associées au spécification
            BusinessResult<List<View>> businessResult = ServiceProviderHelper<IViewService>.Instance.LoadViews(specificationId, userId, farmGroupId, kinds);
            result.Merge(businessResult);

            // Ajout des vues
            if (result.IsSuccess && (!businessResult.Value.IsNullOrEmpty()))
            {
                foreach (View viewToAdd in businessResult.Value)
                {
                    // An id already cached under another kind is replaced rather than duplicated.
                    if (_viewCache.ContainsByTechnicalKey(viewToAdd.Id))
                    {
                        _viewCache.RemoveByTechnicalKey(viewToAdd.Id);
                    }

                    _viewCache.Add(viewToAdd.Id, viewToAdd);
                }
            }

            return result;
        }

        /// <summary>
        /// Indique si une vue a été utilisée en dernier 
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="formId">Identifiant de l'écran</param>
        /// <param name="formVersion">Version de l'écran</param>
        /// <param name="viewId">Identifiant de la vue</param>
        public void SetLastUsedView(Guid userId, string formId, Version formVersion, Guid viewId)
        {
            ServiceProviderHelper<IViewService>.Instance.SaveViewLastUsed(userId, formId, formVersion, viewId);

            // At most one view per screen and version keeps IsLastUsed, which is what
            // LoadDefaultView relies on.
            foreach (View view in _viewCache.Values.Where(item => (item.FormId == formId) && VersionExtensions.IsEquals(item.FormVersion, formVersion) && item.IsLastUsed))
            {
                view.IsLastUsed = false;
            }

            // The cached instance itself is changed here, not a copy, so later loads see the new
            // flag.
            View currentView = _viewCache.Values.FirstOrDefault(item => item.Id.IsEqual(viewId));
            if (currentView != null)
            {
                currentView.IsLastUsed = true;
            }
        }

        /// <summary>
        /// Permet de vider le cache associé
        /// </summary>
        /// <param name="viewKind">Nature de vues à supprimer, par défaut on supprime tout</param>
        public void Clear(ViewKind? viewKind)
        {
            if (viewKind.HasValue)
            {
                // Ids are collected into a list first so the cache is not modified while its
                // values are being enumerated.
                List<Guid> viewIdToRemove = _viewCache.Values.Where(item => item.Kind == viewKind.Value).Select(item => item.Id).ToList();

                if (!viewIdToRemove.IsNullOrEmpty())
                {
                    foreach (Guid viewId in viewIdToRemove)
                    {
                        _viewCache.RemoveByTechnicalKey(viewId);
                    }
                }
            }
            else
            {
                // A null kind empties the whole cache.
                _viewCache.Clear();
            }
        }

        /// <summary>
        /// Supprime une vue
        /// </summary>
        /// <param name="viewId">Vue à supprimer</param>
        public void DeleteView(Guid viewId)
        {
            // Server deletion comes first; an unknown id in the cache is simply ignored.
            ServiceProviderHelper<IViewService>.Instance.DeleteView(viewId);

            if (_viewCache.ContainsByTechnicalKey(viewId))
            {
                _viewCache.RemoveByTechnicalKey(viewId);
            }

        }

        #endregion
    }
}
