using System;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Cet attribut est à utiliser sur les interfaces de contrats WCF.
    /// Il permet de prendre en charge le retour d'informations supplémentaires lorsqu’une exception non gérée est émise par le service. 
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = false, Inherited = true)]
    public sealed class StandardFaultsAttribute : Attribute, IContractBehavior
    {
        /// <summary>
        /// Exceptions standard retournées par tous les contrats WCF.
        /// </summary>
        private static readonly Type[] Faults = new Type[] { typeof(ApplicationFault) };

        #region IContractBehavior Membres

        /// <summary>
        /// Configure le runtime client.
        /// </summary>
        /// <param name="contractDescription">Description du contrat pour lequel le comportement s'applique.</param>
        /// <param name="endpoint">Le point de terminason de service.</param>
        /// <param name="clientRuntime">Le runtime client qui s'applique.</param>
        /// <remarks>Ce comportement n'agit pas des le côté client, pour en savoir plus voir <see cref="ServiceApplicationBase.TryCallService(Action{IServiceProvider})"/>. </remarks>
        public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            ////Nothing to do on the client side
        }

        /// <summary>
        /// Configure le dispatcher de comportements.
        /// </summary>
        /// <param name="contractDescription">Description du contrat pour lequel le comportement s'applique.</param>
        /// <param name="endpoint">Le point de terminason de service.</param>
        /// <param name="dispatchRuntime">Le runtime </param>
        public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
        {
        }

        /// <summary>
        /// Valide si une interface ou une opération sont dûment configurée pour ce comportement.
        /// </summary>
        /// <param name="contractDescription">Description du contrat pour lequel le comportement s'applique.</param>
        /// <param name="endpoint">Le point de terminason de service.</param>
        /// <remarks>Utilisé pour retouner des expections standards des contrats.</remarks>
        public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
        {
            // Runs during validation, so every operation of the contract gets the standard faults
            // added to its description.
            foreach (OperationDescription operation in contractDescription.Operations)
            {
                // Each type in Faults is added to every operation; adding a type to the array
                // extends all contracts that carry the attribute.
                foreach (Type fault in Faults)
                {
                    // Validate appends without checking for an existing entry, so running it twice
                    // on the same description adds duplicates.
                    operation.Faults.Add(MakeFault(fault));
                }
            }
        }


        /// <summary>
        /// Creation de la description de type fault
        /// </summary>
        /// <param name="detailType">type de fault pour lequel le fault description doit être créé.</param>
        /// <returns>Description pour le type de fault spécifié.</returns>
        private FaultDescription MakeFault(Type detailType)
        {
            // The fault action, the name and the detail type all come from the type's short name,
            // so two fault types with the same name clash.
            return new FaultDescription(detailType.Name)
            {
                DetailType = detailType,
                Name = detailType.Name,
                Namespace = "http://schemas.lanlavik.fr/IW/ServiceModel/Exceptions/2010/01"
            };
        }

        /// <summary>
        /// Ajoute des paramètres de liaison 
        /// </summary>
        /// <param name="contractDescription">Description du contrat pour lequel le comportement s'applique.</param>
        /// <param name="endpoint">Le point de terminason de service.</param>
        /// <param name="bindingParameters">Une collection de paramètres w l'élément de liaison implémenté par le comportement.</param>
        /// <remarks>Ce comportement n'agit pas sur les collectins de parametres de liaison.</remarks>
        public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
            ////Pas d'utilisation
        }

        #endregion
    }
}
