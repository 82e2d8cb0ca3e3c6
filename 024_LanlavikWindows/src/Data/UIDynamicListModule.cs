/*
 * Base for list modules whose rows are untyped dynamic entities described by column metadata read
 * at run time. LoadData reads a stream into a DataContainerReader. On the first load it builds the
 * module's type description from the stream's columns. It then turns the rows into entities and
 * loads them into CurrentEntities. CreateChildEntity depends on that description, so LoadData must
 * run first. CreateStream goes the other way, from a list of entities to a stream. A static
 * constructor routes the list property's events to the dynamic view's list and reference handling.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Lanlavik.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data
{
  /// <summary>
  /// Classe de base pour la création de modules contenant une liste de données contrôlant l'accés à une source de données en consultation non typée.
  /// </summary>
  public abstract class UIDynamicListModule : UIListModule<DynamicEntity, DynamicView>,
    IDynamicViewInternal
  {
    /// <summary>
    /// Assigned only inside LoadData, on the first call; it stays null before that, and later loads
    /// reuse it whatever columns their streams carry.
    /// </summary>
    private DynamicViewTypeDescription _typeDescription;

    /// <summary>
    /// Runs once per type, not per instance, so each handler is attached a single time and serves
    /// every module. The handlers are static and find the affected list through the event
    /// arguments.
    /// </summary>
    static UIDynamicListModule()
    {
      CurrentItemsProperty.PreviewCurrentItemChange += CurrentItemsProperty_PreviewCurrentItemChange;
      CurrentItemsProperty.CurrentItemChange += CurrentItemsProperty_CurrentItemChange;
      CurrentItemsProperty.PreviewAddItem += CurrentItemsProperty_PreviewAddItem;
      CurrentItemsProperty.AddItem += CurrentItemsProperty_AddItem;
      CurrentItemsProperty.PreviewInsertItem += CurrentItemsProperty_PreviewInsertItem;
      CurrentItemsProperty.InsertItem += CurrentItemsProperty_InsertItem;
      CurrentItemsProperty.PreviewDeleteItems += CurrentItemsProperty_PreviewDeleteItems;
      CurrentItemsProperty.DeleteItems += CurrentItemsProperty_DeleteItems;
      CurrentItemsProperty.CancelRequestMessage += CurrentItemsProperty_CancelRequestMessage;
      CurrentItemsProperty.Created += CurrentItemsProperty_Created;
      CurrentItemsProperty.DeleteRequestMessage += CurrentItemsProperty_DeleteRequestMessage;
      CurrentItemsProperty.GroupDescriptionsChanged += CurrentItemsProperty_GroupDescriptionsChanged;
      CurrentItemsProperty.LoadingValueOnVisible += CurrentItemsProperty_LoadingValueOnVisible;
      CurrentItemsProperty.ManageSelectedItems += CurrentItemsProperty_ManageSelectedItems;
      CurrentItemsProperty.PreviewFilter += CurrentItemsProperty_PreviewFilter;
      CurrentItemsProperty.SortDescriptionsChanged += CurrentItemsProperty_SortDescriptionsChanged;
    }

    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="UIDynamicListModule"/>.
    /// </summary>
    public UIDynamicListModule()
      : this(new UIModuleOption[0])
    {
    }

    /// <summary>
    /// Initialisation du module.
    /// </summary>
    /// <param name="moduleOptions">Les options paramétrables des modules.</param>
    public UIDynamicListModule(params UIModuleOption[] moduleOptions)
      : base(moduleOptions)
    {
    }

    /// <summary>
    /// Null until LoadData has run at least once.
    /// </summary>
    internal DynamicViewTypeDescription TypeDescription
    {
      get { return _typeDescription; }
    }

    /// <summary>
    /// Explicit interface member that hands the same description to code working through
    /// IDynamicViewInternal.
    /// </summary>
    DynamicViewTypeDescription IDynamicViewInternal.TypeDescription
    {
      get { return TypeDescription; }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
    public DynamicEntity CreateChildEntity(String childPropertyName)
    {
      // Needs a prior LoadData, since the description this delegates to is only created there.
      return TypeDescription.CreateChildEntity(childPropertyName);
    }

    internal override EditableAdapterFactory CreateAdapterFactory()
    {
      // Makes the list's editable adapters dynamic views, which matches the DynamicView type
      // argument of the base class.
      return new DynamicViewFactory();
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
    public Stream CreateStream(IList<DynamicEntity> entities)
    {
      // Uses no instance state; the static description serializes whatever entities it is given.
      return DynamicViewTypeDescription.CreateStream(entities);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
    public void LoadData(Stream data)
    {
      // Declared outside the using blocks so the entities can be loaded after the reader and
      // stream are closed.
      List<DynamicEntity> entities;
      // Disposes the caller's stream once loading ends, so the caller must not use it afterwards.
      using (data)
      using (var reader = new DataContainerReader(data, true))
      {
        // Only the first load defines the schema; later streams are read against the description
        // built here.
        if (TypeDescription == null)
        {
          // The root description holds one list column, named after CurrentItemsProperty, whose
          // child columns are the stream's columns. The root collection takes the concrete module
          // type's name.
          var columns = reader.ColumnDescriptions as ColumnDescriptionCollection;
          var rootColumns = new ColumnDescriptionCollection(GetType().Name); //Les colonnes des propriétés root.
          rootColumns.Add(new ListObjectsColumnDescription(CurrentItemsProperty.Name, columns)); //la liste des colonnes des propriétés fille.
          // Gets a shared description for this column layout or creates one.
          _typeDescription = DynamicViewTypeDescription.GetOrCreateTypeDescription(rootColumns);
        }
        // Reads the rows with the child description stored under the same CurrentItemsProperty
        // name that the root list column was registered with, so both keys must stay identical.
        entities = DynamicViewTypeDescription.ConvertToListOfEntities(reader, TypeDescription.ChildsTypeDescription[CurrentItemsProperty.Name]);
      }
      // Runs after disposal, on the list that was already fully built.
      CurrentEntities.LoadFrom(entities);
    }

    /// <summary>
    /// Each handler below passes the event on to the matching DynamicView.ListsProperty method,
    /// with e.ListView as the target list.
    /// </summary>
    private static void CurrentItemsProperty_PreviewCurrentItemChange(object sender, PreviewCurrentItemChangeEventArgs<DynamicView> e)
    {
      DynamicView.ListsProperty.OnPreviewCurrentItemChange(e.ListView, e);
    }
    private static void CurrentItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<DynamicView> e)
    {
      DynamicView.ListsProperty.OnCurrentItemChange(e.ListView, e);
    }
    private static void CurrentItemsProperty_PreviewAddItem(object sender, PreviewAddItemEventArgs<DynamicView> e)
    {
      DynamicView.ListsProperty.OnPreviewAddItem(e.ListView, e);
    }
    private static void CurrentItemsProperty_AddItem(object sender, AddItemEventArgs<DynamicView> e)
    {
      DynamicView.ListsProperty.OnAddItem(e.ListView, e);
    }
    private static void CurrentItemsProperty_PreviewInsertItem(object sender, PreviewInsertItemEventArgs<DynamicView> e)
    {
      DynamicView.ListsProperty.OnPreviewInsertItem(e.ListView, e);
    }
    private static void CurrentItemsProperty_InsertItem(object sender, InsertItemEventArgs<DynamicView> e)
    {
      DynamicView.ListsProperty.OnInsertItem(e.ListView, e);
    }
    private static void CurrentItemsProperty_PreviewDeleteItems(object sender, PreviewDeleteItemsEventArgs<DynamicView> e)
    {
      DynamicView.ListsProperty.OnPreviewDeleteItems(e.ListView, e);
    }
    private static void CurrentItemsProperty_DeleteItems(object sender, DeleteItemsEventArgs<DynamicView> e)
    {
      DynamicView.ListsProperty.OnDeleteItems(e.ListView, e);
    }
    private static void CurrentItemsProperty_CancelRequestMessage(object sender, CancelRequestMessageEventArgs<DynamicView> e)
    {
      DynamicView.ListsProperty.OnCancelRequestMessage(e.ListView, e);
    }
    private static void CurrentItemsProperty_Created(object sender, ListPropertyEventArgs<DynamicView> e)
    {
      DynamicView.ListsProperty.OnCreated(e.ListView, e);
    }
    private static void CurrentItemsProperty_DeleteRequestMessage(object sender, DeleteRequestMessageEventArgs<DynamicView> e)
    {
      DynamicView.ListsProperty.OnDeleteRequestMessage(e.ListView, e);
    }
    private static void CurrentItemsProperty_GroupDescriptionsChanged(object sender, NotifyCollectionChangedEventArgs<DynamicView> e)
    {
      DynamicView.ListsProperty.OnGroupDescriptionsChanged(e.ListView, e);
    }
    private static void CurrentItemsProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<UIListModule<DynamicEntity, DynamicView, UIListModuleManager>> e)
    {
      // The one exception: it goes to ReferencesProperty and passes the sender instead of a list
      // view, since these arguments are typed on the module rather than on DynamicView.
      DynamicView.ReferencesProperty.OnLoadingValueOnVisible(sender, e);
    }
    private static void CurrentItemsProperty_ManageSelectedItems(object sender, SelectedItemsWeakEventArgs<DynamicView> e)
    {
      DynamicView.ListsProperty.OnManageSelectedItems(e.ListView, e);
    }
    private static void CurrentItemsProperty_PreviewFilter(object sender, PreviewFilterEventArgs<DynamicView> e)
    {
      DynamicView.ListsProperty.OnPreviewFilter(e.ListView, e);
    }
    private static void CurrentItemsProperty_SortDescriptionsChanged(object sender, NotifyCollectionChangedEventArgs<DynamicView> e)
    {
      DynamicView.ListsProperty.OnSortDescriptionsChanged(e.ListView, e);
    }
  }
}
