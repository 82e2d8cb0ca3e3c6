/*
 * Edits a comma-separated string attribute as a list of names picked through a multi-selection
 * lookup. UpdateValuesFromValue splits Value into Values, optionally filtered by AutorizedValues,
 * and UpdateValueFromValues joins Values back into Value, each after BeginEdit. A handler attached
 * in the static constructor passes the view's authorized values to the lookup when it initializes,
 * and LookupControlDescriptor supplies that lookup's single filterable column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Descriptor;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Services pour la valeurs des attributs
    /// </summary>
    public class ButtonsAttributeView : StringAttributeView<ButtonsAttribute>
    {
        /// <summary>
        /// Accès à la classe en static
        /// </summary>
        public static readonly EntityInstanceProperty<ButtonsAttributeView> ButtonsAttributeViewInstance = new EntityInstanceProperty<ButtonsAttributeView>();

        /// <summary>
        /// Descripteur du lookup pour sélectionner les names de boutons
        /// </summary>
        private ControlDescriptor _lookupControlDescriptor;

        /// <summary>
        /// Runs once per type, so the handler is attached to the lookup events keyed by
        /// ValuesProperty a single time for every instance.
        /// </summary>
        static ButtonsAttributeView()
        {
            UILookupModuleBase<StringAttributeGenericLookupModule, ValueEntity<string>, EntityViewBase<ValueEntity<string>>, string, UIValueParam, EntityViewBase<UIValueParam>>
                .LookupEvents[SingleValueAttributeView<ButtonsAttribute, string>.ValuesProperty].Initialize += LookupEventsManager_Initialize;
        }

        /// <summary>
        /// Treats the sender as the view, so the lookup parameters receive that view's
        /// AutorizedValues.
        /// </summary>
        static void LookupEventsManager_Initialize(object sender, InitializeLookupModuleEventArgs<UIValueParam> e)
        {
            ButtonsAttributeView att = sender as ButtonsAttributeView;
            e.Params.AutorizedValues = att.AutorizedValues;
        }

        /// <summary>
        /// Met à jour les valeurs à partir de la valeur
        /// </summary>
        protected override void UpdateValuesFromValue()
        {
            BeginEdit();
            // Values is only created when missing, and existing entries are cleared before
            // adding.
            if (Values == null)
                Values = new List<string>();
            else
                Values.Clear();
            if (Value != null)
            {
                // Splits on commas only, so "Ok, Cancel" gives "Ok" and " Cancel", and the second
                // piece is stored trimmed as "Cancel".
                string[] vals = Value.Split(new char[] { ',' });
                foreach (string val in vals)
                {
                    // With IsRestrictedValue set, a piece is kept only when AutorizedValues exists
                    // and contains it as split, before trimming; otherwise every piece is kept.
                    if (!IsRestrictedValue || (AutorizedValues != null && AutorizedValues.Contains(val)))
                    {
                        Values.Add(val.Trim());
                    }
                }

            }
            else
                Values.Clear();
        }

        /// <summary>
        /// Met à jour la valeur à partir des valeurs
        /// </summary>
        protected override void UpdateValueFromValues()
        {
            BeginEdit();
            // With no values, the attribute is marked as default rather than given an empty Value.
            if (Values != null && Values.Any())
            {
                string val = string.Empty;
                // Joins with commas and no spaces, so "Ok" and "Cancel" give "Ok,Cancel".
                foreach (string value in Values)
                {
                    if (val.IsEmpty()) val = value;
                    else val = val + "," + value;
                }
                Value = val;
            }
            else
                IsDefaultValue = true;
        }

        /// <summary>
        /// Attribut spécialisée multi lookup sur names de boutons
        /// </summary>
        public override LookupSelectionMode LookupSelectionMode
        {
            get { return LookupSelectionMode.Extended; }
        }

        public override Lanlavik.Windows.Lookups.Descriptor.ControlDescriptor LookupControlDescriptor
        {
            get
            {
                // Built on first access and then cached; the object cast makes this a plain
                // reference null check that bypasses any overloaded == operator.
                if ((object)_lookupControlDescriptor == null)
                {
                    FormDescriptor formDescriptor = new FormDescriptor();
                    // Single column titled "Values", bound to each row's Value property and
                    // flagged as a filter through QueryManager.
                    DisplayDataTextColumn colValue = new DisplayDataTextColumn()
                    {
                        Header = "Values",
                        Binding = new System.Windows.Data.Binding("Value"),
                    };
                    QueryManager.SetIsFilter(colValue, true);
                    formDescriptor.Columns.Add(colValue);
                    _lookupControlDescriptor = formDescriptor;
                }
                return _lookupControlDescriptor;
            }
        }
    }
}
