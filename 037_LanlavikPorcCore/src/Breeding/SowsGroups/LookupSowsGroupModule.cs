using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data.PropertyDescription;

using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
	/// <summary>
	/// Module de liste pour choisir un lot à partir de son code ou de son nom
	/// </summary>
	public class LookupSowsGroupModule : UICustomLookupModule<LookupSowsGroupModule, SowsGroup, Guid, Breeding.SowsGroups.SowsGroupParams>
	{
		#region Overriden methods

		/// <summary>
		/// Méthode appelé pour récupérer l'objet Entity correspondant à valeur trouvée dans la colone Clé <see cref="UILookupModuleBase{TModule,TEntity,TKey,TParams}.EntityToKey"/>
		/// </summary>
		/// <param name="key">Valeur de la colonne clé</param>
		/// <returns>Objet recherché null si non trouvé</returns>
		protected override SowsGroup KeyToEntity(Guid key)
		{
			// The production unit of the current navigation context is the default; it is only read
			// when the lookup parameters provide none, and then it must have a value or .Value throws.
			Guid productionUnitId = !GuidHelper.IsNullOrEmpty(this.Params.Entity.ProductionUnitId)
				? this.Params.Entity.ProductionUnitId.Value
				: this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;

			// Failures in the result are reported through CheckBusinessResult before the value is
			// returned.
			BusinessResult<SowsGroup> br = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroup(productionUnitId, key);
			this.CheckBusinessResult(br);

			return br.Value;
		}

		/// <summary>
		/// Méthode appelé pour récupérer l'ensemble des valeurs <see cref="IEnumerableEntity"/> utilisé par la liste
		/// </summary>
		/// <returns>Enumerable contenant toutes les valeurs pour la liste</returns>
		protected override IEnumerable<SowsGroup> LoadEntities()
		{
			// Same production unit choice as in KeyToEntity, so the list and the key lookup read
			// the same unit.
			Guid productionUnitId = !GuidHelper.IsNullOrEmpty(this.Params.Entity.ProductionUnitId)
				? this.Params.Entity.ProductionUnitId.Value
				: this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
           
			// All group types are loaded here; the type filter is applied below, on the client.
			BusinessResult<IList<SowsGroup>> br = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroups(productionUnitId, null);
			this.CheckBusinessResult(br);

			// Ajout des filtres sur la liste
			return br.Value.Where(sowsGroup => !this.Params.Entity.SowsGroupsIds.Contains(sowsGroup.Id) &&
				(!this.Params.Entity.SowsGroupType.HasValue || sowsGroup.SowsGroupType == this.Params.Entity.SowsGroupType.Value) &&
				(!this.Params.Entity.IsActive || sowsGroup.IsActive)).OrderBy(item => item.Code);
		}

		/// <summary>
		/// Retourne la valeur de la colonne clé de l'objet <paramref name="entity"/>
		/// </summary>
		/// <param name="entity">Lot</param>
		/// <returns>Valeur de la colonne clé</returns>
		protected override Guid EntityToKey(SowsGroup entity)
		{
			if (entity == null) throw new ArgumentNullException("entity");

			return entity.Id;
		}

		/// <summary>
		/// Retourne le texte a afficher dans le champ de lookup (correspondant au code du lot)
		/// </summary>
		/// <param name="view">Lot</param>
		/// <returns>Texte a afficher</returns>
		protected override string ViewToText(EntityViewBase<SowsGroup> view)
		{
			if (view == null) throw new ArgumentNullException("view");

			return view.Entity.Code;
		}

		/// <summary>
		/// Méthode appelé lorsque l'utilisateur ne choisi pas de valeurs à la fin de la saisie du code dans le textbox
		/// <see cref="UICustomLookupModule{TModule,TEntity,TKey,TParams}.UnknownValueToNewEntity"/>
		/// </summary>
		/// <param name="text">Texte (peux être code ou nom du lot)</param>
		/// <returns>Lot correspondant au code ou au nom saisi, null si non trouvé</returns>
		protected override SowsGroup UnknownValueToNewEntity(string text)
		{
			// Stays null when the load fails or when neither a name nor a code matches the text.
			SowsGroup result = null;
			Guid productionUnitId = !GuidHelper.IsNullOrEmpty(this.Params.Entity.ProductionUnitId)
				? this.Params.Entity.ProductionUnitId.Value
				: this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;

			BusinessResult<IList<SowsGroup>> br = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroups(productionUnitId, null);
			this.CheckBusinessResult(br);

			if (br.IsSuccess)
			{
				// The name is tested before the code, and the first group matching either one
				// wins, so a code equal to another group's name can pick that other group.
				result = br.Value.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, text) ||
														 POStringHelper.AreEqual(item.Code, text));
			}

			return result;
		}
		#endregion

		/// <summary>
		/// Commande de type <see cref="IViewCommand"/> qui est affichée sous forme de bouton
		/// Cette dernière est de type <see cref="ViewCommand"/> 
		/// </summary>
		public static readonly ViewCommandProperty<LookupSowsGroupModule> AddStaticSowsGroupCommandProperty = new ViewCommandProperty<LookupSowsGroupModule>(
		"AddStaticSowsGroupCommand", AddStaticSowsGroupCommandProperty_Execute);

		/// <summary>
		/// Méthode d'exécution du clique sur le bouton <see cref="LookupSowsGroupModule.AddStaticSowsGroupCommandProperty"/>
		/// </summary>
		/// <param name="sender">piable de vue</param>
		/// <param name="e">Paramètres d'exécution</param>
		private static void AddStaticSowsGroupCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<LookupSowsGroupModule> e)
		{
			// Requires a production unit in the lookup parameters, since .Value throws when it has
			// none.
			using (InputAddStaticSowsGroupForm frm = new InputAddStaticSowsGroupForm(e.EntityView, e.EntityView.Params.Entity.ProductionUnitId.Value))
			{
				// The form is disposed once the dialog closes.
				frm.ShowDialog(false);
			}
		}

		public Lanlavik.Windows.Input.ViewCommand AddStaticSowsGroupCommand
		{
			get { return base.GetValue(AddStaticSowsGroupCommandProperty); }
		}
	}
}
