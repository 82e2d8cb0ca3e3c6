/*
 * Read-only access to the ICommand a ribbon command source carries.
 */
using System.Windows.Input;

namespace Lanlavik.Windows.Input
{
  internal interface IExtendedRibbonCommandSource
  {
    ICommand Command { get; }
  }
}
