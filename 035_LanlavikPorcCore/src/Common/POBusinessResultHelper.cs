using System;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common
{
    /// <summary>
    /// Outils sur les résultats métier des règles Porc.
    /// </summary>
    public static class POBusinessResultHelper
    {
        /// <summary>
        /// Rattache les violations d'un résultat à la propriété lue par l'expression (ex. <c>() => sevrage.Date</c>),
        /// pour que l'écran les montre sur ce champ ; le résultat rendu est à fusionner dans celui de l'appelant.
        /// </summary>
        public static BusinessResult MergeViolationsOnProperty<T>(Expression<Func<T>> property, BusinessResult result)
        {
            BusinessResult merged = new BusinessResult();
            if (result == null)
            {
                return merged;
            }
            Expression body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            string propertyName = body is MemberExpression member ? member.Member.Name : null;
            foreach (BusinessViolation violation in result.Violations)
            {
                violation.PropertyName = propertyName;
                merged.Add(violation);
            }
            return merged;
        }

        /// <summary>
        /// <see cref="MergeViolationsOnProperty{T}(Expression{Func{T}}, BusinessResult)"/> called on the result.
        /// </summary>
        public static BusinessResult MergeViolationsOnProperty<T>(this BusinessResult result, Expression<Func<T>> property)
        {
            return MergeViolationsOnProperty(property, result);
        }

        /// <summary>
        /// Files the violations held at the top level of <paramref name="result"/> under the entity of <paramref name="view"/>
        /// (on their property when they name one), so that the screen shows them on that view; the result is returned.
        /// </summary>
        public static TResult ChangeViolationsPath<TResult>(this TResult result, IEditableAdapterBase view) where TResult : BusinessResult
        {
            if (result == null || view == null || view.Entity == null)
            {
                return result;
            }
            foreach (BusinessViolation violation in result.Violations.ToList())
            {
                result.Violations.Remove(violation);
                if (string.IsNullOrEmpty(violation.PropertyName))
                {
                    result.EntitiesRef[view.Entity].Violations.Add(violation);
                }
                else
                {
                    result.EntitiesRef[view.Entity].PropertiesRef[violation.PropertyName].Violations.Add(violation);
                }
            }
            return result;
        }
    }
}
