using System;
using System.Collections.Generic;
using Lanlavik.Windows.Input.Primitives;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// The registry of the application's actions: actions by name and by id, and the toolbar actions by their toolbar
    /// id, so that a toolbar source (a form's contextual tab, group or control placed by id) is given the action of the
    /// same id as its child, whichever of the two registers first.
    /// </summary>
    public sealed class ActionManager
    {
        private static readonly ActionManager _instance = new ActionManager();

        private readonly Dictionary<string, ActionBase> _namedActions = new Dictionary<string, ActionBase>(StringComparer.Ordinal);
        private readonly Dictionary<string, Action> _actions = new Dictionary<string, Action>(StringComparer.Ordinal);
        private readonly Dictionary<string, List<ActionSource>> _actionSources = new Dictionary<string, List<ActionSource>>(StringComparer.Ordinal);
        private readonly Dictionary<string, ToolBarControlActionBase> _controlActions = new Dictionary<string, ToolBarControlActionBase>(StringComparer.Ordinal);
        private readonly Dictionary<string, List<ToolBarControlActionSource>> _controlSources = new Dictionary<string, List<ToolBarControlActionSource>>(StringComparer.Ordinal);
        private readonly Dictionary<string, ToolBarGroupAction> _groupActions = new Dictionary<string, ToolBarGroupAction>(StringComparer.Ordinal);
        private readonly Dictionary<string, List<ToolBarGroupActionSource>> _groupSources = new Dictionary<string, List<ToolBarGroupActionSource>>(StringComparer.Ordinal);
        private readonly Dictionary<string, ToolBarTabAction> _tabActions = new Dictionary<string, ToolBarTabAction>(StringComparer.Ordinal);
        private readonly Dictionary<string, List<ToolBarTabActionSource>> _tabSources = new Dictionary<string, List<ToolBarTabActionSource>>(StringComparer.Ordinal);

        private ActionManager()
        {
        }

        public static ActionManager Instance
        {
            get { return _instance; }
        }

        /// <summary>Registers <paramref name="action"/> under its name; a later action of the same name replaces it.</summary>
        public void RegisterNamedAction(ActionBase action)
        {
            _namedActions[action.Name] = action;
        }

        /// <summary>The action registered under <paramref name="name"/>; null when none.</summary>
        public ActionBase GetActionByName(string name)
        {
            ActionBase action;
            return name != null && _namedActions.TryGetValue(name, out action) ? action : null;
        }

        /// <summary>Registers <paramref name="action"/> under its action id.</summary>
        public void RegisterAction(Action action)
        {
            Register(_actions, _actionSources, action.ActionId, action, (source, child) => source.Child = child);
        }

        /// <summary>Removes the action registered under the id of <paramref name="action"/>, when it is that one.</summary>
        public void UnregisterAction(Action action)
        {
            Action registered;
            if (action != null && _actions.TryGetValue(action.ActionId, out registered) && registered == action)
            {
                _actions.Remove(action.ActionId);
            }
        }

        internal void RegisterActionSource(ActionSource source)
        {
            RegisterSource(_actions, _actionSources, source.ActionId, source, (s, child) => s.Child = child);
        }

        internal void RegisterToolBarControlAction(ToolBarControlActionBase action)
        {
            Register(_controlActions, _controlSources, action.ToolBarActionId, action, (source, child) => source.Child = child);
        }

        internal void UnregisterToolBarControlAction(string toolBarActionId)
        {
            _controlActions.Remove(toolBarActionId);
        }

        internal void RegisterToolBarControlSource(ToolBarControlActionSource source)
        {
            RegisterSource(_controlActions, _controlSources, source.ToolBarActionId, source, (s, child) => s.Child = child);
        }

        internal void RegisterToolBarGroupAction(ToolBarGroupAction action)
        {
            Register(_groupActions, _groupSources, action.ToolBarActionId, action, (source, child) => source.Child = child);
        }

        internal void UnregisterToolBarGroupAction(string toolBarActionId)
        {
            _groupActions.Remove(toolBarActionId);
        }

        internal void RegisterToolBarGroupSource(ToolBarGroupActionSource source)
        {
            RegisterSource(_groupActions, _groupSources, source.ToolBarActionId, source, (s, child) => s.Child = child);
        }

        internal void RegisterToolBarTabAction(ToolBarTabAction action)
        {
            Register(_tabActions, _tabSources, action.ToolBarActionId, action, (source, child) => source.Child = child);
        }

        internal void UnregisterToolBarTabAction(string toolBarActionId)
        {
            _tabActions.Remove(toolBarActionId);
        }

        internal void RegisterToolBarTabSource(ToolBarTabActionSource source)
        {
            RegisterSource(_tabActions, _tabSources, source.ToolBarActionId, source, (s, child) => s.Child = child);
        }

        /// <summary>
        /// Registers an action under its toolbar id and gives it to the sources waiting for that id.
        /// </summary>
        private static void Register<TAction, TSource>(Dictionary<string, TAction> actions, Dictionary<string, List<TSource>> sources,
            string id, TAction action, System.Action<TSource, TAction> link)
        {
            actions[id] = action;
            List<TSource> waiting;
            if (sources.TryGetValue(id, out waiting))
            {
                foreach (TSource source in waiting)
                {
                    link(source, action);
                }
            }
        }

        /// <summary>
        /// Registers a source under its toolbar id; it is given the action of that id now, or when it registers.
        /// </summary>
        private static void RegisterSource<TAction, TSource>(Dictionary<string, TAction> actions, Dictionary<string, List<TSource>> sources,
            string id, TSource source, System.Action<TSource, TAction> link)
        {
            List<TSource> waiting;
            if (!sources.TryGetValue(id, out waiting))
            {
                waiting = new List<TSource>();
                sources.Add(id, waiting);
            }
            if (!waiting.Contains(source))
            {
                waiting.Add(source);
            }
            TAction action;
            if (actions.TryGetValue(id, out action))
            {
                link(source, action);
            }
        }
    }
}
