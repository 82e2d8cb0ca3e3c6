using System;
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
    }
}
