namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.Text;

  using Lanlavik.ComponentModel;
  using Lanlavik.Data;
  using Lanlavik.Windows.Diagnostics;

  /// <summary>
  /// Un item pour l'organisation des éléments fonction des espaces de noms.
  /// </summary>
  /// <typeparam name="TReference">Le type des items de références.</typeparam>
  /// <typeparam name="TSelf">Le type de cet item parent.</typeparam>
  /// <remarks>Les éléments concerné sont les énumérables des <see cref="IObjectDescription"/>.
  /// Certaines classes surchargent <see cref="GetTypeName"/> pour manipuler les types génériques en <see cref="Cache{,}"/>.
  /// </remarks>
  public abstract class ItemNameSpace<TSelf, TReference> : ItemBase where TSelf : ItemNameSpace<TSelf, TReference> where TReference : ItemBase
  {
    #region Fields

    private ItemNameSpace<TSelf, TReference> _parent;
    private string _nameSpace;
    /// <summary>
    /// Built once on first access and never rebuilt, so items registered afterwards do not appear
    /// under this node.
    /// </summary>
    private IEnumerable _childs;
    #endregion Fields

    #region Properties

    /// <inheritdoc/>
    public override object Label
    {
      get
      {
        if (string.IsNullOrEmpty(_nameSpace))
        {
          // An empty namespace marks the root node of the grouping.
          return "Par espace de nom ...";
        }
        return _nameSpace;
      }
    }
    #endregion Properties

    #region Methods

    /// <summary>
    /// Retourne le premier sous espace de noms.
    /// </summary>
    /// <param name="name">Un nom sous la forme A.B.C</param>
    /// <returns>Retourne A ou string.Empty</returns>
    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
    private string GetFirstNameSpace(string name)
    {
      // Example: "A.B.C" gives "A"; "C" gives an empty string, meaning a leaf type.
      return name.Contains('.') ? name.Substring(0, name.IndexOf('.')) : string.Empty;
    }

    /// <summary>
    /// Calcul l'espace de nom de cet item.
    /// </summary>
    /// <returns>L'espace de nom complet sous la forme A.B.C.</returns>
    public string ComputeFullNameSpace()
    {
      // The root has an empty namespace and is skipped, so "A" under "B" under the root gives
      // "B.A" with no leading dot.
      StringBuilder sb = new StringBuilder(_nameSpace);
      for (ItemBase item = this.Parent; item != null; item = item.Parent)
      {
        // Every parent is assumed to be a TSelf; a parent of another type would throw here.
        if (!string.IsNullOrEmpty(((TSelf)item)._nameSpace))
        {
          sb.Insert(0, ".");
          sb.Insert(0, ((TSelf)item)._nameSpace);
        }
      }
      return sb.ToString();
    }
    #endregion Methods

    #region Classe's Methods

    /// <summary>
    /// Retourne le type de <paramref name="item"/>.
    /// </summary>
    /// <param name="item">L'item.</param>
    /// <returns></returns>
    protected abstract Type GetTypeOfItem(TReference item);

    #endregion Classe's Methods

    /// <inheritdoc/>
    public override ItemBase Parent
    {
      get { return this._parent; }
    }

    /// <summary>
    /// Construction classique.
    /// </summary>
    /// <param name="visualizer">Le parent de cet item</param>
    /// <param name="nameSpace">Le nameSpace lie a cet item.</param>
    public ItemNameSpace(ObjectProviderVisualizer visualizer, TSelf parent, string nameSpace) : base(visualizer)
    {
      _parent = parent;
      _nameSpace = nameSpace;
    }

    /// <inheritdoc/>
    [SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", MessageId = "System.String.StartsWith(System.String)")]
    public override IEnumerable Childs
    {
      get
      {
        if (_childs == null)
        {
          List<ItemBase> childs = new List<ItemBase>();
          HashSet<string> refNames = new HashSet<string>();

          // Example: this node "C" under "B" under "A" gives "A.B.C".
          string fullNameSpace = this.ComputeFullNameSpace();

          TReference item;
          Type typeRef;
          string typeName, itemName;
          foreach (var global in Visualizer.Items)
          {
            item = global as TReference;
            if (item == null)
              continue;

            typeRef = this.GetTypeOfItem(item);
            typeName = GetTypeName(typeRef);

            // Ou bien on est appelé avec un espace de nom A.B.C
            // Ou bien on est appelé avec string.Empty (l'appelé liste tout)
            if (!string.IsNullOrEmpty(_nameSpace) && !typeName.StartsWith(fullNameSpace + "."))
              continue;

            // On supprime le préfixe correspondant à fullNameSpace (en prenant en compte le '.' qu'il faut manipuler)
            itemName = string.IsNullOrEmpty(_nameSpace) ? typeName : typeName.Substring(fullNameSpace.Length + 1);
            // On regarde si l'item a des espaces de noms.
            string firstNameSpaceName = GetFirstNameSpace(itemName);

            // S'il n'en a pas on le crée dans la liste triée des types
            if (string.IsNullOrEmpty(firstNameSpaceName))
            {
              childs.Add(item);
            }
            // Sinon on stock la suite du type pour créer l'arborescence
            else if (!refNames.Contains(firstNameSpaceName))
            {
              // The set keeps one child node per first segment, however many types share it.
              refNames.Add(firstNameSpaceName);
            }
          }

          // On crée les sous espaces de noms que l'on mets dans a liste
          foreach (string spaceName in refNames)
          {
            // Type leaves come before namespace nodes in the list; sub-nodes follow the set's
            // enumeration order, not alphabetical order.
            childs.Add(TypeDescriptor<TSelf>.CreateInstance<ObjectProviderVisualizer, ItemNameSpace<TSelf, TReference>, string>(this.Visualizer, this, spaceName));
          }

          _childs = childs;
        }
        return _childs;
      }
    }

    /// <summary>
    /// Obtient le nom du type de <paramref name="typeRef"/>.
    /// </summary>
    /// <param name="typeRef">Le type.</param>
    /// <returns>Le nom formé via FullName s'il n'est pas un type generic sinon ce nom sans l'arité générique.</returns>
    protected virtual string GetTypeName(Type typeRef)
    {
      if (!typeRef.IsGenericType)
      {
        return typeRef.FullName;
      }

      string name = typeRef.FullName;
      // Cache types are grouped under an extra segment named after the entity type, ending in "x"
      // so the cache becomes a leaf named "x" in that folder.
      if (typeRef.GetGenericTypeDefinition() == typeof(Cache<,>))
      {
        Type cacheEntityType = typeRef.GetGenericArguments()[1];
        // Example: a Cache<,> over entity Order in namespace A gives "A.Cache.Order.x".
        return string.Concat(name.Substring(0, name.IndexOf('`')), '.', cacheEntityType.Name, ".x");
      }
      else if (typeRef.GetGenericTypeDefinition() == typeof(Cache<,,>)) // cas particulier des caches
      {
        Type cacheEntityType = typeRef.GetGenericArguments()[2];
        return string.Concat(name.Substring(0, name.IndexOf('`')), '.', cacheEntityType.Name, ".x");
      }

      // Strips the arity suffix: "A.List`1" gives "A.List".
      return name.Substring(0, name.IndexOf('`'));
    }
  }
}
