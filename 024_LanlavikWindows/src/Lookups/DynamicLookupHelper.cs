/*
 * Resolves registered dynamic lookup data providers and implements a lookup module that forwards
 * its work to one. GetDataProviderDescription picks the context or application description,
 * optionally indexed by a provider type's full name. DynamicLookupModule reads its
 * DynamicLookupKind, resolves the provider from the kind's description and passes the kind's list
 * id and the current params entity to the provider's methods. It also derives data grid columns
 * from the loaded entities.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace Lanlavik.Windows.Lookups
{
    public static class DynamicLookupHelper
    {       
        public static RefObjectDescription<DynamicLookupDataProviderBase> GetDataProviderDescription<TDynamicDataProvider>(ObjectScope scope = ObjectScope.Application) where TDynamicDataProvider : DynamicLookupDataProviderBase
        {
            return GetDataProviderDescription(typeof(TDynamicDataProvider), scope);
        }
        internal static RefObjectDescription<DynamicLookupDataProviderBase> GetDataProviderDescription(Type dataProviderType, ObjectScope scope)
        {
            // Without a type the base description for the scope is returned; any scope other than
            // Context falls back to the application description.
            if (dataProviderType == null)
                switch (scope)
                {
                    case ObjectScope.Context:
                        return DynamicLookupDataProviderBase.ContextDescription;
                    case ObjectScope.Application:
                        return DynamicLookupDataProviderBase.ApplicationDescription;
                    default:
                        return DynamicLookupDataProviderBase.ApplicationDescription;
                }
            // With a type, the description is indexed by the type's full name, again defaulting to
            // application scope.
            switch (scope)
            {
                case ObjectScope.Context:
                    return DynamicLookupDataProviderBase.ContextDescription[dataProviderType.FullName];
                case ObjectScope.Application:
                    return DynamicLookupDataProviderBase.ApplicationDescription[dataProviderType.FullName];
            }
            return DynamicLookupDataProviderBase.ApplicationDescription[dataProviderType.FullName];
        }
    }
    public class DynamicLookupModule : UICustomLookupModule<DynamicLookupModule, DynamicEntity, DynamicView, Guid, DynamicEntity, DynamicView>, IDynamicViewInternal
    {
        internal override EditableAdapterFactory CreateAdapterFactory()
        {
            return new Lanlavik.Windows.Data.Internal.DynamicViewFactory();
        }
        public override object CreateParams()
        {
            // Only the list id is passed here; the other forwarding members also pass
            // Params.Entity.
            return this.InstanceFor<DynamicLookupDataProviderBase>(DynamicKind.DataProviderDescription).CreateParams(DynamicKind.ListId);
        }
        protected override Guid EntityToKey(DynamicEntity entity)
        {
            return this.InstanceFor<DynamicLookupDataProviderBase>(DynamicKind.DataProviderDescription).EntityToKey(DynamicKind.ListId, entity, Params.Entity);
        }
        protected override DynamicEntity KeyToEntity(Guid key)
        {
            return this.InstanceFor<DynamicLookupDataProviderBase>(DynamicKind.DataProviderDescription).KeyToEntity(DynamicKind.ListId, key, Params.Entity);
        }
        protected override IEnumerable<DynamicEntity> LoadEntities()
        {
            return this.InstanceFor<DynamicLookupDataProviderBase>(DynamicKind.DataProviderDescription).LoadEntities(DynamicKind.ListId, Params.Entity);
        }
        protected override string ViewToText(DynamicView view)
        {
            return this.InstanceFor<DynamicLookupDataProviderBase>(DynamicKind.DataProviderDescription).ViewToText(DynamicKind.ListId, view, Params.Entity);
        }
        protected override void OnInitialize(InitializeTrigger trigger, ref object param)
        {
            // A null param skips the provider; otherwise it must be a DynamicEntity or the cast
            // throws InvalidCastException.
            if (param != null)
                this.InstanceFor<DynamicLookupDataProviderBase>(DynamicKind.DataProviderDescription).OnInitialize(DynamicKind.ListId, (DynamicEntity)param);
        }
        /// <summary>
        /// The property name is not used; every child entity is the current params entity.
        /// </summary>
        public DynamicEntity CreateChildEntity(string propertyName)
        {
            return Params.Entity;
        }

        /// <summary>
        /// The as cast gives null when the Kind value is not a DynamicLookupKind.
        /// </summary>
        internal DynamicLookupKind DynamicKind { get { return this.GetValue<Internal.LookupKindBase>(KindProperty) as DynamicLookupKind; } }
        internal override DynamicEntity EmptyEntity
        {
            get { return this.InstanceFor<DynamicLookupDataProviderBase>(DynamicKind.DataProviderDescription).EmptyEntity; }
        }

        DynamicViewTypeDescription IDynamicViewInternal.TypeDescription
        {
            get
            {
                // One column named after ItemsProperty, holding a list of objects described by the
                // provider's input descriptions; the collection is named after the module's
                // runtime type.
                var columns = new ColumnDescriptionCollection(GetType().Name) { new ListObjectsColumnDescription(ItemsProperty.Name, this.InstanceFor<DynamicLookupDataProviderBase>(DynamicKind.DataProviderDescription).InputDescriptions) };
                return DynamicViewTypeDescription.GetOrCreateTypeDescription(columns);
            }
        }
        internal IEnumerable<Microsoft.Windows.Controls.DataGridColumn> GetEntitiesColumns()
        {
            // Loads entities through the provider on every call, then derives the columns from
            // them.
            IEnumerable<DynamicEntity> entities = LoadEntities();
            return GetColumnsFromEntities(entities);
        }
        private static IEnumerable<Microsoft.Windows.Controls.DataGridColumn> GetColumnsFromEntities(IEnumerable<DynamicEntity> entities)
        {
            // Duplicates are detected by header text below, not by the set's own equality.
            HashSet<Microsoft.Windows.Controls.DataGridColumn> dataGridColumn = new HashSet<Microsoft.Windows.Controls.DataGridColumn>();
            DynamicViewTypeDescription entityDescription = null;
            foreach (var entity in entities)
            {
                foreach (string propertyName in entity.Values.Keys)
                {
                    if (!ColumnsNotAllowed.Contains(propertyName))
                    {
                        // A column is added once per property name, compared ordinally with
                        // existing headers; for example entities with {Id, Name, Code} and {Id,
                        // Name} give columns Name and Code.
                        if (!dataGridColumn.Any(column => string.Compare((string)column.Header, propertyName, StringComparison.Ordinal) == 0))
                        {
                            // The first entity that contributes a column supplies the type
                            // description used for every later property type.
                            if (entityDescription == null)
                                entityDescription = DynamicViewTypeDescription.GetTypeDescription(entity);
                            var type = entityDescription.GetPropertyType(propertyName);
                            dataGridColumn.Add(Controls.ExtendedDataGridUtils.CreateDefaultColumn(new System.ComponentModel.ItemPropertyInfo(propertyName, type,null), null));
                        }
                    }
                }
            }
            return dataGridColumn;
        }
        static HashSet<string> _columnsNotAllowed;
        private static HashSet<string> ColumnsNotAllowed
        {
            get
            {
                // Key and name properties excluded from the generated columns.
                if (_columnsNotAllowed == null)
                    _columnsNotAllowed = new HashSet<string> { "Id", "BusinessName",  "DynamicEntityKey" };
                return _columnsNotAllowed;
            }
        }
    }
}
