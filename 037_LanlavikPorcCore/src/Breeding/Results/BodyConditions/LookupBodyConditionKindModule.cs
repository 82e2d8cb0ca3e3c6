/*
 * Enum lookup of body-condition kinds that offers only the kinds supplied in its parameters, when
 * any are given.
 */
#region Using directives

using System.Collections.Generic;
using System.Linq;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    public class LookupBodyConditionKindModule : Lanlavik.Windows.Lookups.EnumLookupModule<LookupBodyConditionKindModule, BodyConditionKind, BodyConditionKindParams>
    {
        #region Protected Methods

        protected override IEnumerable<BodyConditionKind> LoadValues()
        {
            // Falls back to the base values whenever Params, its entity or its kind list is null
            // or empty.
            if ((Params != null) && Params.Entity != null && Params.Entity.Kinds != null && Params.Entity.Kinds.Any())
            {
                return Params.Entity.Kinds;
            }

            return base.LoadValues();
        }
        #endregion
    }
}
