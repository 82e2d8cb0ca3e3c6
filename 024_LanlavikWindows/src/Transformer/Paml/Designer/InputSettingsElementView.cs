using System;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	///<summary>Element for Kentoo.Designer InputSettingsElement</summary>
	public class InputSettingsElementView<TElement> : ElementBaseView<TElement> where TElement : InputSettingsElement
	{
		#region ..:: Methods ::..
		
        /// <summary>
        /// Gets a list of the allowed children ancestors types.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Type> AllowedChildrenAncestorsTypes
        {
            // Child views count as accepted when they derive from any listed type, so every input
            // setting kind fits here.
            get
            {
                return new System.Collections.Generic.List<Type>()
                                {
                                    typeof(InputSettingBaseTypeView)
                                };
            }
        }
        
		/// <summary>
        /// Add a child to the current element.
        /// </summary>
        /// <param name="childElement">The child element to add.</param>
        /// <returns>
        /// The added child.
        /// </returns>
        public override IElementBaseView AddChild(ElementBase childElement)
        {
            if (childElement == null)
                return null;
			
			// recherche du nombre d'éléments portant un même nom
			int cpt = 0;
			// Only siblings already showing the same name count, so the first child added under a
			// given name gets the suffix 1.
			foreach (IElementBaseView child in this.VisualChildren)
			{
				if (child.Name == childElement.Name)
				{
					cpt++;
				}
			}
			
            // The count is taken before the base call adds the new child, so it is not part of the
            // tally.
            IElementBaseView result = base.AddChild(childElement);			
            if (result == null)
                return null;
			
			// With two existing children named "Text", the new one becomes "Text3".
			string newName = result.Name + (cpt + 1).ToString();
			
			// mise à jour de l'ID avec le nouveau nom
			StringAttributeView id = (StringAttributeView)result.GetAttributeByName("Id");
			// The Id value is set inside an edit begun here, and this method never ends that edit.
			id.BeginEdit();
			id.Value = newName;
			
            // Refreshed after the rename so the visual children show the new Id.
            this.RefreshVisualChildren();
			
            result.SetCurrent();
            return result;
        }
		
		#endregion

		#region ..:: Constructor ::..
	
		/// <summary>
		/// Create an instance of the InputSettingsElementView.
		/// </summary>
		public InputSettingsElementView()
		{
		}

		#endregion
	}

	/// <summary>
	/// Represent the view of the InputSettings element.
	/// </summary>
	public class InputSettingsElementView : InputSettingsElementView<InputSettingsElement>
	{
	}
}
