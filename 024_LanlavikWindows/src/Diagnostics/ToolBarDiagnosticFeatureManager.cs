using System.Collections.Generic;
using Lanlavik.Windows.Input;

namespace Lanlavik.Windows.Diagnostics
{
    /// <summary>
    /// The diagnostic features registered by the application, in their ribbon groups, and the diagnostics tab built
    /// from them.
    /// </summary>
    public static class ToolBarDiagnosticFeatureManager
    {
        private static readonly List<ToolBarDiagnosticFeatureGroup> _groups = new List<ToolBarDiagnosticFeatureGroup>();
        private static readonly List<ToolBarDiagnosticFeatureBase> _features = new List<ToolBarDiagnosticFeatureBase>();

        /// <summary>
        /// Adds a group of the tab; the groups show in the order they are registered.
        /// </summary>
        public static void RegisterGroup(ToolBarDiagnosticFeatureGroup group)
        {
            if (!_groups.Contains(group))
            {
                _groups.Add(group);
            }
        }

        /// <summary>
        /// Adds a feature to its group (<see cref="ToolBarDiagnosticFeatureBase.RibbonGroup"/>).
        /// </summary>
        public static void Register(ToolBarDiagnosticFeatureBase feature)
        {
            _features.Add(feature);
        }

        /// <summary>
        /// The diagnostics tab: one group per registered group holding its features, in their order; features
        /// without a registered group come in a last group without title. Empty groups are left out.
        /// </summary>
        public static ToolBarTabAction GetToolBarTabAction(string title)
        {
            ToolBarTabAction tab = new ToolBarTabAction { Header = title };
            List<ToolBarDiagnosticFeatureGroup> groups = new List<ToolBarDiagnosticFeatureGroup>(_groups);
            groups.Add(null);
            foreach (ToolBarDiagnosticFeatureGroup group in groups)
            {
                ToolBarGroupAction groupAction = new ToolBarGroupAction();
                if (group != null)
                {
                    groupAction.Header = group.Name;
                }
                foreach (ToolBarDiagnosticFeatureBase feature in _features)
                {
                    bool inGroup = group != null ? feature.RibbonGroup == group : !_groups.Contains(feature.RibbonGroup);
                    if (inGroup)
                    {
                        groupAction.Controls.Add(feature.CreateToolBarElement());
                    }
                }
                if (groupAction.Controls.Count > 0)
                {
                    tab.Groups.Add(groupAction);
                }
            }
            return tab;
        }
    }
}
