using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls;
using Microsoft.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Rights;
using DataGrid = Microsoft.Windows.Controls.DataGrid;

namespace Lanlavik.Windows.Data.Internal
{
   #region
   /// <summary>
   /// Utilities for configuring <see cref="DependencyObject" /> elements.
   /// </summary>
   internal class UIElementUtils 
   {
      #region SourceIsReadOnly attached property

      /// <summary>
      /// Register the SourceIsReadOnly attached property.
      /// </summary>
      public static readonly DependencyProperty SourceIsReadOnlyProperty = DependencyProperty.RegisterAttached(
         "SourceIsReadOnly",
         typeof(bool),
         typeof(UIElementUtils),
         new UIPropertyMetadata(false, SourceIsReadOnly_PropertyChanged));

      public static bool GetSourceIsReadOnly(DependencyObject obj)
      {
         return (bool)obj.GetValue(SourceIsReadOnlyProperty);
      }

      public static void SetSourceIsReadOnly(DependencyObject obj, bool value)
      {
         obj.SetValue(SourceIsReadOnlyProperty, value);
      }

      private static void SourceIsReadOnly_PropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
      {
         // Any change of SourceIsReadOnly, whether from the binding or set directly, re-applies
         // the visual read-only state right away.
         UpdateVisualReadOnly(obj);
      }

      ///<summary>
      ///Put error message to an element (see ErrorToolTipProperty)
      ///</summary>
      ///<param name="obj"></param>
      ///<param name="errorMessage"></param>
      public static void PutErrorToolTip(DependencyObject obj, string errorMessage)
      {
         SetErrorToolTip(obj, errorMessage);

         var frameworkElement = obj as FrameworkElement;
         if (frameworkElement != null)
         {
            // The tooltip is opened only while keyboard focus is inside the element. Otherwise
            // only the attached value is stored.
            if (frameworkElement.IsKeyboardFocusWithin)
            {
               Lanlavik.Windows.Controls.ErrorToolTip.OpenToolTip(frameworkElement);
            }
         }
      }

      ///<summary>
      ///Delete error message to an element (see ErrorToolTipProperty)
      ///</summary>
      ///<param name="obj"></param>
      public static void RemoveErrorToolTip(DependencyObject obj)
      {
         SetErrorToolTip(obj, null);

         var frameworkElement = obj as FrameworkElement;
         if (frameworkElement != null)
         {
            if (frameworkElement.IsKeyboardFocusWithin)
            {
               // CloseToolTip takes no element, so it is called only when this element holds
               // focus. That way it cannot close a tooltip that belongs to another element.
               Lanlavik.Windows.Controls.ErrorToolTip.CloseToolTip();
            }
         }
      }

      internal static readonly DependencyProperty ErrorToolTipProperty =
          DependencyProperty.RegisterAttached(
              "ErrorToolTip",
              typeof(object),
              typeof(UIElementUtils),
              new UIPropertyMetadata(null));

      private static void SetErrorToolTip(DependencyObject obj, object value)
      {
         obj.SetValue(ErrorToolTipProperty, value);
      }

      #endregion

      #region Binding of IsReadonly (see BindingBehavior)
      internal static void CreateIsReadOnlyBinding(DependencyObject component)
      {
         FrameworkElement fComponent = component as FrameworkElement;
         if (fComponent != null)
         {
            CreateIsReadOnlyBinding(fComponent);
         }
      }

      internal static void CreateIsReadOnlyBinding(FrameworkElement element)
      {
         // Before Loaded, the element's bindings and DataContext are not reliable yet, so the
         // binding is built in the Loaded handler.
         if (element.IsLoaded)
         {
            CreateIsReadOnlyBindingInternal(element);
         }
         else
         {
            // in case of a frameworkElement included in datatemplate we cannot access IsReadOnly property immediatly
            element.Loaded += new RoutedEventHandler(target_Loaded);
         }
      }

      private static void CreateIsReadOnlyBindingInternal(FrameworkElement element)
      {
         // Without a usable binding the source path is plain "IsReadOnly" on the current
         // DataContext.
         string isReadOnlyPropName = "IsReadOnly";
         Binding[] bindings = BindingBehavior.GetBindings(element);
         if (bindings != null && bindings.Length > 0)
         {
            // This takes the first binding only. For example, "Value.Text" gives
            // "Value.IsReadOnly".
            isReadOnlyPropName = BuildPropertyPath(bindings[0], isReadOnlyPropName);
         }
         else
         {
            DataGrid dataGrid = element as DataGrid;
            if (dataGrid != null)
            {
               isReadOnlyPropName = BuildPropertyPathForDataGrid(dataGrid, isReadOnlyPropName);
            }

         }

         // build complete PropertyPath including DataContext Part
         string dataContextPath = BuildDataContextPath(element);
         // One "DataContext." is added for each UserControl used as a DataContext in the chain.
         // For example, two levels give "DataContext.DataContext.IsReadOnly".
         if (!string.IsNullOrEmpty(dataContextPath))
         {
            isReadOnlyPropName = dataContextPath + isReadOnlyPropName;
         }

         Binding binding = new Binding(isReadOnlyPropName);
         // If the path does not resolve, the fallback leaves the element editable rather than
         // locked.
         binding.FallbackValue = false;
         element.SetBinding(UIElementUtils.SourceIsReadOnlyProperty, binding);
      }

      private static string BuildPropertyPath(Binding binding, string targetPropertyName)
      {
         string propertyPath = targetPropertyName;

         if (binding.Path != null && !string.IsNullOrEmpty(binding.Path.Path))
         {
            //By default the binding is on the Value, for example: <TextBox IsReadOnly="{Binding DataContext.Value.IsReadOnly}" />
            string bindingValue = binding.Path.Path;
            int pos = bindingValue.LastIndexOf('.');
            // A path with no dot, or with only a leading dot, keeps the bare property name. For
            // example, "Text" gives "IsReadOnly".
            if (pos > 0)
            {
               propertyPath = bindingValue.Substring(0, pos) + '.' + targetPropertyName; ;
            }
         }
         return propertyPath;
      }

      private static string BuildPropertyPathForDataGrid(DataGrid dataGrid, string targetPropertyName)
      {
         string propertyPath = targetPropertyName;
         Binding itemsSourceBinding = BindingOperations.GetBinding(dataGrid, DataGrid.ItemsSourceProperty);
         if (itemsSourceBinding != null)
         {
            propertyPath = BuildPropertyPath(itemsSourceBinding, targetPropertyName);
         }
         return propertyPath;
      }

      private static string BuildDataContextPath(FrameworkElement element)
      {
         string path = string.Empty;

         UserControl context = FindContext(element);
         while (context != null)
         {
            path = "DataContext." + path;
            context = FindContext(context);
         }

         return path;
      }

      internal static UserControl FindContext(FrameworkElement element)
      {
         UserControl context = null;
         // An element that is its own DataContext is not treated as a parent context. Otherwise
         // BuildDataContextPath would never end.
         if (element != element.DataContext)
         {
            context = element.DataContext as UserControl;
         }
         return context;
      }

      private static void target_Loaded(object sender, RoutedEventArgs e)
      {
         FrameworkElement target = (FrameworkElement)sender;
         CreateIsReadOnlyBindingInternal(target);
         // The handler is removed after the first Loaded, so the binding is built once even if the
         // element is loaded again.
         target.Loaded -= new RoutedEventHandler(target_Loaded);
      }

      internal static void UpdateVisualReadOnly(DependencyObject element)
      {
         // The element must be a UIElement; the cast throws otherwise.
         UIElement uiElement = (UIElement)element;
         // If access rights are unset or ReadOnly, the bound source flag decides. Any other right
         // is handled by FunctionManager instead.
         RightType? visualRightType = FunctionManager.GetVisualRightTypeMoreRestrictive(element);
         // si les droits d'accès ne sont pas précisés 
         if (!visualRightType.HasValue || visualRightType.Value == RightType.ReadOnly)
         {
            // alors on prend en compte IsReadOnly sur les élements accepté et qui ne sont pas des conteneurs
            if (FunctionManager.GetAcceptsReadOnlyState(uiElement) && !(element is IContentHost))
            {
               PutReadOnlyState(element, GetSourceIsReadOnly(element));
            }
         }
         else
         {
            FunctionManager.RefreshComponent(element);
         }
      }

      internal static bool GetReadOnlyState(DependencyObject element)
      {
         return GetIsReadOnlyHelper(element);
      }

      internal static void PutReadOnlyState(DependencyObject element, RightType rightType)
      {
         // Any right other than ReadOnly sets read-only to true. ReadOnly keeps the current state.
         PutReadOnlyState(element, rightType != RightType.ReadOnly || GetIsReadOnlyHelper(element));
      }

      private static void PutReadOnlyState(DependencyObject element, bool isReadOnly)
      {
         SetIsReadOnlyHelper(element, isReadOnly);
         // IsTabStop is coerced again so that a read-only element drops out of the tab order,
         // through IsTabStopCoerceUsedInOverideMetadata.
         element.CoerceValue(Control.IsTabStopProperty);
      }

      internal static object IsTabStopCoerceUsedInOverideMetadata(DependencyObject sender, object value)
      {
         bool isReadOnly = GetIsReadOnlyHelper(sender);
         if (isReadOnly)
         {
            return false;
         }
         return value;
      }

      #endregion
      #region IsReadOnlyHelper Property

      internal static readonly DependencyProperty IsReadOnlyHelperProperty =
         DependencyProperty.RegisterAttached(
         "IsReadOnlyHelper",
         typeof(bool),
         typeof(UIElementUtils),
         new FrameworkPropertyMetadata(false, IsReadOnlyHelperPropertyChanged, IsReadOnlyHelperPropertyCoerce));

      private static bool GetIsReadOnlyHelper(DependencyObject obj)
      {
         return (bool)obj.GetValue(IsReadOnlyHelperProperty);
      }

      private static void SetIsReadOnlyHelper(DependencyObject obj, bool value)
      {
         // A request for read-only becomes false as soon as any descendant does not inherit its
         // parents' rights.
         if (value)
         {
            // true  : si un des childs à besoin d'être en lecture seule actuellement mais doit être modifiable dans un nouveau contexte
            // alors il faut sauver le mode de lecture seule actuel
            bool inheritsRights = CheckIfAChildDoesntInheritsRights(obj);
            if (!inheritsRights)
            {
               // on change la valeur pour ne pas etre lecture seule
               value = false;
            }
         }

         obj.SetValue(IsReadOnlyHelperProperty, value);
      }

      /// <summary>
      /// This walks the visual tree depth-first and returns false at the first child whose
      /// InheritParentsRights is false. A leaf with no children returns true.
      /// </summary>
      private static bool CheckIfAChildDoesntInheritsRights(DependencyObject obj)
      {
         bool isOk = true;
         if (VisualTreeHelper.GetChildrenCount(obj) > 0)
         {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
               DependencyObject childObject = VisualTreeHelper.GetChild(obj, i);
               isOk = FunctionManager.GetInheritParentsRights(childObject);
               if (!isOk)
               {
                  // on sort immediatement dans le cas ou le mode est readonly et pas inherited
                  break;
               }
               // si on change le mode en modifiable alors on parcourt l'arbre pour trouver s'il n'existe pas des 
               // fils qui n'ont pas le droit et il faut restaurer le mode
               isOk = CheckIfAChildDoesntInheritsRights(childObject);
               if (!isOk)
               {
                  break;
               }
            }
         }
         return isOk;
      }

      /// <summary>
      /// S'il y a plusieurs callback suite à l'appel de XXX.OverrideMetadata()
      /// </summary>
      private static void IsReadOnlyHelperPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
      {
         // IsEnabled is driven here only when this is the single callback registered. Types that
         // override the metadata handle it themselves.
         PropertyMetadata propertyMetadata = IsReadOnlyHelperProperty.GetMetadata(sender);
         Delegate[] propertyChangedCallbacks = (propertyMetadata.PropertyChangedCallback).GetInvocationList();
         // un seul c'est le sender
         if (propertyChangedCallbacks.Length == 1)
         {
            ((UIElement)sender).IsEnabled = !(bool)e.NewValue;
         }
      }

      private static object IsReadOnlyHelperPropertyCoerce(DependencyObject d, object value)
      {
         // Seulement valide dans le c=as ou la propriété est attachée directement
         if (value == DependencyProperty.UnsetValue)
         {
            // With no value set, the helper takes the opposite of IsEnabled, so the two stay
            // consistent.
            return !((UIElement)d).IsEnabled;

         }
         return value;
      }

      #endregion

      #region BindProperties
      /// <summary>
      /// BindProperties
      /// </summary>
      ///  <param name="sourceObject"></param>
      /// <param name="sourceProperty"></param>
      /// <param name="targetObject"></param>
      /// <param name="targetProperty"></param>
      internal static bool BindProperties(DependencyObject sourceObject, DependencyProperty sourceProperty, DependencyObject targetObject, DependencyProperty targetProperty)
      {
         Binding bindingTo = null;

         // Protect
         if (sourceObject is null || targetObject is null || sourceProperty is null || targetProperty is null)
         {
            return false;
         }

         // The source's existing binding is reused, so the target binds to the same data. If there
         // is none, a binding to the source property by name is created instead.
         bindingTo = BindingOperations.GetBinding(sourceObject, sourceProperty);

         // we need to create a new binding because we can't 
         // set a binding for multiple targets
         if (bindingTo is null)
         {
            bindingTo = new Binding(sourceProperty.Name)
            {
               Source = sourceObject
            };
         }

         BindingOperations.SetBinding(targetObject, targetProperty, bindingTo);
         return true;
      }


      #endregion

      #region IsDefaultValue

      /// <summary>
      /// IsDefaultValue
      /// </summary>
      /// <param name="obj"></param>
      /// <param name="prop"></param>
      internal static bool IsDefaultValue(DependencyObject obj, DependencyProperty prop)
      {
         return DependencyPropertyHelper.GetValueSource(obj, prop).BaseValueSource == BaseValueSource.Default;
      }
      #endregion

      #region CreateClone

      public static event EventHandler CloneCreated
      {
         add
         {
            _cloneCreatedHandlers.Handlers += value;
         }
         remove
         {
            _cloneCreatedHandlers.Handlers -= value;
         }
      }

      private static WeakEventHandlers _cloneCreatedHandlers = new WeakEventHandlers();

      /// <summary>
      /// Clone an dependency object
      /// </summary>
      /// <param name="objectOriginal"></param>
      /// <typeparam name="TObject"></typeparam>
      internal static TObject CreateClone<TObject>(TObject objectOriginal) where TObject : DependencyObject
      {
         // Create an instance of the original object type which will receive
         // the cloned properties.
         Type type = objectOriginal.GetType();
         // The runtime type needs a public parameterless constructor; Activator throws otherwise.
         TObject objectClone = (TObject)Activator.CreateInstance(type);

         PropertyDescriptorCollection props = TypeDescriptor.GetProperties(objectOriginal);

         foreach (PropertyDescriptor pd in props)
         {
            // Read-only properties are skipped, so they keep the clone's default values.
            if (!pd.IsReadOnly)
            {
               DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(pd);
               if (dpd != null)
               {
                  // synchronize for dependency property
                  // In case of Foreground Etc dependency property can be "InheritedPropertyChanged" (PropertyChangedCallback)
                  // In our case Value is cloned with default value so use this method to have not default value of the initial
                  // DependencyObject cloned
                  Lanlavik.Windows.Controls.ExtendedDataGridUtils.SyncDependencyObjectProperty(objectOriginal, objectClone, dpd.DependencyProperty);
               }
               else
               {
                  // Plain CLR properties are assigned as they are, with no deep copy.
                  pd.SetValue(objectClone, pd.GetValue(objectOriginal));
               }
            }
         }

         // The event is static, so the sender is null; subscribers get both objects through the
         // args.
         _cloneCreatedHandlers.Invoke(null, new CloneCreatedEventArgs(objectOriginal, objectClone));

         return objectClone;
      }

      #endregion



      internal static void ResetIsReadOnlyHelperProperty(UIElement uiElement)
      {
         // UnsetValue is possibly seen as overloading the IsEnabled property when binding back and forth (this is a hack
         // to remove local value setting).
         uiElement.SetValue(IsReadOnlyHelperProperty, false);
      }

   }
   #endregion

   public class CloneCreatedEventArgs : WeakEventArgs
   {
      public object OriginalObject { get; internal set; }
      public object CloneObject { get; internal set; }

      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object")]
      public CloneCreatedEventArgs(object originalObject, object cloneObject)
      {
         OriginalObject = originalObject;
         CloneObject = cloneObject;
      }
   }

}
