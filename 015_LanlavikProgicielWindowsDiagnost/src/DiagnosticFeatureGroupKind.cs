/*
 * Defines the shared toolbar groups under which diagnostic features are placed. Each group is
 * created once, when the class is first used, and takes its display name from the framework
 * resource string whose key is given here.
 */
using Lanlavik;
using Lanlavik.Windows.Diagnostics;
namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    static class DiagnosticFeatureGroupKind
    {
        /// <summary>
        /// Each field holds a single group instance, so every feature that assigns the same field
        /// shares that one group object.
        /// </summary>
        public static ToolBarDiagnosticFeatureGroup Visual =
            new ToolBarDiagnosticFeatureGroup { Name = FrameworkResources.Instance.GetString("//DiagnosticFeatureResources.Common.FeatureGroupVisual") };
        public static ToolBarDiagnosticFeatureGroup Service =
            new ToolBarDiagnosticFeatureGroup { Name = FrameworkResources.Instance.GetString("//DiagnosticFeatureResources.Common.FeatureGroupService") };
        public static ToolBarDiagnosticFeatureGroup VisualPreview =
            new ToolBarDiagnosticFeatureGroup { Name = FrameworkResources.Instance.GetString("//DiagnosticFeatureResources.Common.FeatureGroupVisualPreview") };
        public static ToolBarDiagnosticFeatureGroup ServicePreview =
            new ToolBarDiagnosticFeatureGroup { Name = FrameworkResources.Instance.GetString("//DiagnosticFeatureResources.Common.FeatureGroupServicePreview") };
        /// <summary>
        /// The names are read once, at static initialization, so later changes to the resources do
        /// not update groups that already exist.
        /// </summary>
        public static ToolBarDiagnosticFeatureGroup Common =
            new ToolBarDiagnosticFeatureGroup { Name = FrameworkResources.Instance.GetString("//DiagnosticFeatureResources.Common.FeatureGroupCommon") };
        public static ToolBarDiagnosticFeatureGroup Test =
            new ToolBarDiagnosticFeatureGroup { Name = FrameworkResources.Instance.GetString("//DiagnosticFeatureResources.Common.FeatureGroupTest") };
    }

}
