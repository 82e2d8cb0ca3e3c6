/*
 * Gives a generic settings parent element its designer rules: only input setting views may be
 * placed beneath it, and the element itself may be removed in the designer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	///<summary>
	///Element for Kentoo.Designer GenericParent_SettingsElement
	///</summary>
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	public class GenericParent_SettingsElementView : ElementBaseView<ElementBase>
	{
		#region Methodes
		///<summary>
		/// Authorized child types
		///</summary>
		public override IEnumerable<Type> AllowedChildrenAncestorsTypes
		{
			// A new list is built on each read, so a caller that changes the returned list does
			// not affect later reads.
			get { return new List<Type>() { typeof(InputSettingBaseTypeView) }; }
		}

		///<summary>
		/// Removable element
		///</summary>
        public override bool IsDeleteAllowed
        {
            get { return true; }
        }

		#endregion
	}
}
