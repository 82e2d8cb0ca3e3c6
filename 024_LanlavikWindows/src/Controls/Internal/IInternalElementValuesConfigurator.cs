using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Windows.Controls.Internal
{
	#region IInternalElementValuesConfigurator
	/// <summary>
	/// Interface defining the required members to contribute to a behavior in a control
	/// </summary>
	internal interface IInternalElementValuesConfigurator
	{
		/// <summary>
		/// Properties to evaluate
		/// </summary>
		DependencyProperty[] EvaluatedProperties { get; }

		/// <summary>
		/// Property called every time a binding expression must be evaluated
		/// </summary>
		DependencyProperty BindinExpressionProperty { get; }

		/// <summary>
		/// Indicates whether the default properties have been informed
		/// </summary>
		bool IsDefaultPropertiesInformed { get; set; }
	}
	#endregion IInternalElementValuesConfigurator

}
