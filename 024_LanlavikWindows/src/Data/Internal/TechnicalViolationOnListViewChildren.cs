/*
 * Records, for one list property, which child items are in error and under which of their property
 * names. The constructor seeds the map with the first child, AddChildrenInViolation adds more, and
 * RefreshChildrenInViolation prunes names whose violations are gone and drops children left with
 * none. Only data grids and the extended tab control report that they display it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using System.Windows;
using Microsoft.Windows.Controls;

namespace Lanlavik.Windows.Data.Internal
{
    internal class TechnicalViolationOnListViewChildren : TechnicalViolation
    {
        #region Instance constructor

        /// <summary>
        /// Error code -1, the technical message key and a null entity key are passed up; the
        /// violation's property is the child's owner property, the list holding it.
        /// </summary>
        public TechnicalViolationOnListViewChildren(IOwnedBindableObjectBase childSourceInError, string propertyName)
            : base(-1, TechnicalMessage, null, childSourceInError.OwnerPropertyName , BusinessViolationLevel.Error, ResourceTypes.Windows)
        {
            AddChildrenInViolation(childSourceInError, propertyName);
        }

        #endregion

        #region Internal properties

        /// <summary>
        /// Created lazily, once, as a read-only wrapper over the live dictionary, so it reflects
        /// later additions and removals.
        /// </summary>
        internal ReadOnlyDictionary<IOwnedBindableObjectBase, HashSet<string>> ChildrenInViolation
        {
            get
            {
                if (_readOnlyChildrenInViolation == null)
                {
                    _readOnlyChildrenInViolation = new ReadOnlyDictionary<IOwnedBindableObjectBase, HashSet<string>>(_childrenInViolation);
                }
                return _readOnlyChildrenInViolation;
            }
        }

        #endregion

        #region Public methods

        public void AddChildrenInViolation(IOwnedBindableObjectBase childSourceInViolation, string propertyName)
        {
            HashSet<string> childPropertyNameInViolation;
            // Lookup goes through the read-only view, but new entries go into the underlying
            // dictionary.
            if (!ChildrenInViolation.TryGetValue(childSourceInViolation, out childPropertyNameInViolation))
            {
                childPropertyNameInViolation = new HashSet<string>();
                _childrenInViolation.Add(childSourceInViolation, childPropertyNameInViolation);
            }
            // A name already recorded for this child is ignored, so duplicates leave the set
            // unchanged.
            if (!childPropertyNameInViolation.Contains(propertyName))
                childPropertyNameInViolation.Add(propertyName);
        }

        /// <summary>
        /// Children not in the map, or not views, keep their names untouched, apart from the empty
        /// check.
        /// </summary>
        public void RefreshChildrenInViolation(IOwnedBindableObjectBase childSourceInViolation)
        {
            HashSet<string> childPropertyNameInViolation;
            if (ChildrenInViolation.TryGetValue(childSourceInViolation, out childPropertyNameInViolation))
            {
                if (childPropertyNameInViolation.Any())
                {
                    IViewBase viewBaseInError = childSourceInViolation as IViewBase;
                    if (viewBaseInError != null)
                    {
                        // A copy is pruned so the set is not changed while its names are being
                        // matched.
                        HashSet<string> childPropertyNameInErrorToRemove = new HashSet<string>(childPropertyNameInViolation);
                        // Example: recorded {A, B}, violations only for A, so B is removed and {A}
                        // remains.
                        foreach (BusinessViolationCollection item in viewBaseInError.PropertiesViolations.Keys)
                        {
                            if (childPropertyNameInViolation.Contains(item.PropertyName))
                                childPropertyNameInErrorToRemove.Remove(item.PropertyName);
                        }

                        foreach (string childPropertyNameInError in childPropertyNameInErrorToRemove)
                        {
                            childPropertyNameInViolation.Remove(childPropertyNameInError);
                        }
                    }
                }
                // When no names remain, the child leaves the map and no longer counts as in error.
                if (childPropertyNameInViolation.IsEmpty())
                    _childrenInViolation.Remove(childSourceInViolation);
            }
        }

        #endregion

        #region Overrides of TechnicalViolation

        public override bool IsComponentHandleViolation(FrameworkElement component)
        {
            if (component is DataGrid || component is System.Windows.Controls.DataGrid || component is Lanlavik.Windows.Controls.ExtendedTabControl)
                return true;

            return false;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Resource key passed as the violation's message id.
        /// </summary>
        internal const string TechnicalMessage = "ElementsListInError";

        private ReadOnlyDictionary<IOwnedBindableObjectBase, HashSet<string>> _readOnlyChildrenInViolation = null;

        private readonly Dictionary<IOwnedBindableObjectBase, HashSet<string>> _childrenInViolation = new Dictionary<IOwnedBindableObjectBase, HashSet<string>>();

        #endregion
    }
}
