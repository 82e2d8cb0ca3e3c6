using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Fournit les données pour UpdatableProperty.Changing.
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TEntityView"></typeparam>
    /// <typeparam name="TPropertyValue"></typeparam>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
    public class UpdatablePropertyChangingEventArgs<TEntity, TEntityView, TPropertyValue> : InputPropertyDescriptorEventArgs<TEntity, TEntityView, TPropertyValue>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
    {
        private readonly TPropertyValue _proposedValue;

        private Boolean _cancelValue;
        private CultureInfo _cultureInfo;
        /// <summary>
        /// Unlike the validating event's result, this one can be replaced internally, so handlers
        /// should read it again rather than keep a reference.
        /// </summary>
        private BusinessResult _businessResult = new BusinessResult();


        /// <summary>
        /// Initialise une nouvelle instance de la classe PropertyChangingEventArgs.
        /// </summary>
        /// <param name="property">la propriété qui a changé.</param>
        /// <param name="entityView">la vue concernée.</param>
        /// <param name="currentValue">la valeur actuelle de la propriété.</param>
        /// <param name="proposedValue">la nouvelle valeur pour la propriété.</param>
        public UpdatablePropertyChangingEventArgs(InputPropertyDescriptor<TEntity, TEntityView, TPropertyValue> property, TEntityView entityView,
            TPropertyValue currentValue, TPropertyValue proposedValue)
            : base(property, entityView, currentValue)
        {
            this._proposedValue = proposedValue;
        }

        /// <summary>
        /// Obtient la nouvelle valeur de la propriété
        /// </summary>
        public TPropertyValue ProposedValue
        {
            get { return _proposedValue; }
        }

        /// <summary>
        /// Obtient ou définit une valeur qui spécifie s'il faut annuler l'événement.
        /// </summary>
        /// <returns>true si l'événement doit être annulé ; sinon, false.</returns>
        public Boolean CancelValue
        {
            get { return _cancelValue; }
            set { _cancelValue = value; }
        }

        /// <summary>
        /// Retourne ou initialise la CultureInfo utilisée pour interpréter ProposedValue
        /// </summary>
        public CultureInfo CultureInfo
        {
            get
            {
                return _cultureInfo;
            }
            internal set
            {
                _cultureInfo = value;
            }
        }

        /// <summary>
        /// Retourne ou initialise le résultat des validations métiers effectuées dans l'événement PropertyChanging
        /// </summary>
        public BusinessResult BusinessResult
        {
            get
            {
                return _businessResult;
            }
            internal set
            {
                _businessResult = value;
            }
        }

        protected sealed override Boolean CheckBusinessResultsPending(BusinessResult businessResult)
        {
            // Merges into whichever result is current at the time of the call; the return value
            // reflects only the result passed in.
            this.BusinessResult.Merge(businessResult);
            return businessResult.IsSuccess;
        }
    }
}
