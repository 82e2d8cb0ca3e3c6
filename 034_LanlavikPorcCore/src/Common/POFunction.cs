using Lanlavik.Porc.Core.Administration.Delegations;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Resources;
using Lanlavik.Rights;
using Lanlavik.ServiceModel.Configuration;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lanlavik.Porc.Core.Common
{
    /// <summary>
    /// Wraps a Function. A wrapped external function gets the more restrictive of the right set
    /// through this class and the right set on the function itself. A function made by the
    /// parameterless constructor takes the right as given.
    /// </summary>
    public class POFunction
    {
        #region Private

        private Function _internalFunction;
        private bool _projectFunction;

        /// <summary>
        /// True while this class writes the wrapped function's RightType, so the change
        /// notification that write raises is not recorded as a tools-side right.
        /// </summary>
        private bool _projectRightTypeUpdate;

        #endregion Private

        #region Propriétés

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public string Id
        {
            get
            {
                return _internalFunction.Id;
            }
            set
            {
                _internalFunction.Id = value;
            }
        }

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>The label.</value>
        public string Label
        {
            get
            {
                return _internalFunction.Label;
            }
            set
            {
                _internalFunction.Label = value;
            }
        }

        /// <summary>
        /// Right requested through this wrapper. It is combined with _toolsRightType, the last
        /// right seen on the wrapped function. Both start at VALIDATION, the least restrictive
        /// value.
        /// </summary>
        private RightType _projectRightType = RightType.All;

        private RightType _toolsRightType = RightType.All;

        /// <summary>
        /// Gets or sets the right type.
        /// </summary>
        /// <value>The right type.</value>
        public RightType RightType
        {
            get
            {
                return _internalFunction.RightType;
            }
            set
            {
                try
                {
                    if (!_projectFunction)
                    {
                        _projectRightTypeUpdate = true;
                        _projectRightType = value;
                        // Example: project CONSULTATION with tools VALIDATION stores CONSULTATION
                        // on the wrapped function, while _toolsRightType keeps VALIDATION.
                        _internalFunction.RightType = GetMoreRestrictive(_projectRightType, _toolsRightType);
                    }
                    else
                    {
                        _internalFunction.RightType = value;
                    }
                }
                finally
                {
                    // Cleared in finally so an exception cannot leave later tools-side changes
                    // ignored.
                    _projectRightTypeUpdate = false;
                }
            }
        }

        #endregion Propriétés

        public POFunction()
            : this(new Function(), true)
        {
        }

        public POFunction(Function function)
            : this(function, false)
        {
        }

        /// <summary>
        /// _projectFunction is still false while the defaults below are assigned, so RightType =
        /// NONE always takes the combining path. NONE wins any combination, so the stored right
        /// starts at NONE in both cases. These assignments overwrite the Label and RightType of a
        /// passed function.
        /// </summary>
        private POFunction(Function function, bool projectFunction)
        {
            _internalFunction = function;

            AuthorizedCountries = new List<CountryCode>();

            Label = string.Empty;
            RightType = RightType.None;
            DefaultRightTypeIfNotAuthorized = RightType.None;
            CheckInProfile = true;
            _projectFunction = projectFunction;

            // Subscribed only after the defaults, so they are not recorded as a tools right. For a
            // wrapped function the stored right stays NONE until RightType is set here, because
            // the project right starts at NONE.
            if (!_projectFunction)
            {
                function.PropertyChanged += new PropertyChangedEventHandler(ToolsFunctionRightTypeChanged);
            }
        }

        /// <summary>
        /// Runs on each PropertyChanged of the wrapped function. It takes the function's current
        /// right as the tools right and writes back its combination with the project right.
        /// </summary>
        private void ToolsFunctionRightTypeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_projectRightTypeUpdate && (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "RightType"))
            {
                try
                {
                    // Set before the write below, which raises PropertyChanged again and would
                    // otherwise re-enter this handler.
                    _projectRightTypeUpdate = true;
                    _toolsRightType = _internalFunction.RightType;
                    _internalFunction.RightType = GetMoreRestrictive(_projectRightType, _toolsRightType);
                }
                finally
                {
                    _projectRightTypeUpdate = false;
                }
            }
        }

        /// <summary>
        /// Order is NONE &lt; CONSULTATION &lt; VALIDATION, and any other value counts as
        /// VALIDATION. Example: (VALIDATION, NONE) gives NONE; (CONSULTATION, VALIDATION) gives
        /// CONSULTATION.
        /// </summary>
        private static RightType GetMoreRestrictive(RightType right1, RightType right2)
        {
            if ((right1 == RightType.None) || (right2 == RightType.None))
            {
                return RightType.None;
            }
            else if ((right1 == RightType.ReadOnly) || (right2 == RightType.ReadOnly))
            {
                return RightType.ReadOnly;
            }
            return RightType.All;
        }

        /// <summary>
        /// Certains process spécifiques métier nécessitent une liste de fonctions du projet POTOOLS.
        /// Voici la récupération de la fonction du projet POTOOLS.
        /// </summary>
        public Function Function
        {
            get
            {
                return _internalFunction;
            }
        }

        /// <summary>
        /// Indique si la fonction fera l'objet d'un contrôle par rapport au rôle de l'utilisateur ou si il s'agit d'un administrateur.
        /// </summary>
        /// <value>
        /// 	<c>true</c> si la fonction n'est accessible qu'à un administrateur; sinon, <c>false</c>.
        /// </value>
        public bool IsAdmin { get; set; }

        /// <summary>
        /// Gets or sets the authorized countries.
        /// </summary>
        /// <value>The authorized countries.</value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<CountryCode> AuthorizedCountries { get; set; }

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        /// <value>The module.</value>
        public LicenseModule? Module { get; set; }

        /// <summary>
        /// Gets or sets the modules authorization.
        /// </summary>
        /// <value>The modules authorization.</value>
        public Predicate<List<Module>> ModulesAuthorization { get; set; }

        /// <summary>
        /// Gets or sets the specific authorization.
        /// </summary>
        /// <value>The specific authorization.</value>
        public Func<InstalledLicenceBase, BreedingPreference, bool> SpecificAuthorization { get; set; }

        /// <summary>
        /// Gets or sets the delegation module.
        /// </summary>
        /// <value>The delegation module.</value>
        public DelegationFunctionalSet? DelegationModule { get; set; }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        /// <value>The level.</value>
        public AppLevel? Level { get; set; }

        /// <summary>
        /// Gets or sets the default right type if not authorized.
        /// </summary>
        /// <value>The default right if not authorized.</value>
        public RightType DefaultRightTypeIfNotAuthorized { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="POFunction"/> is rights management in profile.
        /// </summary>
        /// <value><c>true</c> if rights management in profile; otherwise, <c>false</c>.</value>
        public bool CheckInProfile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="POFunction"/> is rights management in partnership.
        /// </summary>
        /// <value><c>true</c> if rights management in partnership; otherwise, <c>false</c>.</value>
        public bool CheckInPartnership { get; set; }

        /// <summary>
        /// Gets or sets the kind of the client.
        /// </summary>
        /// <value>The kind of the client.</value>
        public ClientKind? ClientKind { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is license validity.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is license validity; otherwise, <c>false</c>.
        /// </value>
        public bool IsLicenseValidity { get; set; }

        /// <summary>
        /// Gets the repository concept id.
        /// </summary>
        public Guid? RepositoryConceptId { get; set; }

        public ConfigurationType? ConfigurationType { get; set; }
    }
}
