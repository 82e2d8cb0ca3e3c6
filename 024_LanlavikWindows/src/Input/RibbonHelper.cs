using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data.Input;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Class providing some usefull methods to record specific Ribbon statistics.
    /// </summary>
    public static class RibbonHelper
    {
        /// <summary>
        /// Static, so it is shared by the whole process and keyed by action id. Dictionary is not
        /// synchronized, so it is meant for use from one thread.
        /// </summary>
        private static Dictionary<string, ActionUseData> _actionsCollection = new Dictionary<string, ActionUseData>();
        private static bool _activatedTracing = false;
        
        /// <summary>
        /// For advanced users only. Specify if records must be saved or not.
        /// </summary>
        public static bool ActivateTracing
        {
            get { return _activatedTracing; }
            set { _activatedTracing = value; }
        }

        /// <summary>
        /// Save the action executed in a datastructure symbolizing the actions used.
        /// </summary>
        /// <param name="actionId">The action to save.</param>
        public static void RecordExecutedAction(string actionId)
        {
            ActionUseData value;
            // First use creates the entry, so counts start at 1.
            if (!_actionsCollection.TryGetValue(actionId, out value))
            {
                value = new ActionUseData { Id = actionId };
                _actionsCollection.Add(actionId, value);
            }
            value.NbExecuted++;
            value.LastDate = System.DateTime.Now;
        }

        /// <summary>
        /// Load the list of user action used.
        /// </summary>
        /// <param name="listAction">List of user action</param>
        public static void LoadActions(List<ActionUseData> listAction)
        {
            if (listAction != null && listAction.Count > 0)
            {
                foreach (var action in listAction)
                {
                    // Add throws on an id that is already present, so load before recording and
                    // after clearing.
                    _actionsCollection.Add(action.Id, action);
                }
            }
        }

        /// <summary>
        /// Get all action used by the user.
        /// </summary>
        /// <returns>All user action used.</returns>
        public static IEnumerable<ActionUseData> GetAllUsedActions()
        {
            // A live view of the dictionary. Recording while enumerating throws.
            return _actionsCollection.Values.AsEnumerable();
        }

        /// <summary>
        /// Provide the last used action.
        /// </summary>
        /// <param name="nbActions">The number of last action to take into account.</param>
        /// <returns>The action used.</returns>
        public static IEnumerable<ActionUseData> GetLastActions(int nbActions)
        {
            // Most recent first. A count larger than the total returns them all, and zero or less
            // returns none.
            return _actionsCollection.Values.OrderByDescending(item => item.LastDate).Take(nbActions);
        }

        /// <summary>
        /// Provide the most used action.
        /// </summary>
        /// <param name="nbActions">The number of best action to take into account.</param>
        /// <returns>The more used action.</returns>
        public static IEnumerable<ActionUseData> GetMostUsedActions(int nbActions)
        {
            // Ties keep their dictionary order, because OrderByDescending is a stable sort.
            return _actionsCollection.Values.OrderByDescending(item => item.NbExecuted).Take(nbActions);
        }

        /// <summary>
        /// Clear all records.
        /// </summary>
        public static void ClearActionRecords()
        {
            _actionsCollection.Clear();
        }
    }
}
