using System;
using System.Collections.Generic;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	///<summary>Element for Kentoo.Designer FormElement</summary>
	public class FormElementView<TElement> : ElementBaseView<TElement> where TElement : FormElement
	{
		#region ..:: Properties ::..
		
        /// <summary>
        /// Gets a list of the allowed children ancestors types.
        /// </summary>
        public override IEnumerable<Type> AllowedChildrenAncestorsTypes
        {
            // A form takes plain controls, table panels and tab controls at the top level.
            get
            {
                return new List<Type>()
                    {
                        typeof (ControlTypeView), typeof (TablePanelElement), typeof(TabControlElementView)
                    };
            }
        }

        /// <summary>
        /// Gets a list of the unallowed children ancestors types.
        /// </summary>
        public override IEnumerable<Type> UnallowedChildrenAncestorsTypes
        {
            // Tab items are refused directly under a form, so they can only sit inside a tab
            // control's item list.
            get { return new List<Type>() {typeof (TabItemElementView)}; }
        }

        /// <summary>
        /// Gets a value indicating whether the UI must let the drag &amp; drop feature manage the drop of the current element.
        /// </summary>
        public override bool AllowDrop
        {
            // Returning false takes the drop of this element away from the drag and drop feature.
            get { return false; }
        }
		
		#endregion

        #region Methodes

        /// <summary>
        /// Get the attributes that must not be shown in the designer editor.
        /// </summary>
        /// <returns>
        /// The list of hidden in editor attributes.
        /// </returns>
        protected override IEnumerable<string> GetHiddenInEditorAttributes()
        {
            // These attributes are left out of the designer editor for a form, though they stay on
            // the element.
            return new List<string>()
                {
                    "Title", "ResizeMode"
                };
        }

        #endregion
	}

	/// <summary>
	/// Represent the view of the Form element.
	/// </summary>
	public class FormElementView : FormElementView<FormElement>
	{
	}
}
