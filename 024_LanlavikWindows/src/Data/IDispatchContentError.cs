/*
 * Extends IDataErrorInfo to add or remove WPF validation errors per view and cancel a target
 * update by property name.
 */
using System.ComponentModel;
using System.Windows.Controls;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
	internal interface IDispatchContentError : IDataErrorInfo
	{
		void AddError(object sender, ValidationErrorEventArgs e, IViewBaseInternal view);
		void RemoveError(object sender, ValidationErrorEventArgs e, IViewBaseInternal view);

		void CancelUpdateTarget(string propertyName);

	}
}
