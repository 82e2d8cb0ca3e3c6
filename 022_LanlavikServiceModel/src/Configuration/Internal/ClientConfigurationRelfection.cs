/*
 * Turns the scanned contract assemblies into ContractBase entries by matching their contract types
 * with the owned endpoints, then checks that every endpoint has a contract. Types marked
 * ExternalContractAttribute are only recorded by name. Service contracts with an endpoint become
 * WCFContract objects, and StandardFaults contracts outside persistent services also receive the
 * ApplicationHost of their base address. This runs last in LoadConfig, after the endpoint and
 * manager collections are filled.
 */
namespace Lanlavik.ServiceModel.Configuration.Internal
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.ServiceModel;
    using Lanlavik.ServiceModel.Runtime;
    using Trace = Lanlavik.Diagnostics.Trace;
    using TraceLevel = Lanlavik.Diagnostics.TraceLevel;

    #endregion

    partial class ClientConfiguration
    {
        private void LoadConfigFromReflection()
        {
            // Réinit
            this._externalContractCollection = new List<string>();

            // Lecture des Assemblys
            Stopwatch sw = null;
            if (ServiceParametersBase.Parameters.IsDebugMode)
            {
                sw = new Stopwatch();
                sw.Start();
            }

            // Attributes are read with inherit set to false, so only attributes declared on the
            // type itself count.
            foreach (Assembly assembly in this.GetAssembliesWithContracts())
            {
                // The assembly's code base URI is turned into a local file path for
                // WCFAssemblyContracts.
                var assemblyContracts = new WCFAssemblyContracts(new Uri(assembly.CodeBase).LocalPath);

                foreach (var type in InProcessServiceProvider.LoadableTypes(assembly))
                {
                    // Le type est décoré d'un ExternalContractAttribute
                    if (type.GetCustomAttributes(typeof(ExternalContractAttribute), false).Length > 0)
                    {
                        // Record [external] contract name
                        this._externalContractCollection.Add(type.FullName);
                    }
                    else
                    {
                        // Le type possède un ServiceContractAttribute
                        if (type.GetCustomAttributes(typeof(ServiceContractAttribute), false).Length > 0)
                        {
                            // Controle si le contract recherché a un endPoint
                            if (this._endPointCollection.ContainsKey(type.FullName))
                            {
                                // Donne le nom du ServiceHost associé au contract
                                string manageEndPointName = string.Empty;
                                // Stays null for contracts without StandardFaults and for
                                // persistent services.
                                ApplicationHost applicationHost = null;

                                // Si la classe possède un attribut "StandardFaults"
                                if (type.GetCustomAttributes(typeof(StandardFaultsAttribute), false).Length > 0)
                                {
                                    // Rappatrie le Host associé à l'endpoint
                                    if (!ConfigHelper.IsPersistentService(this._endPointCollection[(type.FullName)].EndpointElement.Name))
                                    {
                                        // Needs the manager endpoint for the contract's base
                                        // address, so CreateServiceManagerEndPoints must have run
                                        // first.
                                        GetManagerEndPointInfos(type.FullName, out manageEndPointName);
                                        applicationHost = GetApplicationHostServiceManager(manageEndPointName);
                                    }

                                    // RG spécifique contrat d'apllication Tierce
                                    if (this._endPointCollection[type.FullName].RequestAppDirectory)
                                    {
                                        // StandardFaults contracts cannot use requestAppDirectory,
                                        // so FindContract's directory lookup only ever applies to
                                        // contracts without StandardFaults.
                                        throw new RequestAppDirectoryNotAvailableException(string.Format(CultureInfo.CurrentCulture, "Le contract {0} contient l'attribut StandardFaults. Il n'est pas compatible avec l'attribut 'requestAppDirectory' définit sur son groupe de déploiement, ce contrat doit être un contrat externe.", type.FullName));
                                    }
                                }
                                else
                                {
                                    // Controle que les contract métiers ne sont pas des faults standards
                                    // Pour éviter le passage de FaultException générique (non géré) dans les contrats des applications
                                    if (type.GetInterfaces().Contains(typeof(IServiceBase)))
                                    {
                                        // A contract inheriting IServiceBase without
                                        // StandardFaults is rejected. A contract that has neither
                                        // passes.
                                        throw new StandardFaultsAttributeException(string.Format(CultureInfo.CurrentCulture, "Le contract {0} ne contient pas l'attribut StandardFaults. Cet attribut est obligatoire", type.FullName));
                                    }
                                }

                                // Ajoute le nouveau Contract
                                if (!this._contractCollection.ContainsKey(type.FullName))
                                {
                                    // Keyed by full name, so a second type with the same full name
                                    // in another assembly throws ContractAlreadyExistException.
                                    this._contractCollection.Add(type.FullName, new WCFContract(assemblyContracts, this._wcfFileConfig, this._endPointCollection[type.FullName].EndpointElement.Name, applicationHost, type.FullName));
                                }
                                else
                                {
                                    throw new ContractAlreadyExistException("Le contract " + type.FullName + " est déja présent dans une autre dll");
                                }
                            }
                        }
                    }
                }
            }

            if (sw != null)
            {
                sw.Stop();
                Trace.WriteLine(
                    "Temps de chargement de la configuration service : " +
                    sw.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture) +
                    " ms.",
                    TraceLevel.Verbose);
            }

            // Tous les contrats trouvés correspondent à ceux de la configuration ?
            if (this._contractCollection.Count + this._externalContractCollection.Count != this._endPointCollection.Count)
            {
                // Recherche lequel est en défaut
                foreach (string endPointKey in this._endPointCollection.Keys)
                {
                    // Aucun contrat interne valide comme celui référencé par les endpoints
                    if (!this._contractCollection.ContainsKey(endPointKey) && this._externalContractCollection.IndexOf(endPointKey) == -1)
                    {
                        // The count comparison only decides whether to search. For example, 3
                        // endpoints with 2 contracts and 1 external name are equal and skip the
                        // search, while 3 endpoints with 2 contracts and no external names lead
                        // here. Only an endpoint whose contract is neither loaded nor external
                        // throws, so a mismatch caused by extra external names passes.
                        throw new ContractNotExistException("Le contrat " + endPointKey + " est référencé par une Endpoint dans le fichier de configuration client mais il n'apparait pas dans les dll de contrats chargées par réflexion.");
                    }
                }
            }

            // The external names are only needed during this method.
            this._externalContractCollection = null;
        }
    }
}
