/*
 * Wraps a HealthReason entity as a bindable view whose values sit behind static property
 * descriptors and are read and written through GetValue and SetValue. The static constructor wires
 * all behaviour once for the type. A new entity gets a fresh Guid, Visible set to true, and empty
 * repository links built from the HealthReason repositories. Validation requires a non-empty Name,
 * and the repository lookup receives the repository id of the link row it was opened from. Two
 * computed flags, declared dependent on Name and the links, report whether the repository column
 * is usable and whether a locked link resolves to a known family.
 */
namespace Lanlavik.Porc.Core.Health.Lists.InputHealthReason
{
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Porc.Core.Common.Repositories;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Lookups;
	using Lanlavik.Windows.Lookups.Internal;
	using System.Linq;

	public class HealthReasonView : EntityViewBase<HealthReason>
	{
		/// <summary>
		/// Descriptor for the view instance itself; its SetDefaultValues and Validating events
		/// receive the handlers attached in the static constructor.
		/// </summary>
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<HealthReason, HealthReasonView> HealthReasonViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<HealthReason, HealthReasonView>();
		
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<HealthReason, HealthReasonView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<HealthReason, HealthReasonView, System.Guid>("Id");
		
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<HealthReason, HealthReasonView, string> NameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<HealthReason, HealthReasonView, string>("Name");
		
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<HealthReason, HealthReasonView, System.Nullable<bool>> VisibleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<HealthReason, HealthReasonView, System.Nullable<bool>>("Visible");
		
		/// <summary>
		/// Family id is held as a string here, while RepositoryHealthReasonView stores it as a
		/// nullable RepositoryConceptEntityKey.
		/// </summary>
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<HealthReason, HealthReasonView, string> HealthReasonFamilyIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<HealthReason, HealthReasonView, string>("HealthReasonFamilyId");
		
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<HealthReason, HealthReasonView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinks, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView> RepositoryConceptLinksProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<HealthReason, HealthReasonView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinks, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView>("RepositoryConceptLinks");
		
		/// <summary>
		/// A static constructor runs once per type, so each handler is attached a single time
		/// however many views are created.
		/// </summary>
		static HealthReasonView()
		{
			HealthReasonViewInstance.SetDefaultValues += HealthReasonViewInstance_SetDefaultValues;
			HealthReasonViewInstance.Validating += HealthReasonViewInstance_Validating;

			// Hooks Initialize of the lookup keyed on RepositoryConceptLinkView.KeyProperty in the
			// repository health reason lookup module, so lookups opened on that key pass through
			// the handler below.
			UILookupModuleBase<LookupRepositoryHealthReasonModule, RepositoryHealthReason, RepositoryHealthReasonView, RepositoryConceptEntityKey, RepositoryHealthReasonParams, RepositoryHealthReasonParamsView>.LookupEvents[RepositoryConceptLinkView.KeyProperty].Initialize += LookupRepositoryHealthReason_Initialize;
			
			NameProperty
				.SetInputProperty(POPropertyType.Name);
		}

		/// <summary>
		/// Copies the RepositoryId of the link row that raised the lookup into the lookup
		/// parameters. For any other sender the as-cast yields null and the parameters stay
		/// unchanged.
		/// </summary>
		static void LookupRepositoryHealthReason_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryHealthReasonParams> e)
		{
			var repositoryConceptLink = sender as RepositoryConceptLinkView;
			if(repositoryConceptLink != null)
			{
				e.Params.RepositoryId = repositoryConceptLink.RepositoryId;
			}
		}

		/// <summary>
		/// True only when Name is neither null nor empty, so "" gives false and "Cough" gives true.
		/// </summary>
		[DependOn(nameof(Name))]
		public bool IsRepositoryColumnEnabled => !string.IsNullOrEmpty(this.Name);

		/// <summary>
		/// Starts from HasLockedLink, so with no locked link the result is false. It stays true
		/// unless the first locked link has a key, its repository reason loads successfully and
		/// non-null, and that reason has a family id. Only then is it recomputed as whether some
		/// family has a link whose Key equals that id. For example, locked key K whose reason has
		/// family F, with no family linking to F, gives false.
		/// </summary>
		[DependOn("RepositoryConceptLinks.HasLockedLink")]
		[DependOn(nameof(Name))]
		public bool HasLockedLinkAndNotEmpty
		{
			get
			{
				var result = RepositoryConceptLinks.HasLockedLink;
				if (RepositoryConceptLinks.HasLockedLink)
				{
					// Only the first locked link is considered, and IsLocked must have a value on
					// each link inspected before it.
					var lockedItem = RepositoryConceptLinks.Links.FirstOrDefault(item => item.IsLocked.Value);
					if (lockedItem != null)
					{
						if (lockedItem.Key.HasValue)
						{
							// The load runs on every read of this property.
							var brRepositoryHealthReason = this.Module.InstanceFor<RepositoryHealthReasonDataProvider>(RepositoryHealthReasonDataProvider.Description).LoadEntity(lockedItem.Key.Value);
							if (brRepositoryHealthReason.IsSuccess && brRepositoryHealthReason.Value != null)
							{
								if (!brRepositoryHealthReason.Value.HealthReasonFamilyId.HasValue)
								{
									result = true;
								}
								else
								{
									result = this.Module.InstanceFor<HealthReasonFamilyDataProvider>(HealthReasonFamilyDataProvider.Description).GetHealthReasonFamilies().Value.FirstOrDefault(
										item => item.RepositoryProjectConceptLinks.Links.FirstOrDefault(link => link.Key.Equals(brRepositoryHealthReason.Value.HealthReasonFamilyId)) != null) != null;
								}
							}
						}
					}
				}
				return result;
			}
		}

		/// <summary>
		/// An empty or null Name records a business error of kind HealthReasonNameUnknown, bound to
		/// Name through the expression and carrying the MandatoryName string key.
		/// </summary>
		static void HealthReasonViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<HealthReason, HealthReasonView> e)
		{
			if (string.IsNullOrEmpty(e.EntityView.UpdatingEntity.Name))
			{
				e.EntityView.CheckBusinessError(
				() => e.EntityView.UpdatingEntity.Name,
				BusinessErrorKindsCore.Health.HealthReasonNameUnknown,
				"Core.Health.Lists.InputHealthReasonForm.MandatoryName");
			}
		}

		static void HealthReasonViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<HealthReason, HealthReasonView> e)
		{
			e.NewEntity.Id = System.Guid.NewGuid();
			e.NewEntity.Visible = true;
			var brRepositories = e.EntityView.Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.HealthReason);
			// Links are assigned only when loading the repositories succeeded. On failure the new
			// entity keeps whatever RepositoryConceptLinks it already had.
			if(brRepositories.IsSuccess)
			{
				e.NewEntity.RepositoryConceptLinks = RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks(brRepositories.Value);
			}
			// Runs on both paths after the assignment, so a failed result still reaches
			// ThrowBusinessResult.
			e.EntityView.ThrowBusinessResult(brRepositories);
		}

		/// <summary>
		/// Read-only here; the default-value handler sets the links on the entity instead.
		/// </summary>
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView RepositoryConceptLinks
		{
			get
				{
					return this.GetValue(RepositoryConceptLinksProperty);
				}
		}
        
		/// <summary>
		/// New entities get true from the default-value handler.
		/// </summary>
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> Visible
        {
            get
            {
                return this.GetValue(VisibleProperty);
            }
            set
            {
                this.SetValue(VisibleProperty, value);
            }
        }
        
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string HealthReasonFamilyId
        {
            get
            {
                return this.GetValue(HealthReasonFamilyIdProperty);
            }
            set
            {
                this.SetValue(HealthReasonFamilyIdProperty, value);
            }
        }
        
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }
        
		/// <summary>
		/// Checked by the Validating handler and listed in DependOn by both computed flags.
		/// </summary>
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get
            {
                return this.GetValue(NameProperty);
            }
            set
            {
                this.SetValue(NameProperty, value);
            }
        }
        
    }
}
