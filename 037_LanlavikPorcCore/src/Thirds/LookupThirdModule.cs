using Lanlavik.Data;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Gestion de l'affichage des Tiers
    /// </summary>
    /// <date>06/02/2015 16:04</date>
    public class LookupThirdModule : UICustomLookupModule<LookupThirdModule, Third, Guid, ThirdParam>
    {
        /// <summary>
        /// Gets ShowCenterAINumberRightType
        /// </summary>
        public RightType ShowCenterAINumberRightType
        {
            get
            {
                // The boolean setting only switches a column between shown and hidden, never
                // removes it; the site number and first name properties below map their settings
                // the same way.
                return Params.Entity.ShowCenterAINumber ? RightType.Show : RightType.Hide;
            }
        }

        /// <summary>
        /// Gets ShowSiteNumberRightType
        /// </summary>
        public RightType ShowSiteNumberRightType
        {
            get
            {
                return Params.Entity.ShowSiteNumber ? RightType.Show : RightType.Hide;
            }
        }

        /// <summary>
        /// Gets ShowFirstNameRightType
        /// </summary>
        public RightType ShowFirstNameRightType
        {
            get
            {
                return Params.Entity.ShowFirstName ? RightType.Show : RightType.Hide;
            }
        }

        /// <summary>
        /// KeyToEntity : Récupérer l'entité correspondant à la clé
        /// </summary>
        /// <param name="key">Identifiant Tiers</param>
        /// <returns>Tiers trouvée, sinon null</returns>
        /// <date>06/02/2015 16:04</date>
        protected override Third KeyToEntity(Guid key)
        {
            BusinessResult businessResult;
            Third result = InstanceFor<ThirdDataProvider>().KeyToEntity(key);

            // Le tiers peut ne pas être dans la liste du back office si il n'est pas visible (ex fil.Visible == false)
            // On ne fait pourtant pas un TryKeyToEntity car le comportement classique est de faire un appel au back office
            //  pour aller chercher directement l'entité
            if (result == null)
            {
                // This reload discards its returned list and business result. It runs only for its
                // effect on the provider before the key is looked up again. Null is still returned
                // if the second lookup fails too.
                InstanceFor<ThirdDataProvider>().GetEntities(Params.Entity, out businessResult);
                result = InstanceFor<ThirdDataProvider>().KeyToEntity(key);
            }

            return result;
        }

        /// <summary>
        /// Permet de charger les items
        /// </summary>
        /// <returns>La liste des Items</returns>
        /// <date>06/02/2015 16:04</date>
        protected override IEnumerable<Third> LoadEntities()
        {
            BusinessResult businessResult;

            IEnumerable<Third> result = InstanceFor<ThirdDataProvider>().GetEntities(Params.Entity, out businessResult);
            this.CheckBusinessResult(businessResult);

            // The sort uses Name, then FirstName, so two thirds with the same name, such as "X A"
            // and "X B", are listed by first name.
            return result.OrderBy(item => item.Name).ThenBy(item => item.FirstName);
        }

        /// <summary>
        /// Permet de récupérer le texte associé à la vue
        /// </summary>
        /// <param name="view">La vue dont on veut récupérer le texte</param>
        /// <returns>Le texte associé à la vue</returns>
        /// <date>06/02/2015 16:04</date>
        protected override string ViewToText(EntityViewBase<Third> view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            string str = string.Empty;
            // The displayed number is used only when the setting asks for it.
            if (Params.Entity.DisplaySiteNumber)
            {
                // obtenir le numero de site
                str = ThirdRule.GetDisplayedNumber(view.Entity);
            }

            // éventuellement le nom/prénom
            if (str.IsNullOrEmpty())
            {
                str = ThirdRule.GetDisplayedName(view.Entity.ThirdType, view.Entity.Name, view.Entity.FirstName);
            }
            return str;
        }

        /// <summary>
        /// Si la clé ne correspond à aucun élément donné : 
        /// recherche en base de données de l'élément ayant pour text ou numero de site
        /// </summary>
        /// <param name="text">Element ou caractère saisi</param>
        /// <returns>Element cherché</returns>
        protected override Third UnknownValueToNewEntity(string text)
        {
            Third result = null;
            // Null or empty text returns null without querying.
            if (!string.IsNullOrEmpty(text))
            {
                BusinessResult get;
                NavigationContext context = InstanceFor<NavigationDataProvider>().CurrentNavigationContext;
                // This search is not limited by Params.Entity. It loads every third of the current
                // farm, so a current farm must be set in the navigation context.
                IEnumerable<Third> thirds = this.InstanceFor<ThirdDataProvider>().GetEntities(new ThirdParam { FarmId = context.FarmId.Value }, out get);
                this.CheckBusinessResult(get);

                // When the load fails, no search is made and null is returned.
                if (get.IsSuccess)
                {
                    // A match on either name or site number is enough. If several thirds match,
                    // the first in provider order wins, not the first in the sorted list.
                    result = thirds.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, text) || POStringHelper.AreEqual(item.SiteNumber, text));
                }
            }

            return result;
        }
    }
}
