/*
 * View wrapper over a UILogBreederHealthTreatment that exposes its two child collections, Details
 * and Groups, as list views of their own view types. Each collection has a static descriptor,
 * named "Details" or "Groups", that links the entity type and its view to the item entity and item
 * view. Each getter passes its descriptor to the base GetValue to get the list. A separate static
 * descriptor stands for the view instance itself. The class holds no state of its own, so all data
 * comes through the base view.
 */
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Progiciel.Windows;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Logs;


namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment
{
	/// <summary>
	/// Classe de vue de l'entité 'UILogBreederHealthTreatment'.
	/// </summary> 
    public class UILogBreederHealthTreatmentView : Lanlavik.Windows.Data.EntityViewBase<UILogBreederHealthTreatment>        
    {
    
    #region membres

		
        /// <summary>
        /// Descriptor for the entity instance behind this view, as opposed to one of its lists.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<UILogBreederHealthTreatment, UILogBreederHealthTreatmentView> UILogBreederHealthTreatmentViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<UILogBreederHealthTreatment, UILogBreederHealthTreatmentView>();
        /// <summary>
        /// Links the "Details" list to LogBreederHealthTreatment items, shown as
        /// LogBreederHealthTreatmentView.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<UILogBreederHealthTreatment, UILogBreederHealthTreatmentView, LogBreederHealthTreatment, LogBreederHealthTreatmentView> DetailsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<UILogBreederHealthTreatment, UILogBreederHealthTreatmentView, LogBreederHealthTreatment, LogBreederHealthTreatmentView>("Details");
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<LogBreederHealthTreatmentView> Details
		{
			get
			{
				// The value is resolved through DetailsProperty, so renaming or retyping the
				// descriptor changes what this getter returns.
				return base.GetValue<Lanlavik.Windows.Data.ListView<LogBreederHealthTreatmentView>>(DetailsProperty);
			}
		}
		
        /// <summary>
        /// Links the "Groups" list to LogBreederHealthTreatmentGroup items, shown as
        /// LogBreederHealthTreatmentGroupView.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<UILogBreederHealthTreatment, UILogBreederHealthTreatmentView, LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView> GroupsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<UILogBreederHealthTreatment, UILogBreederHealthTreatmentView, LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView>("Groups");
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<LogBreederHealthTreatmentGroupView> Groups
		{
			get
			{
				// Resolved through GroupsProperty in the same way Details uses its descriptor.
				return base.GetValue<Lanlavik.Windows.Data.ListView<LogBreederHealthTreatmentGroupView>>(GroupsProperty);
			}
		}
		
    #endregion
    }
}
