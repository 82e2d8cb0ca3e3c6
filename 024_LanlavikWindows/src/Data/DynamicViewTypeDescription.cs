using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// The type of dynamic entities, described by columns (those of a data container): their properties, their types
    /// and attributes, and the descriptions of their child entities (reference and list columns). One description is
    /// kept per set of columns; each entity knows its description.
    /// </summary>
    public sealed class DynamicViewTypeDescription
    {
        private static readonly Dictionary<string, DynamicViewTypeDescription> _descriptions = new Dictionary<string, DynamicViewTypeDescription>();
        private static readonly ConditionalWeakTable<DynamicEntity, DynamicViewTypeDescription> _entities = new ConditionalWeakTable<DynamicEntity, DynamicViewTypeDescription>();

        private readonly string _businessName;
        private readonly List<ColumnDescription> _columns;
        private readonly Dictionary<string, ColumnDescription> _columnsByName;
        private readonly Dictionary<string, DynamicViewTypeDescription> _childs = new Dictionary<string, DynamicViewTypeDescription>();

        private DynamicViewTypeDescription(string businessName, IList<ColumnDescription> columns)
        {
            _businessName = businessName;
            _columns = new List<ColumnDescription>(columns);
            _columnsByName = _columns.ToDictionary(column => column.ColumnName);
            foreach (ObjectColumnDescription column in _columns.OfType<ObjectColumnDescription>())
            {
                if (column.ColumnDescriptions != null)
                    _childs[column.ColumnName] = GetOrCreateTypeDescription(column.ColumnName, column.ColumnDescriptions);
            }
        }

        /// <summary>
        /// The name of the business type (the name of the columns' collection).
        /// </summary>
        public string BusinessName
        {
            get { return _businessName; }
        }

        /// <summary>
        /// The names of the properties, in the columns' order.
        /// </summary>
        public IEnumerable<string> PropertiesName
        {
            get { return _columns.Select(column => column.ColumnName); }
        }

        /// <summary>
        /// The descriptions of the child entities, by property name.
        /// </summary>
        public IDictionary<string, DynamicViewTypeDescription> ChildsTypeDescription
        {
            get { return _childs; }
        }

        /// <summary>
        /// The description of the column of <paramref name="propertyName"/>, or null.
        /// </summary>
        public ColumnDescription GetColumnDescription(string propertyName)
        {
            ColumnDescription column;
            return _columnsByName.TryGetValue(propertyName, out column) ? column : null;
        }

        /// <summary>
        /// The type of <paramref name="propertyName"/>: a child entity for a reference, a list of them for a list of objects,
        /// a list of the child's single value type for a list of values, else the column's type.
        /// </summary>
        public Type GetPropertyType(string propertyName)
        {
            ColumnDescription column = GetColumnDescription(propertyName);
            if (column == null)
                return null;
            switch (column.ColumnType)
            {
                case ColumnType.Reference:
                    return typeof(DynamicEntity);
                case ColumnType.ListObjects:
                    return typeof(List<DynamicEntity>);
                case ColumnType.ListValues:
                    ObjectColumnDescription values = column as ObjectColumnDescription;
                    Type valueType = values != null && values.ColumnDescriptions != null && values.ColumnDescriptions.Count > 0
                        ? values.ColumnDescriptions[0].GetRealType() : typeof(object);
                    return typeof(List<>).MakeGenericType(valueType);
                default:
                    return column.GetRealType();
            }
        }

        /// <summary>
        /// The attributes given to the column of <paramref name="propertyName"/> (none when it has no attributes).
        /// </summary>
        public IEnumerable<Attribute> GetPropertyAttributes(string propertyName)
        {
            PropertyWithAttributesDescription column = GetColumnDescription(propertyName) as PropertyWithAttributesDescription;
            return column != null && column.Attributes != null ? column.Attributes : Enumerable.Empty<Attribute>();
        }

        /// <summary>
        /// A new entity of this type.
        /// </summary>
        public DynamicEntity CreateEntity()
        {
            DynamicEntity entity = new DynamicEntity();
            Attach(entity);
            return entity;
        }

        /// <summary>
        /// A new child entity of the property <paramref name="propertyName"/>.
        /// </summary>
        public DynamicEntity CreateChildEntity(string propertyName)
        {
            return GetChildTypeDescription(propertyName).CreateEntity();
        }

        /// <summary>
        /// Makes <paramref name="entity"/> a child entity of the property <paramref name="propertyName"/>.
        /// </summary>
        public void InitializeChildEntity(string propertyName, DynamicEntity entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");
            GetChildTypeDescription(propertyName).Attach(entity);
        }

        private DynamicViewTypeDescription GetChildTypeDescription(string propertyName)
        {
            DynamicViewTypeDescription child;
            if (propertyName == null || !_childs.TryGetValue(propertyName, out child))
                throw new ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "The property '{0}' of '{1}' has no child entities.", propertyName, _businessName), "propertyName");
            return child;
        }

        private void Attach(DynamicEntity entity)
        {
            _entities.Remove(entity);
            _entities.Add(entity, this);
            entity.BusinessName = _businessName;
        }

        /// <summary>
        /// The description of <paramref name="entity"/>, or null if it has none.
        /// </summary>
        public static DynamicViewTypeDescription GetTypeDescription(DynamicEntity entity)
        {
            DynamicViewTypeDescription description;
            return entity != null && _entities.TryGetValue(entity, out description) ? description : null;
        }

        /// <summary>
        /// The description of the entities having <paramref name="columns"/> (made once per set of columns).
        /// </summary>
        public static DynamicViewTypeDescription GetOrCreateTypeDescription(IList<ColumnDescription> columns)
        {
            if (columns == null)
                throw new ArgumentNullException("columns");
            ColumnDescriptionCollection collection = columns as ColumnDescriptionCollection;
            return GetOrCreateTypeDescription(collection != null ? collection.Name : null, columns);
        }

        private static DynamicViewTypeDescription GetOrCreateTypeDescription(string businessName, IList<ColumnDescription> columns)
        {
            string key = GetKey(businessName, columns);
            lock (_descriptions)
            {
                DynamicViewTypeDescription description;
                if (!_descriptions.TryGetValue(key, out description))
                {
                    description = new DynamicViewTypeDescription(businessName, columns);
                    _descriptions.Add(key, description);
                }
                return description;
            }
        }

        private static string GetKey(string businessName, IEnumerable<ColumnDescription> columns)
        {
            StringBuilder key = new StringBuilder(businessName ?? string.Empty).Append('(');
            foreach (ColumnDescription column in columns)
            {
                key.Append(column.ColumnName).Append(':').Append((int)column.ColumnType);
                ObjectColumnDescription objectColumn = column as ObjectColumnDescription;
                if (objectColumn != null && objectColumn.ColumnDescriptions != null)
                    key.Append(GetKey(column.ColumnName, objectColumn.ColumnDescriptions));
                key.Append(';');
            }
            return key.Append(')').ToString();
        }

        /// <summary>
        /// The entities of the rows of <paramref name="reader"/>, of type <paramref name="description"/>.
        /// </summary>
        public static List<DynamicEntity> ConvertToListOfEntities(IDataReader reader, DynamicViewTypeDescription description)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            if (description == null)
                throw new ArgumentNullException("description");
            List<DynamicEntity> entities = new List<DynamicEntity>();
            while (reader.Read())
                entities.Add(description.ReadEntity(reader));
            return entities;
        }

        /// <summary>
        /// The entity of the first row of <paramref name="reader"/>, of type <paramref name="description"/> (null if no row).
        /// </summary>
        public static DynamicEntity ConvertToEntity(IDataReader reader, DynamicViewTypeDescription description)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            if (description == null)
                throw new ArgumentNullException("description");
            return reader.Read() ? description.ReadEntity(reader) : null;
        }

        private DynamicEntity ReadEntity(IDataRecord record)
        {
            DynamicEntity entity = CreateEntity();
            foreach (ColumnDescription column in _columns)
            {
                object value = record[column.ColumnName];
                if (value == DBNull.Value)
                    value = null;
                IDataReader childReader = value as IDataReader;
                if (childReader != null)
                {
                    DynamicViewTypeDescription child = _childs[column.ColumnName];
                    if (column.ColumnType == ColumnType.Reference)
                        value = ConvertToEntity(childReader, child);
                    else
                        value = ConvertToListOfEntities(childReader, child);
                }
                entity.Values[column.ColumnName] = value;
            }
            return entity;
        }

        /// <summary>
        /// A stream holding <paramref name="entities"/> (all of one description) as the rows of a data container.
        /// </summary>
        public static Stream CreateStream(IEnumerable<DynamicEntity> entities)
        {
            if (entities == null)
                throw new ArgumentNullException("entities");
            List<DynamicEntity> list = entities.ToList();
            MemoryStream stream = new MemoryStream();
            if (list.Count > 0)
            {
                DynamicViewTypeDescription description = GetTypeDescription(list[0]);
                if (description == null)
                    throw new ArgumentException("The entities have no type description.", "entities");
                description.Write(stream, list);
            }
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// A stream holding <paramref name="entity"/> as the row of a data container.
        /// </summary>
        public static Stream CreateStream(DynamicEntity entity)
        {
            return CreateStream(new[] { entity });
        }

        private void Write(Stream stream, IEnumerable<DynamicEntity> entities)
        {
            ColumnDescriptionCollection columns = new ColumnDescriptionCollection(_businessName);
            foreach (ColumnDescription column in _columns)
                columns.Add(column);
            DataContainer container = new DataContainer(stream, columns);
            foreach (DynamicEntity entity in entities)
            {
                container.Append();
                foreach (ColumnDescription column in _columns)
                {
                    object value = entity.GetValue(column.ColumnName);
                    if (value is DynamicEntity || value is IEnumerable<DynamicEntity>)
                        continue;
                    container[column.ColumnName] = value;
                }
                container.Post();
            }
        }
    }
}
