using System;
using System.Windows;

namespace Lanlavik.Progiciel.Windows
{
    /// <summary>
    /// The data source an element (a column, a selection box) shows, declared on it: the view type, the path of its
    /// view from the element and the path of the value in the view, and whether the element selects the item.
    /// </summary>
    public static class DataSourceAttach
    {
        public static readonly DependencyProperty SourceTypeProperty = DependencyProperty.RegisterAttached("SourceType", typeof(Type), typeof(DataSourceAttach));

        public static readonly DependencyProperty SourceTypePathProperty = DependencyProperty.RegisterAttached("SourceTypePath", typeof(string), typeof(DataSourceAttach));

        public static readonly DependencyProperty SourcePathProperty = DependencyProperty.RegisterAttached("SourcePath", typeof(string), typeof(DataSourceAttach));

        public static readonly DependencyProperty IsForSelectionProperty = DependencyProperty.RegisterAttached("IsForSelection", typeof(bool), typeof(DataSourceAttach), new PropertyMetadata(false));

        public static Type GetSourceType(DependencyObject obj) { return (Type)obj.GetValue(SourceTypeProperty); }

        public static void SetSourceType(DependencyObject obj, Type value) { obj.SetValue(SourceTypeProperty, value); }

        public static string GetSourceTypePath(DependencyObject obj) { return (string)obj.GetValue(SourceTypePathProperty); }

        public static void SetSourceTypePath(DependencyObject obj, string value) { obj.SetValue(SourceTypePathProperty, value); }

        public static string GetSourcePath(DependencyObject obj) { return (string)obj.GetValue(SourcePathProperty); }

        public static void SetSourcePath(DependencyObject obj, string value) { obj.SetValue(SourcePathProperty, value); }

        public static bool GetIsForSelection(DependencyObject obj) { return (bool)obj.GetValue(IsForSelectionProperty); }

        public static void SetIsForSelection(DependencyObject obj, bool value) { obj.SetValue(IsForSelectionProperty, value); }
    }

    /// <summary>
    /// User settings declared on an element: whether it is the root of a lookup whose settings (columns, sizes) are
    /// kept for the user.
    /// </summary>
    public static class UserSettings
    {
        public static readonly DependencyProperty IsRootLookupProperty = DependencyProperty.RegisterAttached("IsRootLookup", typeof(bool), typeof(UserSettings), new PropertyMetadata(false));

        public static bool GetIsRootLookup(DependencyObject obj) { return (bool)obj.GetValue(IsRootLookupProperty); }

        public static void SetIsRootLookup(DependencyObject obj, bool value) { obj.SetValue(IsRootLookupProperty, value); }
    }
}
