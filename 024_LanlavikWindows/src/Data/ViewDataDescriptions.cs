using System;

namespace Lanlavik.Windows.Data
{
    // The data descriptions a generated view carries for the view code generator: what entity it describes, how its
    // instance and its members are adapted, how its references and lists relate and are shown. They are read by no
    // code at run time; each keeps the values it is given.

    /// <summary>
    /// The entity data description of a view (<see cref="DataDescriptionType"/>) and the other adapter types the view
    /// is known by.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EntityDescriptionAttribute : Attribute
    {
        public EntityDescriptionAttribute(Type dataDescriptionType)
        {
            DataDescriptionType = dataDescriptionType;
        }

        public Type DataDescriptionType { get; }

        public Type[] ExternalAdapterTypes { get; set; }
    }

    /// <summary>
    /// The entity types a view's entity hangs under, from the highest.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EntityHierarchyParentAttribute : Attribute
    {
        public EntityHierarchyParentAttribute(params Type[] parentTypes)
        {
            ParentTypes = parentTypes;
        }

        public Type[] ParentTypes { get; }
    }

    /// <summary>
    /// How the view instance is adapted: its entity data description, the adapter and the entity's name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EntityInstanceAdapterDataDescAttribute : Attribute
    {
        public EntityInstanceAdapterDataDescAttribute(Type dataDescriptionType, Type adapterType, string entityName)
        {
            DataDescriptionType = dataDescriptionType;
            AdapterType = adapterType;
            EntityName = entityName;
        }

        public Type DataDescriptionType { get; }

        public Type AdapterType { get; }

        public string EntityName { get; }
    }

    /// <summary>
    /// How a member of the view is adapted: its adapter, the kind of the relation it comes from and the related
    /// entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EntityMemberAdapterDataDescAttribute : Attribute
    {
        public EntityMemberAdapterDataDescAttribute(Type adapterType, string relationKind, string relatedEntityName)
        {
            AdapterType = adapterType;
            RelationKind = relationKind;
            RelatedEntityName = relatedEntityName;
        }

        public Type AdapterType { get; }

        public string RelationKind { get; }

        public string RelatedEntityName { get; }

        public string Alias { get; set; }
    }

    /// <summary>
    /// A reference of the view to another entity: its view, its entity, the owner entity and the names of the owner,
    /// of the member, of the relation and of the store.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EntityReferenceRelationDataDescAttribute : Attribute
    {
        public EntityReferenceRelationDataDescAttribute(Type viewType, Type entityType, Type ownerEntityType, string ownerName, string memberName, string relationName, string storeName)
        {
            ViewType = viewType;
            EntityType = entityType;
            OwnerEntityType = ownerEntityType;
            OwnerName = ownerName;
            MemberName = memberName;
            RelationName = relationName;
            StoreName = storeName;
        }

        public Type ViewType { get; }

        public Type EntityType { get; }

        public Type OwnerEntityType { get; }

        public string OwnerName { get; }

        public string MemberName { get; }

        public string RelationName { get; }

        public string StoreName { get; }
    }

    /// <summary>
    /// A list of the view holding entities of several types (each with its own view): as
    /// <see cref="EntityReferenceRelationDataDescAttribute"/>, for the list.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EntityHeterogeneousListDataDescAttribute : Attribute
    {
        public EntityHeterogeneousListDataDescAttribute(Type viewType, Type entityType, Type ownerEntityType, string ownerName, string memberName, string relationName, string storeName)
        {
            ViewType = viewType;
            EntityType = entityType;
            OwnerEntityType = ownerEntityType;
            OwnerName = ownerName;
            MemberName = memberName;
            RelationName = relationName;
            StoreName = storeName;
        }

        public Type ViewType { get; }

        public Type EntityType { get; }

        public Type OwnerEntityType { get; }

        public string OwnerName { get; }

        public string MemberName { get; }

        public string RelationName { get; }

        public string StoreName { get; }
    }

    /// <summary>
    /// How a referenced entity is shown: its view, its entity, the entities it includes or its member and catalog,
    /// and the properties shown (names separated by '|').
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EntityReferenceRelationDisplayDataDescAttribute : Attribute
    {
        public EntityReferenceRelationDisplayDataDescAttribute(Type viewType, Type entityType)
            : this(viewType, entityType, (string[])null)
        {
        }

        public EntityReferenceRelationDisplayDataDescAttribute(Type viewType, Type entityType, string[] includes)
        {
            ViewType = viewType;
            EntityType = entityType;
            Includes = includes;
        }

        public EntityReferenceRelationDisplayDataDescAttribute(Type viewType, Type entityType, string memberName, Type catalogType, string catalogName)
            : this(viewType, entityType, (string[])null)
        {
            MemberName = memberName;
            CatalogType = catalogType;
            CatalogName = catalogName;
        }

        public Type ViewType { get; }

        public Type EntityType { get; }

        public string[] Includes { get; }

        public string MemberName { get; }

        public Type CatalogType { get; }

        public string CatalogName { get; }

        public string PropertyList { get; set; }

        public string SystemPropertyList { get; set; }

        public string AliasReference { get; set; }

        public int OrderReference { get; set; }
    }

    /// <summary>
    /// How the entities of a heterogeneous list are shown: the properties shown (names separated by '|').
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EntityHeterogeneousListDisplayDataDescAttribute : Attribute
    {
        public EntityHeterogeneousListDisplayDataDescAttribute(Type viewType, Type entityType, string memberName)
        {
            ViewType = viewType;
            EntityType = entityType;
            MemberName = memberName;
        }

        public Type ViewType { get; }

        public Type EntityType { get; }

        public string MemberName { get; }

        public string PropertyList { get; set; }
    }

    /// <summary>
    /// How a member of the view is shown: its label (a resource key), order, width, format and alias.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class EntityDisplayDataAttribute : Attribute
    {
        public string Label { get; set; }

        public int Order { get; set; }

        public double Width { get; set; }

        public string Format { get; set; }

        public string Alias { get; set; }

        public bool isFlattened { get; set; }
    }

    /// <summary>
    /// The menu shown on a member of the view.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MenuAttribute : Attribute
    {
        public MenuAttribute(string menuId)
        {
            MenuId = menuId;
        }

        public string MenuId { get; }
    }

    /// <summary>
    /// A view whose members (those marked <see cref="ConfigurableEntityViewPropertyAttribute"/>) are written by hand
    /// rather than generated.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ConfigurableEntityCodeDomViewAttribute : Attribute
    {
    }

    /// <summary>
    /// A member of a <see cref="ConfigurableEntityCodeDomViewAttribute"/> view.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ConfigurableEntityViewPropertyAttribute : Attribute
    {
    }

    /// <summary>
    /// The adapter of a view instance built from functions (named by <see cref="EntityInstanceAdapterDataDescAttribute"/>).
    /// </summary>
    public sealed class FuncAdapter
    {
    }

    /// <summary>
    /// The adapter of a member whose value is the key of an associated entity (named by
    /// <see cref="EntityMemberAdapterDataDescAttribute"/>).
    /// </summary>
    public sealed class AssociationMemberValueAdapter<TValue>
    {
    }

    /// <summary>
    /// The catalog a referenced entity is described in (named by <see cref="EntityReferenceRelationDisplayDataDescAttribute"/>).
    /// </summary>
    public sealed class BaseCatalog
    {
    }
}
