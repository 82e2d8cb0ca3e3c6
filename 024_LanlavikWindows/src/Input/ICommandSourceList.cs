/*
 * Returns the commands of a source, each mapped to an associated object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Lanlavik.Windows.Input
{
  internal interface ICommandSourceList
  {
    Dictionary<ICommand, Object> GetCommands();
  }
}
