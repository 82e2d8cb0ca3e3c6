/*
 * Stores and reads a user's preferred navigation selection view as a default value under the
 * Navigation form, keyed by the string SelectionView, with the three scope arguments null and no
 * concept kind. LoadDefaultValues reads back what SaveDefaultValues writes and falls back to the
 * tree view when nothing is stored.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Implémentation du service <see cref="INavigationService"/>
    /// </summary>
    /// <remarks>
    /// <list type="table">
    /// <listheader>
    /// <term>Date</term>
    /// <description>Description</description>
    /// </listheader>
    /// <item>
    /// <term>11/09/2009</term>
    /// <description>Création</description>
    /// </item>
    /// </list> 
    /// </remarks>
    public class NavigationService : Lanlavik.ServiceModel.ServiceBase, INavigationService
    {
        #region Méthodes INavigationService Membres

        /// <summary>
        /// <see cref="INavigationService.LoadDefaultValues"/>
        /// </summary>
        public BusinessResult<NavigationSelectionView> LoadDefaultValues(Guid userId)
        {
            BusinessResult<NavigationSelectionView> result = new BusinessResult<NavigationSelectionView>();
            // Tree is kept when the load fails or when no SelectionView entry exists, so the
            // caller always gets a usable view. A failure still shows through IsSuccess and the
            // merged errors.
            result.Value = NavigationSelectionView.Tree; // Valeur par défaut

            BusinessResult<Dictionary<String, String>> tempResult = DefaultValueDal.Load(
                ServiceContext.Current.DomainId, userId, null, null, null,
                DefaultValueConceptKind.None, DefaultValueForm.Navigation.GetDataValue());

            result.Merge(tempResult);
            // The stored string is converted back with GetValueOfEnum, the counterpart of the
            // GetDataValue call used when saving.
            if (result.IsSuccess && tempResult.Value.ContainsKey("SelectionView"))
                result.Value = tempResult.Value["SelectionView"].GetValueOfEnum<NavigationSelectionView>();

            return result;
        }

        /// <summary>
        /// <see cref="INavigationService.SaveDefaultValues"/>
        /// </summary>
        public void SaveDefaultValues(Guid userId, NavigationSelectionView selectionView)
        {
            Dictionary<String, String> values = new Dictionary<string, string>();
            // Only this one key is written, and it must match the key that LoadDefaultValues looks
            // up.
            values.Add("SelectionView", selectionView.GetDataValue());

            DefaultValueDal.Save(ServiceContext.Current.DomainId, userId, null, null, null,
                DefaultValueConceptKind.None, DefaultValueForm.Navigation.GetDataValue(), values);
        }
        #endregion
    }
}
