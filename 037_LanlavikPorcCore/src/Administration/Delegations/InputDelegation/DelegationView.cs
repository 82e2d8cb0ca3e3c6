using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;

using LanlavikAppRes = Lanlavik.ApplicationResources;

using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Administration.Delegations.InputDelegation
{
    /// <summary>
    /// Vue de l'entité Delegation
    /// </summary>
	public class DelegationView : EntityViewBase<Delegation>
    {
        #region Champ
        /// <summary>	
        /// Champ en lecture seul si Saisie avec vérif globale est à Oui ou sur tous les items	
        /// </summary>
        [DependOn("InputAll")]
        public Lanlavik.Rights.RightType IsDisabledInput
		{
			get 
            { 
                return RightTypeHelper.ReadOnlyToRightType(this.InputAll.GetValueOrDefault());
            }
		}

		/// <summary>	
		/// Champ en lecture seul si Donnée Groupée avec vérif globales est à Oui ou sur tous les items	
		/// </summary>
        [DependOn("DataAll")]
        public Lanlavik.Rights.RightType IsDisabledData
		{
            get 
            { 
                return RightTypeHelper.ReadOnlyToRightType(this.DataAll.GetValueOrDefault());
            }
		}

        /// <summary>
        /// Champ en lecture seul si elevage , Génétique, Croissance, Avicole €, Maitrise sanitaire sont cochés à false
        /// </summary>
        [DependOn("Breeding"), DependOn("Growth"), DependOn("Genetic"), DependOn("Economic"), DependOn("Sanitary")]
        public RightType IsDisabledPortFolio
        {
            get
            {
                return RightTypeHelper.ReadOnlyToRightType(!Breeding.GetValueOrDefault()
                    && !Growth.GetValueOrDefault()
                    && !Genetic.GetValueOrDefault() 
                    && !Economic.GetValueOrDefault()
                    && !Economic.GetValueOrDefault()
                    && !Sanitary.GetValueOrDefault());
            }
        }
        #endregion

        #region Méthodes et propriétés statiques
        #region Déclaration des propriétés d'entité

        /// <summary>
        /// Propriété d'instance de l'entité DelegationView
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Delegation, DelegationView> DelegationViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Delegation, DelegationView>();

        /// <summary>
        /// Propriété de la propriété "Elevage" de l'entité DelegationView
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Delegation, DelegationView, Nullable<Boolean>> BreedingProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Delegation, DelegationView, Nullable<Boolean>>("Breeding");

        /// <summary>
        /// Propriété de la propriété "Génétique" de l'entité DelegationView
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Delegation, DelegationView, Nullable<Boolean>> GeneticProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Delegation, DelegationView, Nullable<Boolean>>("Genetic");

        /// <summary>
        /// Propriété de la propriété "Croissance" de l'entité DelegationView
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Delegation, DelegationView, Nullable<Boolean>> GrowthProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Delegation, DelegationView, Nullable<Boolean>>("Growth");

        /// <summary>
        /// Propriété de la propriété "AvicoleEco" de l'entité DelegationView
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Delegation, DelegationView, Nullable<Boolean>> EconomicProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Delegation, DelegationView, Nullable<Boolean>>("Economic");

        /// <summary>
        /// Propriété de la propriété "Sanitaire" de l'entité DelegationView
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Delegation, DelegationView, Nullable<Boolean>> SanitaryProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Delegation, DelegationView, Nullable<Boolean>>("Sanitary");

        /// <summary>
        /// Propriété de la propriété "Saisie avec vérif globale" de l'entité DelegationView
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Delegation, DelegationView, Nullable<Boolean>> InputAllProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Delegation, DelegationView, Nullable<Boolean>>("InputAll");

        /// <summary>
        /// Propriété de la propriété "Donnée groupée avec vérif globale" de l'entité DelegationView
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Delegation, DelegationView, Nullable<Boolean>> DataAllProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Delegation, DelegationView, Nullable<Boolean>>("DataAll");

        /// <summary>
        /// Propriété de la propriété "Liste d'élevage" de l'entité DelegationView
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Delegation, DelegationView, DelegationItem, DelegationItemView> PortFolioProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Delegation, DelegationView, DelegationItem, DelegationItemView>("PortFolio");

        #endregion 

        static DelegationView()
        {
            #region Evenements
            
            BreedingProperty.Changing += BreedingProperty_Changing;
            GeneticProperty.Changing += GeneticProperty_Changing;
            GrowthProperty.Changing += GrowthProperty_Changing;
            EconomicProperty.Changing += EconomicProperty_Changing;
            SanitaryProperty.Changing += SanitaryProperty_Changing;

            InputAllProperty.Changed += InputAllProperty_Changed;
            DataAllProperty.Changed += DataAllProperty_Changed;

            BreedingProperty.Changed += BreedingProperty_Changed;
            GeneticProperty.Changed += GeneticProperty_Changed;

            #endregion
        }

        #region Event Change Rights
        /// <summary>
        /// Modifi les droits en lecture / écriture
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private static void BreedingProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Delegation, DelegationView, Nullable<Boolean>> e)
        {
            if (e.CurrentValue.GetValueOrDefault()
                && !(!e.CurrentValue.GetValueOrDefault()
                || e.EntityView.Growth.GetValueOrDefault()
                || e.EntityView.Genetic.GetValueOrDefault()
                || e.EntityView.Economic.GetValueOrDefault()
                || e.EntityView.Sanitary.GetValueOrDefault())
                && DelegationRule.HasProductionUnitAccessRight(e.EntityView.UpdatingEntity.PortFolio)
                && !DelegationView.ChangeDelegationItemsStatut(e.EntityView)
                )
                e.CancelValue = true;
        }

        private static void GeneticProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Delegation, DelegationView, Nullable<Boolean>> e)
        {

            if (e.CurrentValue.GetValueOrDefault()
                && !(!e.CurrentValue.GetValueOrDefault()
                || e.EntityView.Breeding.GetValueOrDefault()
                || e.EntityView.Growth.GetValueOrDefault()
                || e.EntityView.Economic.GetValueOrDefault()
                || e.EntityView.Sanitary.GetValueOrDefault())
                && DelegationRule.HasProductionUnitAccessRight(e.EntityView.UpdatingEntity.PortFolio)
                && !DelegationView.ChangeDelegationItemsStatut(e.EntityView)
                )
                e.CancelValue = true;
        }

        private static void GrowthProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Delegation, DelegationView, Nullable<Boolean>> e)
        {

            if (e.CurrentValue.GetValueOrDefault()
                && !(!e.CurrentValue.GetValueOrDefault()
                || e.EntityView.Breeding.GetValueOrDefault()
                || e.EntityView.Genetic.GetValueOrDefault()
                || e.EntityView.Economic.GetValueOrDefault()
                || e.EntityView.Sanitary.GetValueOrDefault())
                && DelegationRule.HasProductionUnitAccessRight(e.EntityView.UpdatingEntity.PortFolio)
                && !DelegationView.ChangeDelegationItemsStatut(e.EntityView)
                )
                e.CancelValue = true;
        }

        private static void EconomicProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Delegation, DelegationView, Nullable<Boolean>> e)
        {
            if (e.CurrentValue.GetValueOrDefault()
                && !(!e.CurrentValue.GetValueOrDefault()
                || e.EntityView.Breeding.GetValueOrDefault()
                || e.EntityView.Growth.GetValueOrDefault()
                || e.EntityView.Genetic.GetValueOrDefault()
                || e.EntityView.Sanitary.GetValueOrDefault())
                && DelegationRule.HasProductionUnitAccessRight(e.EntityView.UpdatingEntity.PortFolio)
                && !DelegationView.ChangeDelegationItemsStatut(e.EntityView)
                )
                e.CancelValue = true;
        }

        private static void SanitaryProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Delegation, DelegationView, Nullable<Boolean>> e)
        {
            if (e.CurrentValue.GetValueOrDefault()
                        && !(!e.CurrentValue.GetValueOrDefault()
                        || e.EntityView.Breeding.GetValueOrDefault()
                        || e.EntityView.Growth.GetValueOrDefault()
                        || e.EntityView.Genetic.GetValueOrDefault()
                        || e.EntityView.Economic.GetValueOrDefault())
                        && DelegationRule.HasProductionUnitAccessRight(e.EntityView.UpdatingEntity.PortFolio)
                        && !DelegationView.ChangeDelegationItemsStatut(e.EntityView)
                        )
                e.CancelValue = true;
        }
        #endregion

        #region Method

        private static bool ChangeDelegationItemsStatut(DelegationView delegationView)
        {
            if (DialogBox.ShowCancelingWarning(LanlavikAppRes.Instance.GetString("//Core.Administration.Delegations.InputDelegationForm.ConfirmDeletingAccessRight")) == MessageBoxResult.Yes)
            {
                foreach (DelegationItemView delegationItem in delegationView.PortFolio)
                {
                    delegationItem. BeginEdit();
                    delegationItem.Data = false;
                    delegationItem.Input = false;
                }
                delegationView.InputAll = false;
                delegationView.DataAll = false;
                return true;
            }
            return false;
        }

        #endregion

        #region Event Change
        private static void BreedingProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Delegation, DelegationView, Nullable<Boolean>> e)
        {
            if (e.CurrentValue.HasValue && !e.CurrentValue.Value && e.EntityView.UpdatingEntity.Genetic)
                e.EntityView.Genetic = false;
        }


        private static void GeneticProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Delegation, DelegationView, Nullable<Boolean>> e)
        {
            if (e.CurrentValue.HasValue && e.CurrentValue.Value && !e.EntityView.UpdatingEntity.Breeding)
                e.EntityView.Breeding = true;
        }
        private static void InputAllProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Delegation, DelegationView, Nullable<Boolean>> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                foreach (DelegationItemView delegationItem in e.EntityView.PortFolio)
                {
                    delegationItem.BeginEdit();
                    delegationItem.Input = true;
                }
            }
        }

       
        private static void DataAllProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Delegation, DelegationView, Nullable<Boolean>> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                foreach (DelegationItemView delegationItem in e.EntityView.PortFolio)
                {
                    delegationItem.BeginEdit();
                    delegationItem.Data = true;
                }
            }
        }
        #endregion



        #region Champ et propriété dont le type utilisé par NHibernate est un type primitif
        
        /// <summary>
        /// Getter ou Setter de la propriété "Elevage"
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Boolean> Breeding
        {
			get
			{
				return this.GetValue(BreedingProperty);
			}
			set
			{
				this.SetValue(BreedingProperty, value);
			}
        }

        /// <summary>
        /// Getter ou Setter de la propriété "Génétique"
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Boolean> Genetic
        {
			get
			{
				return this.GetValue(GeneticProperty);
			}
			set
			{
				this.SetValue(GeneticProperty, value);
			}
        }

        /// <summary>
        /// Getter ou Setter de la propriété "Croissance"
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Boolean> Growth
        {
			get
			{
				return this.GetValue(GrowthProperty);
			}
			set
			{
				this.SetValue(GrowthProperty, value);
			}
        }

        /// <summary>
        /// Getter ou Setter de la propriété "AvicoleEco"
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Boolean> Economic
        {
			get
			{
				return this.GetValue(EconomicProperty);
			}
			set
			{
				this.SetValue(EconomicProperty, value);
			}
        }

        /// <summary>
        /// Getter ou Setter de la propriété "Sanitaire"
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Boolean> Sanitary
        {
			get
			{
				return this.GetValue(SanitaryProperty);
			}
			set
			{
				this.SetValue(SanitaryProperty, value);
			}
        }

        /// <summary>
        /// Getter ou Setter de la propriété "Saisie avec vérif globale"
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Boolean> InputAll
        {
			get
			{
				return this.GetValue(InputAllProperty);
			}
			set
			{
				this.SetValue(InputAllProperty, value);
			}
        }

        /// <summary>
        /// Getter ou Setter de la propriété "Donnée groupée avec vérif globale"
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Boolean> DataAll
        {
			get
			{
				return this.GetValue(DataAllProperty);
			}
			set
			{
				this.SetValue(DataAllProperty, value);
			}
        }
		#endregion

        #region Champ et propriété dont le type utilisé par NHibernate est un type représenté par des entitées
        /// <summary>
        /// Getter ou Setter de la propriété "Liste d'élevage"
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<DelegationItemView> PortFolio
        {
			get
			{
				return this.GetValue(PortFolioProperty);
			}
        }
        #endregion

		#endregion
	}
}
