/*
 * Lets a descriptor report, through GetViewType, the view Type it applies to.
 */
using System;

namespace Lanlavik.Windows.Data.PropertyDescription
{
  internal interface IPropertyDescriptorTypeProvider
  {
    Type GetViewType();
  }
}
