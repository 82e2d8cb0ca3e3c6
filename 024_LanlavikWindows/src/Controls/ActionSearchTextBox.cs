/*
 * Turns typing into a filtered, flat list of actions drawn from a tree of actions. On each text
 * change, every action in ItemsSource is walked depth-first, and only leaf actions whose header
 * contains the typed text are kept. The result is published through the read-only FilteredItems,
 * which is set to null when HasText is false or there is no source. Clicking the search image in
 * the template clears the text, which runs the filtering path again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanlavik.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Collections;
using System.Globalization;

namespace Lanlavik.Windows.Controls
{
    public class ActionSearchTextBox : ExtendedTextBox
    {
        /// <summary>
        /// Dependency property qui a pour but de gérer la source de la recherche
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ActionSearchTextBox), new UIPropertyMetadata(null));
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set
            {
                // Assigning null clears the local value instead of storing null, so a style or the
                // default value can apply again.
                if (value == null)
                {
                    ClearValue(ItemsSourceProperty);
                }
                else
                {
                    SetValue(ItemsSourceProperty, value);
                }
            }
        }

        /// <summary>
        /// Dependency property qui a pour but de gérer les résultats de la recherche
        /// </summary>
        internal static readonly DependencyPropertyKey FilteredItemsPropertyKey = DependencyProperty.RegisterReadOnly("FilteredItems", typeof(IEnumerable), typeof(ActionSearchTextBox), new UIPropertyMetadata(null));
        public static readonly DependencyProperty FilteredItemsProperty = FilteredItemsPropertyKey.DependencyProperty;
        public IEnumerable FilteredItems
        {
            get => (IEnumerable)GetValue(FilteredItemsProperty);
            private set => SetValue(FilteredItemsPropertyKey, value);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (HasText && ItemsSource != null)
            {
                List<Input.Action> filteredList = new List<Input.Action>();
                // Each element is cast to Input.Action, so a source holding any other type throws
                // InvalidCastException here.
                foreach (Input.Action item in ItemsSource)
                {
                    AddFilteredItems(item, filteredList);
                }

                // When nothing matches, a single disabled entry with the localized empty-result
                // text is shown instead of an empty list.
                if(filteredList.Count == 0)
                {
                    filteredList.Add(new Input.Action { Header = FrameworkResources.Instance.GetString("Controls.EmptySearchResult"), IsEnabled=false });
                }
                // A new list is built on every keystroke, so bindings always see a changed value.
                FilteredItems = filteredList;
            }
            else
            {
                FilteredItems = null;
            }
        }

        private void AddFilteredItems(Input.Action actionSource, List<Input.Action> filteredItems)
        {
            // A parent with children is never added itself; only its matching descendants are
            // added, all flattened into one list.
            if (actionSource.HasItems)
            {
                foreach (Input.Action item in actionSource.Items)
                {
                    AddFilteredItems(item, filteredItems);
                }
            }
            else
            {

                // On vérifie que le header contient le texte recherché pour l'ajouter ensuite à la liste
                if (actionSource.Header != null && actionSource.Header.ToString().ToLower(CultureInfo.CurrentCulture).Replace("_", string.Empty).Contains(Text.ToLower(CultureInfo.CurrentCulture)))
                {
                    // Example: the header "_Open File" becomes "open file", so typing "OpEn"
                    // matches. Underscores in the typed text are kept, so typing "_o" does not
                    // match.
                    filteredItems.Add(actionSource);
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // un clic sur l'image de recherche efface le texte
            if (Template.FindName("PART_ImageSearch", this) is Image imageAction)
            {
                imageAction.MouseDown += new MouseButtonEventHandler(imageSearch_MouseDown);
            }
        }

        #region private methods

        private void imageSearch_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Setting Text raises OnTextChanged, which recomputes FilteredItems.
            Text = string.Empty;
        }
        #endregion
    }
}
