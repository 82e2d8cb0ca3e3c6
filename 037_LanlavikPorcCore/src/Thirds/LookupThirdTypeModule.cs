/*
 * Supplies the values for the third-type lookup: Client, Intervener and Supplier come first in
 * that order, and None is added last only when the module's parameter entity has IsNoneVisible
 * set.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Thirds
{
    public class LookupThirdTypeModule : EnumLookupModule<LookupThirdTypeModule, ThirdType, ThirdTypeParams>
    {
        protected override IEnumerable<ThirdType> LoadValues()
        {
            List<ThirdType> list = new List<ThirdType>();
            list.Add(ThirdType.Client);
            list.Add(ThirdType.Intervener);
            list.Add(ThirdType.Supplier);
            if (Params.Entity.IsNoneVisible)
            {
                list.Add(ThirdType.None);
            }
            return list;
        }
    }
}
