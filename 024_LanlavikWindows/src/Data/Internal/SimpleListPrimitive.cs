namespace Lanlavik.Windows.Data.Internal
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// A list of PrimitiveView.
    /// </summary>
    /// <typeparam name="TPrimitive">Type of the wrapped primitive.</typeparam>
    internal class SimpleListPrimitive<TPrimitive> : ListPrimitiveView<TPrimitive>, ITypedList
    {
        #region ITypedList

        /// <summary>
        /// Return the list of properties used to instanciate new PrimitiveView.
        /// </summary>
        /// <param name="listAccessors">Not used.</param>
        /// <returns>A collection of PropertyDescriptor.</returns>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // Always describes PrimitiveView<object> whatever TPrimitive is, so every list gives
            // the same column set.
            return TypeDescriptor.GetProperties(typeof(PrimitiveView<object>));
        }

        /// <summary>
        /// Retourne le nom de la liste. Non utilisé actuellement.
        /// </summary>
        /// <param name="listAccessors">Not used.</param>
        /// <returns>Le nom de la liste de primitive.</returns>
        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            // Any caller that asks for the list name gets NotSupportedException.
            throw new NotSupportedException();
        }

        #endregion
    }
}
