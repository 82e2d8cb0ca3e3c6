/*
 * Validates culling cause families and tells whether any culling cause still refers to a given
 * family.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// rules pour CullingCauseFamily
    /// </summary>
    public static class CullingCauseFamilyRule
    {
        /// <summary>
        /// Only the name is mandatory. The result is read from br as a whole.
        /// </summary>
        public static bool IsValid(CullingCauseFamily entity, BusinessResult br)
        {
            if (entity == null) throw new ArgumentNullException("entity");
            if (br == null) throw new ArgumentNullException("br");

            if (string.IsNullOrEmpty(entity.Name)) br.AddError(() => entity.Name, BusinessErrorKindsCore.CullingCauseFamilyNameUnknown, "Core.Breeding.Errors.MandatoryName");
            
            return br.IsSuccess;
        }

        /// <summary>
        /// Returns true as soon as one cause's FamilyId equals the family id. An empty list gives
        /// false.
        /// </summary>
        public static bool IsUsed(CullingCauseFamily entity, List<CullingCause> causes)
        {
            return causes.FirstOrDefault(cause => cause.FamilyId.IsEqual(entity.Id)) != null;
        }
    }
}
