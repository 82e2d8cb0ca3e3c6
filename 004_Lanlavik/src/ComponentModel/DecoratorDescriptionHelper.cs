/*
 * Wraps a bound object description in one or more decorator layers, then registers the result as
 * the translation of a reference description, either with a provider or directly on the reference
 * description. The private builder nests DecoratorDescription instances created by reflection. The
 * public overloads differ only in how the decorator types are supplied and where the result is
 * sent. When the provider later asks a DecoratorDescription for an instance, it creates the
 * decorator and resolves the wrapped object through that same provider, so the whole chain is
 * assembled at resolution time.
 */
namespace Lanlavik.ComponentModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.ComponentModel.Internal;

    public static class DecoratorDescriptionHelper
    {
        #region Methods

        /// <summary>
        /// Decorators nest in array order: the first type wraps bindedDescription and each
        /// following type wraps the previous result. For [A, B] the result yields a B that holds an
        /// A that holds the bound instance. An empty array returns bindedDescription unchanged.
        /// </summary>
        private static IObjectDescription GetFinalBindedDescription<TContract>(IObjectDescription refDescription, IObjectDescription bindedDescription, params Type[] decoratedTypes)
            where TContract : class
        {
            // Encapsule la description liée avec un décorateur
            IObjectDescription finalDescription = bindedDescription;
            foreach (var decoratorType in decoratedTypes)
            {
                // The decorated type argument is taken from the current description's
                // DescriptedType, and the NonPublic binding flag is needed because the constructor
                // is internal. Each layer reuses the scope of the layer it wraps. A decorator type
                // without a public parameterless constructor, or one not satisfying the contract
                // constraints, makes MakeGenericType throw an ArgumentException.
                finalDescription = Activator.CreateInstance(typeof(DecoratorDescription<,,>).MakeGenericType(typeof(TContract), decoratorType, finalDescription.DescriptedType), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new Object[] {finalDescription, finalDescription.Scope }, null) as IObjectDescription;
            }
            return finalDescription;
        }

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public static void TranslateFor<TContract>(this IObjectProvider provider, IObjectDescription refDescription, IObjectDescription bindedDescription, params Type[] decoratedTypes)
            where TContract : class
        {
            IObjectDescription finalDescription = GetFinalBindedDescription<TContract>(refDescription, bindedDescription, decoratedTypes);
            // The provider receives only the outermost layer, so the reference description
            // resolves to the last decorator in the list.
            provider.TranslateFor(refDescription, finalDescription);
        }

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public static void TranslateFor<TContract, TDecorator1>(this IObjectProvider provider, RefObjectDescription<TContract> refDescription, IObjectDescription bindedDescription)
            where TContract : class
            where TDecorator1 : class, TContract, IDecorator<TContract>
        {
            // The generic overloads just pack their type arguments into the array in declaration
            // order, so TDecorator1 ends up innermost. The compiler checks the contract
            // constraints here, but not the parameterless constructor that DecoratorDescription
            // requires.
            provider.TranslateFor<TContract>(refDescription, bindedDescription, new Type[] { typeof(TDecorator1) });
        }

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public static void TranslateFor<TContract, TDecorator1, TDecorator2>(this IObjectProvider provider, RefObjectDescription<TContract> refDescription, IObjectDescription bindedDescription)
            where TContract : class
            where TDecorator1 : class, TContract, IDecorator<TContract>
            where TDecorator2 : class, TContract, IDecorator<TContract>
        {
            // Here TDecorator2 wraps TDecorator1, which wraps the bound instance.
            provider.TranslateFor<TContract>(refDescription, bindedDescription, new Type[] { typeof(TDecorator1), typeof(TDecorator2) });
        }

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public static void TranslateFor<TContract, TDecorator1, TDecorator2, TDecorator3>(this IObjectProvider provider, RefObjectDescription<TContract> refDescription, IObjectDescription bindedDescription)
            where TContract : class
            where TDecorator1 : class, TContract, IDecorator<TContract>
            where TDecorator2 : class, TContract, IDecorator<TContract>
            where TDecorator3 : class, TContract, IDecorator<TContract>
        {
            provider.TranslateFor<TContract>(refDescription, bindedDescription, new Type[] { typeof(TDecorator1), typeof(TDecorator2), typeof(TDecorator3) });
        }

        /// <summary>
        /// Hidden from IntelliSense; unlike the provider overloads, it hands the wrapped
        /// description to the reference description's own TranslateFor.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void TranslateFor<TContract>(this RefObjectDescription<TContract> refDescription, IObjectDescription bindedDescription, params Type[] decoratedTypes)
            where TContract : class
        {
            IObjectDescription finalDescription = GetFinalBindedDescription<TContract>(refDescription, bindedDescription, decoratedTypes);
            refDescription.TranslateFor(finalDescription);
        }

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public static void TranslateFor<TContract, TDecorator1>(this RefObjectDescription<TContract> refDescription, IObjectDescription bindedDescription)
            where TContract : class
            where TDecorator1 : class, TContract, IDecorator<TContract>
        {
            refDescription.TranslateFor<TContract>(bindedDescription, new Type[] { typeof(TDecorator1) });
        }

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public static void TranslateFor<TContract, TDecorator1, TDecorator2>(this RefObjectDescription<TContract> refDescription, IObjectDescription bindedDescription)
            where TContract : class
            where TDecorator1 : class, TContract, IDecorator<TContract>
            where TDecorator2 : class, TContract, IDecorator<TContract>
        {
            refDescription.TranslateFor<TContract>(bindedDescription, new Type[] { typeof(TDecorator1), typeof(TDecorator2) });
        }

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public static void TranslateFor<TContract, TDecorator1, TDecorator2, TDecorator3>(this RefObjectDescription<TContract> refDescription, IObjectDescription bindedDescription)
            where TContract : class
            where TDecorator1 : class, TContract, IDecorator<TContract>
            where TDecorator2 : class, TContract, IDecorator<TContract>
            where TDecorator3 : class, TContract, IDecorator<TContract>
        {
            refDescription.TranslateFor<TContract>(bindedDescription, new Type[] { typeof(TDecorator1), typeof(TDecorator2), typeof(TDecorator3) });
        }
        #endregion
    }

    /// <summary>
    /// Description whose instances are decorators: TDecorator is the type that gets built, and
    /// TDecorated is the type produced by the wrapped description.
    /// </summary>
    internal class DecoratorDescription<TContract, TDecorator, TDecorated> : ObjectDescriptionBase<TDecorator> 
        where TContract : class 
        where TDecorator : class, TContract, IDecorator<TContract>, new()
        where TDecorated : class, TContract
    {
        #region Champs

        private readonly IObjectDescription<TDecorated> _decoratedDescription;

        #endregion

        #region Constructeurs

        internal DecoratorDescription(IObjectDescription decoratedDescription, ObjectScope scope)
            : base(scope)
        {
            // The cast throws InvalidCastException if the wrapped description does not describe
            // TDecorated; the helper avoids this by taking that type argument from the wrapped
            // description itself.
            _decoratedDescription = (IObjectDescription<TDecorated>)decoratedDescription;
        }

        #endregion

        #region TypeDescriptor

        protected override TDecorator CreateInstance()
        {
            // Instances are built only through the overload that receives a provider, so this path
            // just throws.
            throw new NotImplementedException("Du fait de la surcharge de CreateInstance(objectProvider) >> pas nécessaire de faire quoi que ce soit ici !");
        }

        protected override TDecorator CreateInstance(IObjectProvider objectProvider)
        {
            TDecorator decorator = new TDecorator();
            // Resolving through the provider, rather than building the inner object directly,
            // makes the inner layer resolve like any other request to that provider, including the
            // next decorator down the chain.
            TDecorated decoratedInstance = objectProvider.InstanceFor<TDecorated>(_decoratedDescription);
            decorator.SetDecoratedInstance(decoratedInstance);

            return decorator;
        }

        #endregion
    }
}
