/*
 * Removes, at shutdown, the entries still held in WPF's internal list of automation layout events
 * for the main window's dispatcher, reaching non-public framework types and members through
 * reflection. The first call finds that list and caches it behind a weak reference, and caches its
 * Count, CopyToArray and Remove members in static fields; later calls reuse them. Each lookup step
 * stops quietly when a type, member, window or value is missing, so the method then does nothing
 * instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
namespace Lanlavik.Windows
{
  /// <summary>
  /// Méthodes utilitaires liées à Automation
  /// </summary>
  public static class AutomationHelper
  {
    /// <summary>
    /// Defaults to true; when set to false, ClearAutomationEvents returns at once without any
    /// reflection.
    /// </summary>
    private static bool _shouldClearAutomationEvents = true;
    /// <summary>
    /// définit si l'on debranche les events à l'arrêt de l'appli (cf méthode ClearAutomationEvents)
    /// </summary>
    public static bool ShouldClearAutomationEvents { get { return _shouldClearAutomationEvents; } set { _shouldClearAutomationEvents = value; } }
    /// <summary>
    /// Weak so that this cached handle does not keep the framework's event list alive; once the
    /// target is collected, the next call looks the list up again.
    /// </summary>
    static WeakReference _automationEventsWeakRef = null;
    static PropertyInfo _countPropertyInfo = null;
    static MethodInfo _copyToArrayMethodInfo = null;
    static MethodInfo _removeMethodInfo = null;
    /// <summary>
    /// Débranche les events liés à Automation qui pourraient rester lors de la fermeture de l'application.
    /// </summary>
    public static void ClearAutomationEvents()
    {
      if (ShouldClearAutomationEvents)
      {
        // The search runs on the first call, or again after the weak reference has lost its
        // target.
        if (_automationEventsWeakRef == null || _automationEventsWeakRef.Target == null)
        {
          // The internal types are resolved in the assembly that defines RoutedEvent.
          Assembly WindowsBaseAssembly = typeof(RoutedEvent).Assembly;
          Type contextLayoutManagerType = WindowsBaseAssembly.GetType("System.Windows.ContextLayoutManager");
          if (contextLayoutManagerType != null)
          {
            MethodInfo contextLayoutManagerFromMethodInfo = contextLayoutManagerType.GetMethod("From", BindingFlags.NonPublic | BindingFlags.Static);
            // Without a current application and main window there is no dispatcher to pass to
            // From, so nothing is cached and the removal block below is skipped.
            if (contextLayoutManagerFromMethodInfo != null && Application.Current != null && Application.Current.MainWindow != null)
            {
              object contextLayoutManagerFromObject = contextLayoutManagerFromMethodInfo.Invoke(null, new object[] { Application.Current.MainWindow.Dispatcher });
              if (contextLayoutManagerFromObject != null)
              {
                PropertyInfo automationEventsPropertyInfo = contextLayoutManagerType.GetProperty("AutomationEvents", BindingFlags.NonPublic | BindingFlags.Instance);
                if (automationEventsPropertyInfo != null)
                {
                  object automationEventsObject = automationEventsPropertyInfo.GetValue(contextLayoutManagerFromObject, null);
                  if (automationEventsObject != null)
                  {
                    _automationEventsWeakRef = new WeakReference(automationEventsObject);
                    //recherche de la propriété de comptage des events
                    Type layoutEventListType = WindowsBaseAssembly.GetType("System.Windows.LayoutEventList");
                    if (layoutEventListType != null)
                    {
                      // Each member info is resolved only once and is kept even when the list
                      // itself is looked up again.
                      if (_countPropertyInfo == null)
                      {
                        _countPropertyInfo = layoutEventListType.GetProperty("Count", BindingFlags.Instance | BindingFlags.NonPublic);
                      }
                      if (_copyToArrayMethodInfo == null)
                      {
                        _copyToArrayMethodInfo = layoutEventListType.GetMethod("CopyToArray", BindingFlags.NonPublic | BindingFlags.Instance);
                      }
                      if (_removeMethodInfo == null)
                      {
                        _removeMethodInfo = layoutEventListType.GetMethod("Remove", BindingFlags.NonPublic | BindingFlags.Instance);
                      }
                    }
                  }
                }
              }
            }
          }
        }
        // All four cached items must be present; any failed lookup above leaves one of them null
        // and makes the call a no-op.
        if (_automationEventsWeakRef != null && _automationEventsWeakRef.Target != null && _countPropertyInfo != null && _copyToArrayMethodInfo != null && _removeMethodInfo != null)
        {
          int count = (int)_countPropertyInfo.GetValue(_automationEventsWeakRef.Target, null);
          // A count of zero skips the reflective copy and removal calls.
          if (count > 0)
          {
            // The loop walks the object returned by CopyToArray, while each Remove call acts on
            // the list object itself.
            IEnumerable l = _copyToArrayMethodInfo.Invoke(_automationEventsWeakRef.Target, null) as IEnumerable;
            foreach (object o in l)
            {
              _removeMethodInfo.Invoke(_automationEventsWeakRef.Target, new object[] { o });
            }
          }
        }
      }
    }
  }
}
