using System;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Input
{
	public partial class ToolBarRootAction
	{
		/// <summary>
		/// The root stands for the whole ribbon, which it builds itself at construction.
		/// </summary>
		internal override Type GetRibbonElementType()
		{
			return typeof(ExtendedRibbon);
		}
	}
}
