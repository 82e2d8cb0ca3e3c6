/*
 * Exposes a RepositoryHealthReason entity as a view whose values sit behind static descriptors.
 * Values are read and written through the base class methods GetValue and SetValue. Unlike
 * HealthReasonView, this class attaches no defaults, validation or lookup handlers, so each
 * property is a plain pass-through to its descriptor. HealthReasonView names this type as the view
 * type of the repository health reason lookup module whose Initialize event it hooks.
 */
namespace Lanlavik.Porc.Core.Health.Lists.InputHealthReason
{
	using Lanlavik.Windows.Data;

	public class RepositoryHealthReasonView : EntityViewBase<RepositoryHealthReason>
	{
		/// <summary>
		/// Descriptor for the view instance itself; no handlers are attached to its events in this
		/// class.
		/// </summary>
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<RepositoryHealthReason, RepositoryHealthReasonView> RepositoryHealthReasonViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<RepositoryHealthReason, RepositoryHealthReasonView>();
		
		/// <summary>
		/// Each descriptor carries its member name as a string that matches the property of the
		/// same name below, so the two must change together.
		/// </summary>
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReason, RepositoryHealthReasonView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> KeyProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReason, RepositoryHealthReasonView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>("Key");
		
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReason, RepositoryHealthReasonView, string> CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReason, RepositoryHealthReasonView, string>("Code");
		
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReason, RepositoryHealthReasonView, string> NameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReason, RepositoryHealthReasonView, string>("Name");
		
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReason, RepositoryHealthReasonView, string> CommentProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReason, RepositoryHealthReasonView, string>("Comment");
		
		/// <summary>
		/// Family id is a nullable RepositoryConceptEntityKey here, unlike the string on
		/// HealthReasonView. In HealthReasonView's locked-link flag, a loaded repository reason
		/// without a family id yields true. A reason with a family id is instead looked up among
		/// the family link keys.
		/// </summary>
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReason, RepositoryHealthReasonView, System.Nullable<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>> HealthReasonFamilyIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReason, RepositoryHealthReasonView, System.Nullable<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>("HealthReasonFamilyId");
		
		/// <summary>
		/// Holds a whole List of keys as a single value, so the setter replaces the list rather
		/// than adding to it.
		/// </summary>
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReason, RepositoryHealthReasonView, System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>> InnerLinksProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReason, RepositoryHealthReasonView, System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>("InnerLinks");
        
        /// <summary>
        /// The class declares no instance fields, so its values come only through the descriptors.
        /// </summary>
        public RepositoryHealthReasonView()
        {
        }
        
		/// <summary>
		/// The locked-link flag in HealthReasonView loads a repository reason by a link key of this
		/// type.
		/// </summary>
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey Key
        {
            get
            {
                return this.GetValue(KeyProperty);
            }
            set
            {
                this.SetValue(KeyProperty, value);
            }
        }
        
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Code
        {
            get
            {
                return this.GetValue(CodeProperty);
            }
            set
            {
                this.SetValue(CodeProperty, value);
            }
        }
        
		/// <summary>
		/// Name, like Code and Comment, gets no check in this view, so empty or null values pass
		/// through unchanged.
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
        
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Comment
        {
            get
            {
                return this.GetValue(CommentProperty);
            }
            set
            {
                this.SetValue(CommentProperty, value);
            }
        }
        
		/// <summary>
		/// A null here means the reason belongs to no family.
		/// </summary>
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> HealthReasonFamilyId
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
        
		/// <summary>
		/// Assigning null stores null, because this view supplies no empty-list default.
		/// </summary>
		[System.CodeDom.Compiler.
		GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> InnerLinks
        {
            get
            {
                return this.GetValue(InnerLinksProperty);
            }
            set
            {
                this.SetValue(InnerLinksProperty, value);
            }
        }
        
    }
}
