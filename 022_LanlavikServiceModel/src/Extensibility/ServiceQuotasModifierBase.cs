/*
 * Holds the single process-wide quotas modifier that adjusts each new ChannelFactory's binding,
 * plus the static API that picks, swaps and reports it. GetOverloadingInstanceForServiceQuotasMode
 * maps a mode to a subclass instance. ApplyDefaultQuotasModeForDevelopment chooses the mode from
 * command-line overrides, then from setup parameters, and falls back to Restrict.
 * ChangeServiceQuotasMode swaps the modifier under a writer lock and moves its registration on
 * ServiceProvider.Instance, then raises ServiceQuotasModeChanged and closes all channels. Once
 * registered, a modifier's OnCreateChannel forwards to its own ApplyBindingsAndQuotas, and the
 * other IServiceProviderCallEvents members do nothing.
 */
using System;
using System.ServiceModel;
using System.Threading;
using Lanlavik.Configuration;
using Lanlavik.ServiceModel.Runtime.Proxies;

namespace Lanlavik.ServiceModel.Extensibility
{
    /// <summary>
    /// Classe implementant l'align avec ServiceProvider pour pouvoir utiliser 
    /// l'implémentation de l'interface IServiceProviderCallEvents en classe de base comme builder pour nos implementations
    /// de façon à ne définir que les redéfinitions nécessaires.
    /// Hors, on veut aussi barrer nos méthodes pour les surcharger tous.
    /// </summary>
    internal abstract class ServiceQuotasModifierBase : IServiceProviderCallEvents
    {
        #region CurrentMode & ApplyBindingsAndQuotas management

        #region Internal Classes & Events

        internal class ServiceQuotasModeChangedEventArgs : EventArgs
        {
            /// <summary>
            /// The modifier just installed, or null when Custom mode was applied through the
            /// factory or no modifier is set.
            /// </summary>
            public ServiceQuotasModifierBase CurrentMode;
        }
        internal delegate void ServiceQuotasModeChangedEventHandler(object sender, ServiceQuotasModeChangedEventArgs e);

        #endregion

        /// <summary>
        /// Shared by all callers. Null means no modifier is active, and CurrentMode then reports
        /// None. Reads and writes go through _currentModifierInstanceLock.
        /// </summary>
        private static ServiceQuotasModifierBase _currentModifierInstance;
        private static ReaderWriterLockSlim _currentModifierInstanceLock = new ReaderWriterLockSlim();

        /// <summary>
        /// Le mode actuellement actif, à ne pas confondre avec ServiceQuotasModifierBase.AssociatedMode qui décrit le type de cette instance
        /// </summary>
        public static ServiceQuotasMode CurrentMode
        {
            get
            {
                _currentModifierInstanceLock.EnterReadLock();
                try
                {
                    // A null instance and the None modifier both report None, so CurrentMode alone
                    // cannot tell them apart.
                    return _currentModifierInstance == null ? ServiceQuotasMode.None : _currentModifierInstance.AssociatedMode;
                }
                finally
                {
                    _currentModifierInstanceLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Returns the percentage of the active modifier when it derives from
        /// ServiceQuotasModifierWithSpecificRatio, which includes Restrict mode and gives -75
        /// there. Every other case, including no modifier, gives 0.
        /// </summary>
        internal static int GetCurrentRatioForTimeouts()
        {
            _currentModifierInstanceLock.EnterReadLock();
            try
            {
                if (_currentModifierInstance != null && _currentModifierInstance is ServiceQuotasModifierWithSpecificRatio)
                {
                    return (_currentModifierInstance as ServiceQuotasModifierWithSpecificRatio).PercentageForNewValue;
                }
            }
            finally
            {
                _currentModifierInstanceLock.ExitReadLock();
            }

            return 0;
        }

        /// <summary>
        /// Fabrique correspondant au bon IServiceQuotasModifier en fonction du mode, pour gérer l'application des bindings et quotas conforme au mode demandé 
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static ServiceQuotasModifierBase GetOverloadingInstanceForServiceQuotasMode(ServiceQuotasMode mode)
        {
            // Each call builds a new instance. Custom yields null because no ratio is known here,
            // so applying Custom this way leaves no modifier installed. Any value outside the four
            // handled members throws NotImplementedException.
            switch (mode)
            {
                case ServiceQuotasMode.None:
                    return new ServiceQuotasDummyModifierForNoneMode();
                case ServiceQuotasMode.Restrict:
                    return new ServiceQuotasModifierForRestrictMode();
                case ServiceQuotasMode.Maximum:
                    return new ServiceQuotasModifierWithMaxValues();
                case ServiceQuotasMode.Custom:
                    return null;
                default:
                    throw new NotImplementedException("Le mode demandé n'est pas encore implementé.");
            }
        }

        /// <summary>
        /// Permet d'appliquer les bons paramètres issus de la configuration pour avoir un mode de fonctionnement lors de l'utilisation des services sur le poste des dévelopeurs
        /// </summary>
        internal static void ApplyDefaultQuotasModeForDevelopment()
        {
            //D'abord la config en mode simulation si existante
            if (CommandLineParametersBase.Default != null && CommandLineParametersBase.Default.OverrideClient != null && !string.IsNullOrEmpty(CommandLineParametersBase.Default.OverrideClient.ServiceQuotasMode))
            {
                // The initial Restrict value is overwritten by TryParse and is only used when
                // parsing succeeds. A text that does not parse moves on to the next source.
                var _configMode = ServiceQuotasMode.Restrict;
                if (Enum.TryParse<ServiceQuotasMode>(CommandLineParametersBase.Default.OverrideClient.ServiceQuotasMode, out _configMode))
                {
                    // Custom is taken from this source only with a parseable, non-zero
                    // TimeoutChangeInPercent, and otherwise control falls through to the setup
                    // parameters. Example: Custom with 50 installs a ratio modifier that adds 50%
                    // to timeouts.
                    if (_configMode == ServiceQuotasMode.Custom)
                    {
                        int _changeForTimeoutInPercent = 0;
                        if (!string.IsNullOrWhiteSpace(CommandLineParametersBase.Default.OverrideClient.TimeoutChangeInPercent) && int.TryParse(CommandLineParametersBase.Default.OverrideClient.TimeoutChangeInPercent, out _changeForTimeoutInPercent) && _changeForTimeoutInPercent != 0)
                        {
                            ChangeServiceQuotasMode(new ServiceQuotasModifierWithSpecificRatio(_changeForTimeoutInPercent));
                            return;
                        }
                    }
                    else
                    {
                        ApplyServiceQuotasMode(_configMode);
                        return;
                    }
                }
            }

            // Second source, with the same rules as above, read only when the command-line
            // override gave no usable mode.
            if (SetupParameters.Default != null  && SetupParameters.Default.Client != null && !string.IsNullOrEmpty(SetupParameters.Default.Client.ServiceQuotasMode))
            {
                var _configMode = ServiceQuotasMode.Restrict;
                if (Enum.TryParse<ServiceQuotasMode>(SetupParameters.Default.Client.ServiceQuotasMode, out _configMode))
                {
                    if (_configMode == ServiceQuotasMode.Custom)
                    {
                        int _changeForTimeoutInPercent = 0;
                        if (!string.IsNullOrWhiteSpace(SetupParameters.Default.Client.TimeoutChangeInPercent) && int.TryParse(SetupParameters.Default.Client.TimeoutChangeInPercent, out _changeForTimeoutInPercent) && _changeForTimeoutInPercent != 0)
                        {
                            ChangeServiceQuotasMode(new ServiceQuotasModifierWithSpecificRatio(_changeForTimeoutInPercent));
                            return;
                        }
                    }
                    else
                    {
                        ApplyServiceQuotasMode(_configMode);
                        return;
                    }
                }
            }

            // Reached when neither source supplied a usable mode.
            ApplyServiceQuotasMode(ServiceQuotasMode.Restrict);
        }

        /// <summary>
        /// Permet d'appliquer les bons paramètres
        /// </summary>
        /// <param name="_targetMode">Description du mode cible</param>
        internal static void ApplyServiceQuotasMode(ServiceQuotasMode _targetMode)
        {
            ChangeServiceQuotasMode(GetOverloadingInstanceForServiceQuotasMode(_targetMode));
        }

        internal static event ServiceQuotasModeChangedEventHandler ServiceQuotasModeChanged;

        /// <summary>
        /// The static event is raised with the class type as sender, since there is no instance to
        /// pass.
        /// </summary>
        internal static void OnServiceQuotasModeChanged(ServiceQuotasModeChangedEventArgs e)
        {
            if (ServiceQuotasModeChanged != null)
            {
                ServiceQuotasModeChanged(typeof(ServiceQuotasModifierBase), e);
            }
        }

        /// <summary>
        /// Positionne un nouveau mode, emets l'évenement de Changement de mode, et gere les openent et le stockage de la reference non thread safe vers le modifier du current mode
        /// </summary>
        /// <param name="newModifier"></param>
        internal static void ChangeServiceQuotasMode(ServiceQuotasModifierBase newModifier)
        {
            // The writer lock blocks CurrentMode and GetCurrentRatioForTimeouts readers while the
            // old modifier is unregistered and the new one is registered and stored.
            _currentModifierInstanceLock.EnterWriteLock();
            try
            {
                if (_currentModifierInstance != null)
                {
                    // The old modifier is unregistered before the new one is registered, so it
                    // stops receiving OnCreateChannel calls.
                    ServiceProvider.Instance.UnRegisterCallingEvents(_currentModifierInstance);
                    _currentModifierInstance = null;
                }
                if (newModifier != null)
                {
                    ServiceProvider.Instance.RegisterCallingEvents(newModifier);
                }
                _currentModifierInstance = newModifier;
            }
            finally
            {
                _currentModifierInstanceLock.ExitWriteLock();
                // The event is raised only after the write lock is released. The lock is created
                // with the default no-recursion policy, so a handler reading CurrentMode on this
                // thread would otherwise throw. Because this code sits in finally, the event and
                // the channel close also run when registration throws.
                OnServiceQuotasModeChanged(new ServiceQuotasModeChangedEventArgs() { CurrentMode = _currentModifierInstance });

                // Factories get their timeouts in OnCreateChannel, so channels made under the
                // previous mode keep its values, and every change closes them.
                ServiceProxyAndChannelWeakReference.CloseAllChannels();
            }
        }
        #endregion

        #region IServiceProviderCallEvents

        /// <summary>
        /// Appelé à l'enregistrement sur le ServiceProvider
        /// </summary>
        /// <param name="owner">L'instance de ServiceProvider auquel est intancié le Modifier</param>
        public void OnRegister(ServiceProvider owner)
        {
        }

        /// <summary>
        /// Appelé lors du deregistrement du ServiceProvider
        /// </summary>
        public void OnUnRegister()
        {
        }

        /// <summary>
        /// Appelé avant l'appel d'un service
        /// </summary>
        /// <param name="serviceInfos">Infos sur l'appel service</param>
        public void BeforeCall(CallDescription serviceInfos)
        {
        }

        /// <summary>
        /// Appelé apres l'appel d'un service
        /// </summary>
        /// <param name="serviceInfos">Infos sur l'appel service</param>
        public void AfterCall(CallDescription serviceInfos)
        {
        }
        #endregion

        /// <summary>
        /// Appelé à la fin de la creation d'un ChannelFactory pour que l'on puisse appliquer les valeurs de quotas ou de surcharges associées à impacter sur les Bindings (timeouts ...)
        /// </summary>
        /// <param name="channelFactory">L'instance creé du channelFactory /à traiter</param>
        public void OnCreateChannel(ChannelFactory channelFactory)
        {
            // Called for each channel factory created while this modifier is registered, and the
            // subclass decides what to change on the binding.
            ApplyBindingsAndQuotas(channelFactory);
        }

        /// <summary>
        /// Permet d'appliquer les paramètres de Quotas en rapport avec le mode associé.
        /// </summary>
        /// <param name="channelFactory">Le channelfactory à modifier, ne pas le faire sur le binding etc, le faire directement sur channelFactory.Endpoint.Binding par exemple</param>
        internal abstract void ApplyBindingsAndQuotas(ChannelFactory channelFactory);

        /// <summary>
        /// Mode associé à l'implementation de l'interface
        /// </summary>
        public abstract ServiceQuotasMode AssociatedMode
        {
            get;
        }

        /// <summary>
        /// Description textuelle du mode
        /// </summary>
        public virtual string Description
        {
            get
            {
                // Subclasses without their own text fall back to the enum member name.
                return AssociatedMode.ToString();
            }
        }
    }
}
