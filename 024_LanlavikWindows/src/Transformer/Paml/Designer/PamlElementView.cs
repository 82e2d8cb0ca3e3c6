/*
 * Defines the designer view for the root PAML element. The generic view extends the child types
 * inherited from ElementBaseView with input settings, values and forms. The concrete view declares
 * two static descriptors: an entity-instance property for the view itself, and a heterogeneous
 * list property named Elements over ElementBase children, which the Elements getter reads through
 * GetValue.
 */
namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Transformer.Paml.Designer.Model;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.Internal;
    using System.Diagnostics.CodeAnalysis;

    #region PamlElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="PamlElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class PamlElementView<TElement> : ElementBaseView<TElement>
        where TElement : PamlElement
    {
        /// <summary>
        /// Each read calls base.IncludedChildrenTypes and appends three types in this order: input
        /// settings, values and form. The root therefore accepts these on top of whatever the base
        /// allows.
        /// </summary>
        public override IList<Type> IncludedChildrenTypes
        {
            get
            {
                var childrenTypes = base.IncludedChildrenTypes;

                childrenTypes.Add(typeof(InputSettingsElement));
                childrenTypes.Add(typeof(ValuesElement));
                childrenTypes.Add(typeof(FormElement));

                return childrenTypes;
            }
        }

    }

    /// <summary>
    /// Concrete view for PamlElement. Its static readonly descriptors are created once, when the
    /// type is initialized, and every instance shares them.
    /// </summary>
    public class PamlElementView : PamlElementView<PamlElement>
    {
        #region Constructors

        #endregion

        #region Entity properties

        /// <summary>
        /// Describes the views related to the <c>PamlElementView</c> 's.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "It happens where this type is instanciated with the generic argments being the same, message is then invalid.")]
        public static readonly ViewBase<PamlElement>.EntityInstanceProperty<PamlElementView> Instance = new ViewBase<PamlElement>.EntityInstanceProperty<PamlElementView>();

        #endregion // Entity properties

        #region List properties

        /// <summary>
        /// Describes the views containing the <c>PamlElementView</c>'s <c>Elements</c> property.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "It happens where this type is instanciated with the generic argments being the same, message is then invalid.")]
        public static readonly EntityHeterogeneousListProperty<PamlElement, PamlElementView, ElementBase, IViewBase<ElementBase>> ElementsProperty = new EntityHeterogeneousListProperty<PamlElement, PamlElementView, ElementBase, IViewBase<ElementBase>>(
            "Elements");

        /// <summary>
        /// Get the view list related to the <c>PamlElementView</c>'s <c>Elements</c> property.
        /// </summary>
        public IListView Elements { get { return GetValue<IListView>(ElementsProperty); } }

        #endregion // List properties
    }

    #endregion
}
