using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Règles des vues (dispositions enregistrées d'un écran).
    /// </summary>
    public static class ViewRule
    {
        /// <summary>
        /// The name of a view is mandatory and unique among the views of the same kind of the form; the view itself
        /// (same id) is not a duplicate, and the same name may stand in another kind.
        /// </summary>
        public static BusinessResult CheckName(Guid id, string name, ViewKind kind, IEnumerable<View> views)
        {
            BusinessResult result = new BusinessResult();
            if (string.IsNullOrWhiteSpace(name))
            {
                result.AddError(BusinessErrorKindsCore.View.NameMandatory, "Core.Common.Views.Errors.NameMandatory");
            }
            else if (views != null && views.Any(view => view.Id != id && view.Kind == kind && POStringHelper.AreEqual(view.Name, name)))
            {
                result.AddError(BusinessErrorKindsCore.View.NameExist, "Core.Common.Views.Errors.NameExist", name);
            }
            return result;
        }
    }
}
