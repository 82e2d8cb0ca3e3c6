using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Collections;
using System.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;
using System.Reflection;
using System.Windows.Markup;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Description des propriétés de regroupement de l'ExtendedDataGrid.
    /// </summary>
    [RuntimeNameProperty("Name")]
    public class ExtendedDataGridGroupDescription : DependencyObject
    {
        /// <summary>
        /// Propriété de dépendance du nom de la définition de regroupement.
        /// </summary>
        private static readonly DependencyProperty GroupPropertyNameProperty =
            DependencyProperty.Register("GroupPropertyName", typeof(string), typeof(ExtendedDataGridGroupDescription), new UIPropertyMetadata(null, GroupPropertyNamePropertyChanged));

        /// <summary>
        /// Propriété de dépendance de la description de l'expander header.
        /// </summary>
        public static DependencyProperty GroupExpanderDescriptionProperty =
            DependencyProperty.Register("GroupExpanderDescription", typeof(ExtendedDataGridGroupHeaderDescription), typeof(ExtendedDataGridGroupDescription), new UIPropertyMetadata(null, GroupExpanderDescriptionPropertyChanged));

        /// <summary>
        /// Propriété de dépendance de la description du pied de page.
        /// </summary>
        public static DependencyProperty GroupFooterDescriptionProperty =
            DependencyProperty.Register("GroupFooterDescription", typeof(ExtendedDataGridGroupFooterDescription), typeof(ExtendedDataGridGroupDescription), new UIPropertyMetadata(null, GroupFooterDescriptionPropertyChanged));

        /// <summary>
        /// Propriété de dépendance du type de contexte associé à la ligne.
        /// </summary>
        public static readonly DependencyProperty DataContextTypeProperty =
            DependencyProperty.Register("DataContextType", typeof(Type), typeof(ExtendedDataGridGroupDescription), new FrameworkPropertyMetadata(null, DataContextTypePropertyChanged));

        /// <summary>
        /// Obtient ou définit le nom du regroupement.
        /// </summary>
        public string Name {
            get
            {
                // The name is kept through ExtendedDataGridHelper. [RuntimeNameProperty("Name")]
                // makes x:Name in XAML set this property.
                return ExtendedDataGridHelper.GetName(this);
            }
            set
            {
                ExtendedDataGridHelper.SetName(this, value);
            }
        }

        /// <summary>
        /// Obtient ou définit le nom de la propriété sur laquelle le regroupement est effectué.
        /// </summary>
        public string GroupPropertyName
        {
            get
            {
                return (string)GetValue(GroupPropertyNameProperty);
            }
            set
            {
                SetValue(GroupPropertyNameProperty, value);
            }
        }

        /// <summary>
        /// Méthode appelée lors d'un changement sur la propriété <see cref="GroupPropertyName" />.
        /// </summary>
        private static void GroupPropertyNamePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Obtient ou définit la description du panel contenant l'expandeur de la ligne.
        /// </summary>
        public ExtendedDataGridGroupHeaderDescription GroupExpanderDescription
        {
            get
            {
                ExtendedDataGridGroupHeaderDescription returnValue = (ExtendedDataGridGroupHeaderDescription)GetValue(GroupExpanderDescriptionProperty);

                return returnValue;
            }
            set
            {
                SetValue(GroupExpanderDescriptionProperty, value);
            }
        }

        /// <summary>
        /// Méthode appelée lors d'un changement sur la propriété <see cref="GroupExpanderDescription" />.
        /// </summary>
        private static void GroupExpanderDescriptionPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGridGroupDescription senderExtendeDataGridGroupDescription = (ExtendedDataGridGroupDescription)sender;
        }

        /// <summary>
        /// Obtient ou définit la description du panel contenant le pied de page de la ligne
        /// </summary>
        public ExtendedDataGridGroupFooterDescription GroupFooterDescription
        {
            get
            {
                ExtendedDataGridGroupFooterDescription returnValue = (ExtendedDataGridGroupFooterDescription)GetValue(GroupFooterDescriptionProperty);

                return returnValue;
            }
            set
            {
                SetValue(GroupFooterDescriptionProperty, value);
            }
        }

        /// <summary>
        /// Méthode appelée lors d'un changement sur la propriété <see cref="GroupFooterDescription" />.
        /// </summary>
        private static void GroupFooterDescriptionPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGridGroupDescription senderExtendeDataGridGroupDescription = (ExtendedDataGridGroupDescription)sender;
        }

        
        /// <summary>
        /// Obtient ou définit le type attendu pour les données associés au groupe.
        /// </summary>
        public Type DataContextType
        {
            get
            {
                return (Type)GetValue(DataContextTypeProperty);
            }
            set
            {
                SetValue(DataContextTypeProperty, value);
            }
        }

        /// <summary>
        /// Methode appelée sur le changement du <see cref="DataContextType"/>.
        /// </summary>
        private static void DataContextTypePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Every value derived from DataContextType is cached lazily. Clearing the caches here
            // makes the next read recompute them for the new type.
            var groupDescription = (ExtendedDataGridGroupDescription)sender;
            groupDescription._intermediateViewGenericType = null;
            groupDescription._intermediateViewGroupItemProperty = null;
            groupDescription._dataContextTypeIsGroupEntityView = null;
            groupDescription._dataContextTypeIsEntityView = null;
            groupDescription._dataContextEntityType = null;
        }

        /// <summary>
        /// Obtient ou défnit l'ExtendedDataGrid propriétaire.
        /// </summary>
        protected internal ExtendedDataGrid DataGridOwner
        {
            get
            {
                return _dataGridOwner;
            }
            internal set
            {
                // Propagation happens only on a real change, and only to the header and footer
                // descriptions set at that moment.
                if (_dataGridOwner != value)
                {
                    _dataGridOwner = value;

                    if (GroupFooterDescription != null)
                    {
                        GroupFooterDescription.DataGridOwner = _dataGridOwner;
                    }

                    if (GroupExpanderDescription != null)
                    {
                        GroupExpanderDescription.DataGridOwner = _dataGridOwner;
                    }
                }
            }
        }
        private ExtendedDataGrid _dataGridOwner;

        /// <summary>
        /// Obtient le type des données associées au contexte
        /// </summary>
        protected System.Type DataContextEntityType
        {
            get
            {
                if (_dataContextEntityType == null)
                {
                    // Walks from DataContextType up the base chain and takes the generic argument
                    // of the first GroupEntityViewBase<> or EntityViewBase<> found. For class V :
                    // GroupEntityViewBase<Order> it yields Order. When neither base is found it
                    // stays null and the search repeats on each read.
                    for (var type = DataContextType; type != typeof(object); type = type.BaseType)
                    {
                        var rawType = type.IsGenericType ? type.GetGenericTypeDefinition() : type;
                        if (rawType == typeof(GroupEntityViewBase<>) || rawType == typeof(EntityViewBase<>))
                        {
                            _dataContextEntityType = type.GetGenericArguments()[0];
                            break;
                        }
                    }
                }

                return _dataContextEntityType;
            }
        }
        private System.Type _dataContextEntityType = null;

        /// <summary>
        /// Indique si le <see cref="DataContextType"/> est dérivé de <see cref="GroupEntityViewBase{TEntity}"/>.
        /// </summary>
        protected bool DataContextTypeIsGroupEntityView
        {
            get
            {
                if (_dataContextTypeIsGroupEntityView == null)
                {
                    // Only a true result is cached, so a false answer is computed again on every
                    // read. Being a group entity view also requires being an entity view.
                    if (DataContextType != null && DataContextTypeIsEntityView && IsGroupEntityView(DataContextType))
                    {
                        _dataContextTypeIsGroupEntityView = true;
                        return true;
                    }
                    return false;
                }
                else
                {
                    return _dataContextTypeIsGroupEntityView.Value;
                }
            }
        }
        private bool? _dataContextTypeIsGroupEntityView;

        /// <summary>
        /// Indique si <see cref="DataContextType"/> est dérivé de <see cref="EntityViewBase{TEntity}"/>.
        /// </summary>
        protected bool DataContextTypeIsEntityView
        {
            get
            {
                if (_dataContextTypeIsEntityView == null)
                {
                    // Only a true result is cached; false is recomputed on each read.
                    if (DataContextType != null && IsEntityView(DataContextType))
                    {
                        _dataContextTypeIsEntityView = true;
                        return true;
                    }
                    return false;
                }
                else
                {
                    return _dataContextTypeIsEntityView.Value;
                }
            }
        }
        private bool? _dataContextTypeIsEntityView;

        /// <summary>
        /// Type construit à partir de <see cref="RootGroupEntityViewBase{TView}"/>.
        /// </summary>
        private Type IntermediateViewGenericType
        {
            get
            {
                if (_intermediateViewGenericType == null)
                {
                    Type genericType = typeof(RootGroupEntityViewBase<>);
                    // For DataContextType V this builds RootGroupEntityViewBase<V>.
                    // MakeGenericType throws if V does not satisfy the type's generic constraints.
                    _intermediateViewGenericType = genericType.MakeGenericType(DataContextType);
                }
                return _intermediateViewGenericType;
            }
        }
        private System.Type _intermediateViewGenericType;

        /// <summary>
        /// Permet d'obtenir la propriété "GroupItem" de <see cref="IntermediateViewGenericType"/>
        /// </summary>
        private System.Reflection.PropertyInfo IntermediateViewGroupItemProperty
        {
            get
            {
                if (_intermediateViewGroupItemProperty == null)
                {
                    Type genericType = this.IntermediateViewGenericType;
                    // GetProperty returns null when the constructed type has no public property
                    // named GroupItem.
                    _intermediateViewGroupItemProperty = genericType.GetProperty("GroupItem");
                }
                return _intermediateViewGroupItemProperty;
            }
        }
        private System.Reflection.PropertyInfo _intermediateViewGroupItemProperty;

        /// <summary>
        /// Permet d'obtenir le <see cref="ConstructorInfo"/> de <see cref="DataContextType"/>.
        /// </summary>
        private System.Reflection.ConstructorInfo GroupViewConstructor
        {
            get
            {
                if (_groupViewConstructor == null)
                {
                    // GetConstructor(Type.EmptyTypes) finds only a public parameterless
                    // constructor and returns null if there is none. CreateGroupViewInstance then
                    // yields null.
                    _groupViewConstructor = DataContextType.GetConstructor(Type.EmptyTypes);
                }
                return _groupViewConstructor;
            }
        }
        private System.Reflection.ConstructorInfo _groupViewConstructor;

        /// <summary>
        /// Initialise une nouvelle instance.
        /// </summary>
        public ExtendedDataGridGroupDescription()
        {
            this._intermediateViewGenericType = null;
            this._intermediateViewGroupItemProperty = null;
        }

        /// <summary>
        /// Indique si l'objet passé en paramètre est une instance d'une classe dérivée de <see cref="IGroupEntityView" />.
        /// </summary>
        protected static bool IsGroupEntityView(object objectToAnalyze)
        {
            Type type = objectToAnalyze.GetType();

            return IsGroupEntityView(type);
        }

        /// <summary>
        /// Indique si le type passé en paramètre est une classe dérivée de <see cref="IGroupEntityView" />.
        /// </summary>
        protected static bool IsGroupEntityView(Type type)
        {
            if (type != null)
            {
                // GetInterfaces also lists interfaces implemented by base classes, so a type
                // inheriting the implementation counts.
                Type[] interfaces = type.GetInterfaces();

                foreach (Type resultType in interfaces)
                {
                    if (resultType.Equals(typeof(IGroupEntityView)))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Indique que type de l'objet passé en paramètre dérive de <see cref="EntityViewBase{TEntity}"/>.
        /// </summary>
        protected static bool IsEntityView(object objectToAnalyze)
        {
            Type type = objectToAnalyze.GetType();
            return IsEntityView(type);
        }

        /// <summary>
        /// Indique que type passé en paramètre dérive de <see cref="EntityViewBase{TEntity}"/>.
        /// </summary>
        protected static bool IsEntityView(Type type)
        {
            return type != null && IsSubclassOfRawGeneric(typeof(EntityViewBase<>), type);
        }

        /// <summary>
        /// Indique si toCheck est assignable au type générique spécifié.
        /// </summary>
        /// <param name="generic">Le type générique.</param>
        /// <param name="toCheck">Le type à vérifier.</param>
        protected static bool IsSubclassOfRawGeneric(Type generic, Type toCheck)
        {
            //Pour chaque type dans la hiérarchie d'héritage
            for (var type = toCheck; type != typeof(object); type = type.BaseType)
            {
                //type à comparer si ce dernier est générique
                var rawType = type.IsGenericType ? type.GetGenericTypeDefinition() : type;

                //Si le type à vérifier est dérivé ou égal au type générique
                if (generic == rawType)
                {
                    // Compares open generic definitions, so the type itself or any base class may
                    // match. For MyView : EntityViewBase<Order>, the walk reaches
                    // EntityViewBase<Order>, whose definition EntityViewBase<> matches.
                    return true;
                }
            }
            // Reached when the chain gets to object without a match. Interfaces are never examined
            // here.
            return false;
        }

        /// <summary>
        /// Permet de créer une <see cref="IGroupEntityView"/> de type intermédiaire.
        /// </summary>
        /// <param name="groupItem"><see cref="IGroupEntityView.GroupItem"/></param>
        private IGroupEntityView CreateIntermediateGroupeView(object groupItem)
        {
            Type intermediateType = IntermediateViewGenericType;
            if (intermediateType != null)
            {
                // The group item is handed to the creation of
                // RootGroupEntityViewBase<DataContextType>. The "as" cast yields null when the
                // instance is not an IGroupEntityView.
                return TypeDescriptorManager.GetInstance(intermediateType).CreateInstance(groupItem) as IGroupEntityView;
            }
            return null;
        }

        /// <summary>
        /// Permet de créer une instance du type de <see cref="GroupViewConstructor"/> avec le constructeur sans paramètre.
        /// </summary>
        private object CreateGroupViewInstance()
        {
            ConstructorInfo groupViewConstructor = GroupViewConstructor;

            if (groupViewConstructor != null)
            {
                return groupViewConstructor.Invoke(null);
            }
            return null;
        }

        /// <summary>
        /// Fonction appelé lors de la création d'un groupe.
        /// Retourne l'objet à mettre en contexte de données pour le groupe créé.
        /// </summary>
        protected internal object GetDataContextForGroup(PropertyGroupDescription dataGroupDescription, IList<object> criterias, CollectionViewGroup items)
        {
            // Outcomes: with no DataContextType, an EmptyGroupEntityViewBase. For a group entity
            // view type, a new instance; or the user context when its type is exactly
            // DataContextType; or a new instance with the user context as parent when it is of the
            // entity type. For an entity view type, the user context wrapped in an intermediate
            // root view. In every other case the result is null.
            object granPa = null;
            IGroupEntityView gpEntityView = null;
            if (DataContextType != null)
            {

                object userContext = null;
                ExtendedPropertyGroupDescription extendedDataGroupDescription = dataGroupDescription as ExtendedPropertyGroupDescription;
                if (extendedDataGroupDescription != null)
                {
                    //On recherche un contexte utilisateur
                    InitializeDataContextForGroupEventArgs args;
                    // Handlers of the grouping description may supply their own context; both the
                    // args and their DataContext may be null.
                    extendedDataGroupDescription.RaiseInitializeDataContextForGroup(criterias, items, out args);
                    if (args != null && args.DataContext != null)
                    {
                        userContext = args.DataContext;
                    }
                }

                //Si la vue doit dériver de GroupEntityView, on crée l'objet du type attendu
                if (DataContextTypeIsGroupEntityView)
                {
                    if (userContext == null)
                    {
                        //Si l'utilisateur n'a pas fourni de contexte, on créer la vue directement sur la base de la classe dérivé de GroupEntityViewBase
                        gpEntityView = CreateGroupViewInstance() as IGroupEntityView;
                    }
                    else if (DataContextType == userContext.GetType())
                    {
                        //Sinon on utilise le contexte fourni par l'utilisateur
                        gpEntityView = userContext as IGroupEntityView;
                    }
                    else if (DataContextEntityType == userContext.GetType())
                    {
                        //Le contexte utilisateur a été fourni pour une entity view, puisque le type de la donnée n'est pas le même, on le signale
                        //au moment de la création de la view. Le contexte utilisateur sera placé dans GroupItem
                        //La vue sera destinée à l'éditeur générique qui pourra afficher le parent du groupe.
                        gpEntityView = CreateGroupViewInstance() as IGroupEntityView;
                        granPa = userContext;
                    }
                }
                //Dans le cas où la vue dériverait de EntityView, il faut utiliser une vue hérité de RootGroupEntityViewBase
                else if (DataContextTypeIsEntityView && (userContext == null || DataContextType == userContext.GetType()))
                {
                    object childObject = null;
                    if (userContext != null)
                    {
                        childObject = userContext;
                    }
                    else
                    {
                        // For an entity view type a handler must supply the context. A context of
                        // another type never reaches this branch, so the method returns null.
                        throw new InvalidOperationException("La vue à injecter doit être fournie");
                    }

                    gpEntityView = CreateIntermediateGroupeView(childObject);
                }
            }
            else
            {
                // Without a DataContextType every group still gets a view object.
                gpEntityView = new EmptyGroupEntityViewBase();
            }

            if (gpEntityView != null)
            {
                // The column is looked up by the property name of the grouping returned for the
                // parent group. When that grouping is not a PropertyGroupDescription, no
                // converted-value column is passed.
                PropertyGroupDescription gp =
                    (items.GetParent().GetGroupBy() as PropertyGroupDescription);

                //Indique si c'est on utilise une IConvertedValueColumn pour l'initialisation
                IConvertedValueColumn convertedValueColumn = null;
                if (gp != null)
                {
                    convertedValueColumn = ExtendedDataGridUtils.FindColumnFromGroupPropertyName(this.DataGridOwner, gp.PropertyName) as IConvertedValueColumn;
                }

                // The "as" cast passes null when ItemsSource is not an IListViewInternal.
                gpEntityView.Initialize(this.DataGridOwner.ItemsSource as IListViewInternal, items, criterias, granPa, convertedValueColumn);
            }

            return gpEntityView;
        }


    }
}
