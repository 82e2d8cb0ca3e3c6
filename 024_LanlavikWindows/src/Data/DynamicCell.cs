/*
 * Binds a cell to one property of an editable object, reached through a dotted property path. The
 * constructor walks the path once and keeps the last segment's PropertyInfo and the object that
 * owns it. Reads and writes then go through that PropertyInfo on that owner.
 */
using System;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data
{
    public class DynamicCell : DynamicCellBase<IEditableObject>
    {
        private PropertyInfo _propertyInfoSource;

        /// <summary>
        /// Walks the path one segment at a time. For example, with "Address.City", the first pass
        /// finds Address and reads its value; the second pass only finds City on that value. An
        /// unknown segment leaves propertyInfo null and throws NullReferenceException on the next
        /// use, as does a null intermediate value. An empty path gives a single empty segment,
        /// which is never found.
        /// </summary>
        public DynamicCell(IEditableObject referenceObject, string propertyPath, Lanlavik.Data.DynamicDataType cellType) : base(referenceObject, cellType)
        {
            object dataSource = referenceObject;
            PropertyInfo propertyInfo = null;
            var propertyExplode = propertyPath.Split('.');
            for (int i = 0; i < propertyExplode.Length; i++)
            {
                var myProperty = propertyExplode[i];
                propertyInfo = dataSource.GetType().GetProperty(myProperty);
                if (i < propertyExplode.Length - 1)
                {
                    dataSource = propertyInfo.GetValue(dataSource, null);
                }
            }
            this._propertyInfoSource = propertyInfo;
            this.PropertyName = propertyInfo.Name;
            // Replaces the object the base constructor received with the owner of the final
            // property, which must itself implement IEditableObject or the cast throws.
            ReferenceObject = (IEditableObject)dataSource;            
        }

        protected override object GetValue()
        {
            return _propertyInfoSource.GetValue(this.ReferenceObject, null);
        }

        protected override void SetValue(object value)
        {
            _propertyInfoSource.SetValue(ReferenceObject, value, null);
        }

        protected override string GetValuePropertyName()
        {
            return _propertyInfoSource.Name;
        }

        /// <summary>
        /// A registered value descriptor decides first. Otherwise reference types and
        /// Nullable&lt;T&gt; count as nullable: string and int? give true, int gives false.
        /// </summary>
        protected override bool? GetDefaultIsNullable()
        {
            InputPropertyDescriptor foundInputPropertyDescriptor = null;
            InputPropertyDescriptor.TryGetPropertyDescriptor(ReferenceObject, _propertyInfoSource.Name, out foundInputPropertyDescriptor);
            IValuePropertyDescriptor descriptor = foundInputPropertyDescriptor as IValuePropertyDescriptor;
            if (descriptor != null)
            {
                return descriptor.IsNullable;
            }
            if (_propertyInfoSource != null)
            {
                return _propertyInfoSource.PropertyType.IsClass || (_propertyInfoSource.PropertyType.IsGenericType && _propertyInfoSource.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>));
            }
            return base.GetDefaultIsNullable();
        }
    }
}
