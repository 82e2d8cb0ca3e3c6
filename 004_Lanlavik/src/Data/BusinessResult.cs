using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Lanlavik.Data.Internal;

namespace Lanlavik.Data
{
    /// <summary>
    /// The outcome of a business operation: the violations it raised. It succeeds while it holds no error.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data")]
    public class BusinessResult
    {
        [DataMember]
        private BusinessViolationCollection _violations;

        /// <summary>
        /// Gets the violations of the result.
        /// </summary>
        public BusinessViolationCollection Violations
        {
            get { return _violations ?? (_violations = new BusinessViolationCollection()); }
        }

        [DataMember]
        private EntityRefCollection _entitiesRef;

        /// <summary>
        /// Gets the violations filed by entity (and by property of an entity).
        /// </summary>
        public EntityRefCollection EntitiesRef
        {
            get { return _entitiesRef ?? (_entitiesRef = new EntityRefCollection()); }
        }

        /// <summary>
        /// The violations of the result and those filed by entity.
        /// </summary>
        private IEnumerable<BusinessViolation> Every
        {
            get
            {
                IEnumerable<BusinessViolation> own = _violations ?? Enumerable.Empty<BusinessViolation>();
                return _entitiesRef == null ? own : own.Concat(_entitiesRef.SelectMany(entityRef => entityRef.AllViolations()));
            }
        }

        /// <summary>
        /// Gets whether the result holds no error (warnings and information do not fail it).
        /// </summary>
        public bool IsSuccess
        {
            get { return Every.All(v => v.Level != BusinessViolationLevel.Error); }
        }

        /// <summary>
        /// Gets whether the result holds any violation, whatever its level.
        /// </summary>
        public bool HasViolations()
        {
            return Every.Any();
        }

        /// <summary>
        /// Gets whether the result holds a violation of the error kind.
        /// </summary>
        public bool HasViolations(int errorKind)
        {
            return Every.Any(v => v.ErrorKind == errorKind);
        }

        /// <summary>
        /// Gets whether the result holds a violation of the level.
        /// </summary>
        public bool HasViolations(BusinessViolationLevel level)
        {
            return Every.Any(v => v.Level == level);
        }

        /// <summary>
        /// Gets all the violations of the result (a copy).
        /// </summary>
        public BusinessViolationCollection AllViolations()
        {
            var all = new BusinessViolationCollection();
            foreach (BusinessViolation violation in Every)
            {
                all.Add(violation);
            }
            return all;
        }

        /// <summary>
        /// Gets the violations of the error kind.
        /// </summary>
        public IList<BusinessViolation> AllViolations(int errorKind)
        {
            return Every.Where(v => v.ErrorKind == errorKind).ToList();
        }

        /// <summary>
        /// Gets the errors of the result.
        /// </summary>
        public IList<BusinessViolation> AllErrors()
        {
            return Every.Where(v => v.Level == BusinessViolationLevel.Error).ToList();
        }

        /// <summary>
        /// Gets the warnings of the result.
        /// </summary>
        public IList<BusinessViolation> AllWarnings()
        {
            return Every.Where(v => v.Level == BusinessViolationLevel.Warning).ToList();
        }

        /// <summary>
        /// Gets the messages of all violations, one a line.
        /// </summary>
        public string GetAllViolationMessages()
        {
            return string.Join(Environment.NewLine, Every.Select(v => v.Message));
        }

        /// <summary>
        /// Gets the messages of the violations of one error kind, one per line.
        /// </summary>
        public string GetAllViolationMessages(int errorKind)
        {
            return string.Join(Environment.NewLine, Every.Where(v => v.ErrorKind == errorKind).Select(v => v.Message));
        }

        /// <summary>
        /// Adds the violations of another result to this one (a null or the same result adds nothing).
        /// </summary>
        public void Merge(BusinessResult businessResult)
        {
            if (businessResult == null || ReferenceEquals(businessResult, this) || !businessResult.HasViolations())
            {
                return;
            }
            foreach (BusinessViolation violation in businessResult.Violations.ToList())
            {
                Violations.Add(violation);
            }
            if (businessResult._entitiesRef != null)
            {
                foreach (EntityRef entityRef in businessResult._entitiesRef)
                {
                    EntitiesRef.Merge(entityRef);
                }
            }
        }

        /// <summary>
        /// Removes the violations of the error kind.
        /// </summary>
        public void Clear(int errorKind)
        {
            if (_entitiesRef != null)
            {
                foreach (EntityRef entityRef in _entitiesRef)
                {
                    entityRef.Clear(errorKind);
                }
            }
            if (_violations == null)
            {
                return;
            }
            foreach (BusinessViolation violation in _violations.Where(v => v.ErrorKind == errorKind).ToList())
            {
                _violations.Remove(violation);
            }
        }

        /// <summary>
        /// Adds a violation.
        /// </summary>
        public void Add(BusinessViolation violation)
        {
            if (violation == null)
            {
                throw new ArgumentNullException("violation");
            }
            Violations.Add(violation);
        }

        /// <summary>
        /// Adds an error whose message is read from the application resources.
        /// </summary>
        public BusinessViolation AddError(int errorKind, string messageKey, params object[] parameters)
        {
            return AddViolation(errorKind, BusinessViolationLevel.Error, ResourceTypes.ApplicationResources, messageKey, parameters, null);
        }

        /// <summary>
        /// Adds an error whose message is read from the given resources.
        /// </summary>
        public BusinessViolation AddError(int errorKind, ResourceTypes resourceType, string messageKey, params object[] parameters)
        {
            return AddViolation(errorKind, BusinessViolationLevel.Error, resourceType, messageKey, parameters, null);
        }

        /// <summary>
        /// Adds an error on the property the expression reads (e.g. <c>() => entity.Name</c>).
        /// </summary>
        public BusinessViolation AddError<T>(Expression<Func<T>> expression, int errorKind, string messageKey, params object[] parameters)
        {
            return AddViolation(errorKind, BusinessViolationLevel.Error, ResourceTypes.ApplicationResources, messageKey, parameters, GetPropertyName(expression));
        }

        /// <summary>
        /// Adds an error on the property the expression reads, whose message is read from the given resources.
        /// </summary>
        public BusinessViolation AddError<T>(Expression<Func<T>> expression, int errorKind, ResourceTypes resourceType, string messageKey, params object[] parameters)
        {
            return AddViolation(errorKind, BusinessViolationLevel.Error, resourceType, messageKey, parameters, GetPropertyName(expression));
        }

        /// <summary>
        /// Adds a warning whose message is read from the application resources.
        /// </summary>
        public BusinessViolation AddWarning(int errorKind, string messageKey, params object[] parameters)
        {
            return AddViolation(errorKind, BusinessViolationLevel.Warning, ResourceTypes.ApplicationResources, messageKey, parameters, null);
        }

        /// <summary>
        /// Adds a warning whose message is read from the given resources.
        /// </summary>
        public BusinessViolation AddWarning(int errorKind, ResourceTypes resourceType, string messageKey, params object[] parameters)
        {
            return AddViolation(errorKind, BusinessViolationLevel.Warning, resourceType, messageKey, parameters, null);
        }

        /// <summary>
        /// Adds a warning on the property the expression reads.
        /// </summary>
        public BusinessViolation AddWarning<T>(Expression<Func<T>> expression, int errorKind, string messageKey, params object[] parameters)
        {
            return AddViolation(errorKind, BusinessViolationLevel.Warning, ResourceTypes.ApplicationResources, messageKey, parameters, GetPropertyName(expression));
        }

        /// <summary>
        /// Adds a warning on the property the expression reads, whose message is read from the given resources.
        /// </summary>
        public BusinessViolation AddWarning<T>(Expression<Func<T>> expression, int errorKind, ResourceTypes resourceType, string messageKey, params object[] parameters)
        {
            return AddViolation(errorKind, BusinessViolationLevel.Warning, resourceType, messageKey, parameters, GetPropertyName(expression));
        }

        /// <summary>
        /// Moves the first-level violations filed on the property the source expression reads (e.g. <c>() => entity.No</c>)
        /// to the property the target expression reads (e.g. <c>() => view.InputNo</c>).
        /// </summary>
        public void MoveFirstLevelViolations<TSource, TTarget>(Expression<Func<TSource>> source, Expression<Func<TTarget>> target)
        {
            string sourceName = GetPropertyName(source);
            string targetName = GetPropertyName(target);
            foreach (BusinessViolation violation in Violations)
            {
                if (sourceName != null && violation.PropertyName == sourceName)
                {
                    violation.PropertyName = targetName;
                }
            }
        }

        private BusinessViolation AddViolation(int errorKind, BusinessViolationLevel level, ResourceTypes resourceType, string messageKey, object[] parameters, string propertyName)
        {
            var violation = new BusinessViolation(errorKind, level, resourceType, messageKey, parameters) { PropertyName = propertyName };
            Violations.Add(violation);
            return violation;
        }

        /// <summary>
        /// The name of the property an expression such as <c>() => entity.Name</c> reads.
        /// </summary>
        private static string GetPropertyName(LambdaExpression expression)
        {
            Expression body = expression.Body;
            if (body is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
            {
                body = unary.Operand;
            }
            return body is MemberExpression member ? member.Member.Name : null;
        }
    }
}
