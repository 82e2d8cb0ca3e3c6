using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
namespace Lanlavik.Porc.Core.Administration.InputPOProfile
{
    public class UIPOProfileRightView : EntityViewBase<UIPOProfileRight>
    {
        #region propriétés

        /// <summary>
        /// Obtient ou définit une valeur indiquant si l'item est étendu.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return GetValue(IsExpandedProperty);
            }
            set
            {
                SetValue(IsExpandedProperty, value);
            }
        }

        /// <summary>
        /// Permet de spécifier le header en lecture seule.
        /// </summary>
        public static bool IsHeaderReadOnly
        {
            get
            {
                return true;
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FunctionName
        {
            get { return GetValue<string>(FunctionNameProperty); }
            set { SetValue<string>(FunctionNameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue<string>(NameProperty); }
            set { SetValue<string>(NameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? Selected
        {
            get { return GetValue<bool?>(SelectedProperty); }
            set { SetValue<bool?>(SelectedProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<UIPOProfileRightView> UIProfileRights
        {
            get { return GetValue<ListView<UIPOProfileRightView>>(UIProfileRightsProperty); }
        }
        #endregion

        #region champs

        /// <summary>
        /// Définit la propriété IsExpanded
        /// </summary>
        public static readonly ViewValueProperty<UIPOProfileRightView, bool> IsExpandedProperty = new ViewValueProperty<UIPOProfileRightView, bool>(nameof(IsExpanded));

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UIPOProfileRight, UIPOProfileRightView> UIPOProfileRightViewInstance = new EntityInstanceProperty<UIPOProfileRight, UIPOProfileRightView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIPOProfileRight, UIPOProfileRightView, string> FunctionNameProperty = new EntityValueProperty<UIPOProfileRight, UIPOProfileRightView, string>("FunctionName");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIPOProfileRight, UIPOProfileRightView, string> NameProperty = new EntityValueProperty<UIPOProfileRight, UIPOProfileRightView, string>("Name");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIPOProfileRight, UIPOProfileRightView, bool?> SelectedProperty = new EntityValueProperty<UIPOProfileRight, UIPOProfileRightView, bool?>("Selected");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UIPOProfileRight, UIPOProfileRightView, UIPOProfileRight, UIPOProfileRightView> UIProfileRightsProperty = new EntityListProperty<UIPOProfileRight, UIPOProfileRightView, UIPOProfileRight, UIPOProfileRightView>("UIProfileRights");

        #endregion

        #region Constructeurs

        /// <summary>
        /// Static constructeur de UIPOProfileRightView
        /// </summary>
        static UIPOProfileRightView()
        {
            // Ecoute des événements du champ Selected
            SelectedProperty.Changed += SelectedProperty_Changed;
        }

        #endregion

        #region Evènements

        /// <summary>
        /// Gère l'événement propriété modifié du champ Selected
        /// sert a sélectionner les enfants du droits si l'on choisi le parent 
        /// et sélectionner le parent si on choisi l'enfant
        /// </summary>
        /// <param name="sender">Objet ayant déclenché l'événement.</param>
        /// <param name="e">Arguments de l'évènement.</param>
        private static void SelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIPOProfileRight, UIPOProfileRightView, bool?> e)
        {
            if (e.CurrentValue.HasValue && e.EntityView.ParentView != null)
            {
                SelectedChangedParent(e.EntityView, e.CurrentValue);
            }

            if (e.CurrentValue.HasValue)
            {
                SelectedChangedChild(e.EntityView, e.CurrentValue);
            }
        }
        /// <summary>
        /// Gère sélection du parent.
        /// </summary>
        /// <param name="profileRightView">UIPOProfileRightView en cours de modification.</param>
        /// <param name="selected">Valeur de la sélection.</param>
        private static void SelectedChangedParent(UIPOProfileRightView profileRightView, bool? selected)
        {
            UIPOProfileRightView selectionParent = profileRightView.ParentView as UIPOProfileRightView;
            if (selectionParent != null)
            {
                bool? childSelect = selected;
                
                foreach (var childItem in selectionParent.UpdatingEntity.UIProfileRights)
                {
                    if (childItem.Selected != childSelect)
                    {
                        childSelect = null;
                        break;
                    }
                    childSelect = childItem.Selected;
                }
               
                selectionParent.Selected = childSelect;
                if (selectionParent.ParentView != null && selectionParent.ParentView is UIPOProfileRightView)
                {
                    SelectedChangedParent(selectionParent, childSelect);
                }

            }
        }

        /// <summary>
        /// Gère la sélection des enfants.
        /// </summary>
        /// <param name="profileRightView">UIPOProfileRightView en cours de modification.</param>
        /// <param name="selected">Valeur de la sélection.</param>
        private static void SelectedChangedChild(UIPOProfileRightView profileRightView, bool? selected)
        {
            foreach (var profileRightItem in profileRightView.UIProfileRights)
            {
                if (profileRightItem.UIProfileRights.Count > 0)
                {
                    SelectedChangedChild(profileRightItem, selected);
                }
                // Evite de passer dans le cas json annulation (lors de la désactivation d'un droit) sinon plantage
                if (selected.HasValue)
                {
                    profileRightItem.BeginEdit();
                    profileRightItem.Selected = selected;
                }
            }
        }

        #endregion
    }
}
