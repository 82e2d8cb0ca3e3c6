using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using Lanlavik.Data.Totalization;


namespace System.Windows.Data
{
    /// <summary>
    /// Extensions (Nouvel API) pour l'objet <see cref="CollectionViewGroup"/>.
    /// </summary>
    public static class CollectionViewGroupExtensions
    {
        /// <summary>
        /// Each of these is resolved once, from the runtime type of the first group passed in. It
        /// is then reused for every later group.
        /// </summary>
        private static PropertyInfo _piParent;
        private static PropertyInfo _piGroupBy;

        /// <summary>
        /// Retourne le "Parent" du <see cref="CollectionViewGroup"/> sinon null.
        /// </summary>
        /// <param name="viewGroup">Instance à définir.</param>
        /// <returns>Retourne le "Parent" du groupe sinon null.</returns>
        public static CollectionViewGroup GetParent(this CollectionViewGroup viewGroup)
        {
            // Reads the non-public Parent property by reflection. This assumes the group's type
            // declares it; if not, the cached value stays null and GetValue fails.
            if (CollectionViewGroupExtensions._piParent == (PropertyInfo)null)
                CollectionViewGroupExtensions._piParent = ((object)viewGroup).GetType().GetProperty("Parent", BindingFlags.Instance | BindingFlags.NonPublic);
            return CollectionViewGroupExtensions._piParent.GetValue((object)viewGroup, (object[])null) as CollectionViewGroup;
        }
        /// <summary>
        /// Retourne la description du group <see cref="GroupDescription"/> sinon null.
        /// </summary>
        /// <param name="viewGroup">Instance à définir.</param>
        /// <returns>la description du group <see cref="GroupDescription"/>sinon null.</returns>
        public static GroupDescription GetGroupBy(this CollectionViewGroup viewGroup)
        {
            if (CollectionViewGroupExtensions._piGroupBy == (PropertyInfo)null)
                CollectionViewGroupExtensions._piGroupBy = ((object)viewGroup).GetType().GetProperty("GroupBy", BindingFlags.Instance | BindingFlags.NonPublic);
            return CollectionViewGroupExtensions._piGroupBy.GetValue((object)viewGroup, (object[])null) as GroupDescription;
        }
        /// <summary>
        /// Retourne la liste des critère du groupe à partir du niveau zéro.
        /// </summary>
        /// <param name="viewGroup">Instance à définir.</param>
        /// <returns>Retourne la liste des critère du groupe à partir du niveau zéro.</returns>
        public static IList<object> GetGroupCriterias(this CollectionViewGroup viewGroup)
        {
            // The walk goes from this group up towards the root, pushing the innermost name first.
            // For groups Root > "A" > "B", starting from "B" yields ["A", "B"].
            Stack<object> objectStack = new Stack<object>();
            for (CollectionViewGroup viewGroup1 = viewGroup; viewGroup1 != null; viewGroup1 = viewGroup1.GetParent())
            {
                // The walk stops at the group named "Root", which is never included in the
                // criteria.
                if (!HasSubLines(viewGroup1))
                    break;
                // A null name and a name whose text is the unset-value marker both become
                // DataTotalBase.NullCriteria, so they count as the same criterion.
                if (viewGroup1.Name == null || viewGroup1.Name.ToString() == "{DependencyProperty.UnsetValue}")
                    objectStack.Push((object)DataTotalBase.NullCriteria);
                else
                    objectStack.Push(viewGroup1.Name);
            }
            // Enumerating a Stack returns the last pushed item first, which puts the outermost
            // level at index zero.
            return objectStack.ToList<object>();
        }

        /// <summary>
        /// Retourne true si la ligne administrative n'est pas root(niveau zéro).
        /// </summary>
        /// <param name="currentGroup">Instance à définir.</param>
        private static bool HasSubLines(CollectionViewGroup currentGroup)
        {
            if (object.Equals(currentGroup.Name, (object)"Root"))
                return false;
            return true;
        }
    }
}
