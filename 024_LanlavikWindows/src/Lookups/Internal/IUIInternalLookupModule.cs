/*
 * Internal module that can save its current params as the default and reset them back to the
 * default params.
 */
using System.Windows.Automation.Peers;
using Lanlavik.Windows.Controls;
using System.Windows.Controls;
using Lanlavik.Windows.Controls.Primitives;
using Lanlavik.Windows.Lookups.Internal.Events;

namespace Lanlavik.Windows.Lookups.Internal
{
  internal interface IUIInternalLookupModule : IInternalLookupModule
  {
    void SaveCurrentParamsAsDefault();
    void ResetDefaultParams();
  }
}
