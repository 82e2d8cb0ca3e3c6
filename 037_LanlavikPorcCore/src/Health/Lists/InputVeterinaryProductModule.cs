/*
 * Backs an editable grid of the current farm's veterinary products. Load, Add, Update and Delete
 * go through the veterinary product service, and each successful write asynchronously preloads the
 * farm's VeterinaryProductDataProvider again. Products can be imported from health repositories
 * through a lookup: several selected repository products are validated and added in one call,
 * while single-add mode copies one repository product over the current row. A row's repository
 * links can be edited by hand; changing a link's key or lock flag loads the repository product and
 * copies its attributes into the row, either all of them (locked link) or only into empty fields
 * (unlocked link). OnInitialized must run before the list is used, because it subscribes every
 * property and lookup handler, sets the static FarmId read by the import lookup, and wires the
 * ReportManager callbacks that print a product list or a two-column label sheet with QR codes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Drawing.Imaging;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Windows.Input;
using Microsoft.Windows.Controls;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Resources;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Module for "Core.Health.Lists.InputVeterinaryProductForm".
    /// </summary>
    public class InputVeterinaryProductModule : POInputListModule<VeterinaryProduct, VeterinaryProductView>
    {
        /// <summary>
        /// UI-context-scoped storage behind HealthPreferenceContext. The static constructor
        /// subscribes HealthPreferenceContextProperty_Changed to its Changed event once per type,
        /// so every module instance shares that handler.
        /// </summary>
        private static readonly UIContextValueProperty<ListOfEntities<VeterinaryProduct>, InputVeterinaryProductModule, PreferenceHealthContext> _healthPreferenceContextProperty =
            new UIContextValueProperty<ListOfEntities<VeterinaryProduct>, InputVeterinaryProductModule, PreferenceHealthContext>("HealthPreferenceContext");

        /// <summary>
        /// Description for <see cref="InputVeterinaryProductModule" />.
        /// </summary>
        public static readonly ModuleDescription<InputVeterinaryProductModule> InputVeterinaryProductModuleDescription =
            new ModuleDescription<InputVeterinaryProductModule>(ObjectScope.UIContext, POModuleOptions.SingleAddMode);

        /// <summary>
        /// Dependency property corresponding to the <see cref="HealthPreferenceContextChanged" /> property.
        /// </summary>
        /// <seealso cref="HealthPreferenceContext" />
        /// <seealso cref="HealthPreferenceContextChanged" />
        public static readonly ViewBase<ListOfEntities<VeterinaryProduct>>.ViewValueProperty<InputVeterinaryProductModule, bool>
            HealthPreferenceContextChangedProperty = new ViewBase<ListOfEntities<VeterinaryProduct>>.ViewValueProperty<InputVeterinaryProductModule, bool>("HealthPreferenceContextChanged");

        /// <summary>
        /// Gets or sets the <see cref="PreferenceHealthContext"/> used by <see cref="InputVeterinaryProductModule" />.
        /// </summary>
        public PreferenceHealthContext HealthPreferenceContext
        {
            // Reads the value held by the private UI-context property, not a backing field, so
            // every reader sees what that scoped storage currently holds.
            get
            {
                return GetValue(_healthPreferenceContextProperty);
            }

            set
            {
                // The value is stored first, then PropertyChanged is raised for the property, then
                // the companion flag is flipped, so anything reacting to either notification
                // already reads the new context.
                SetValue(_healthPreferenceContextProperty, value);
                RaisePropertyChanged("HealthPreferenceContext");
                // The flag is inverted rather than set to true, so its value differs after every
                // assignment (false to true on the first set, true to false on the second).
                // Properties marked DependOn("HealthPreferenceContextChanged"), such as
                // IsInputChineWithdrawalPeriodRightType, therefore see a change even when the same
                // context is assigned twice.
                HealthPreferenceContextChanged = !HealthPreferenceContextChanged;
            }
        }

        /// <summary>
        /// Gets or sets a value that supports other properties update, depending on <see cref="HealthPreferenceContext" /> value.
        /// </summary>
        /// <remarks>
        /// The purpose of this property is to notify that <see cref="HealthPreferenceContext" /> property has been set.
        /// </remarks>
        public bool HealthPreferenceContextChanged
        {
            get
            {
                return GetValue(HealthPreferenceContextChangedProperty);
            }

            set
            {
                SetValue(HealthPreferenceContextChangedProperty, value);
            }
        }

        /// <summary>
        /// Runs whenever the UI-context value changes and assigns the default
        /// PreferenceHealthContext through the public setter. The setter stores it, raises
        /// PropertyChanged and flips HealthPreferenceContextChanged.
        /// </summary>
        private static void HealthPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<VeterinaryProduct>, InputVeterinaryProductModule, PreferenceHealthContext> e)
        {
            e.EntityView.HealthPreferenceContext = UIContextBase<PreferenceHealthContext>.DefaultContext;
        }

        /// <summary>
        /// Gets the <see cref="RightType" /> for WithdrawalPeriodLabel field.
        /// </summary>
        ///<seealso cref="HealthPreferenceContext"/>
        [DependOn("HealthPreferenceContextChanged")]
        public RightType IsInputChineWithdrawalPeriodRightType
        {
            get
            {
                // Visible when at least one preference production unit has
                // IsInputChineWithdrawalPeriod set, and None otherwise, including when the
                // collection is empty. HealthPreferenceContext must be set before this getter
                // runs, since it is dereferenced directly.
                return HealthPreferenceContext.PreferenceProductionUnits.Any(pipu => pipu.IsInputChineWithdrawalPeriod) ? RightType.Visible : RightType.None;
            }
        }

        /// <summary>
        /// Propriété d'affectation de la valeur de l'exploitation.
        /// </summary>
        public static Guid FarmId { get; set; }

        /// <summary>
        /// Gets the <see cref="ViewCommand" /> corresponding to "/Porc.Core.Repository.Health.RepositoryVeterinaryProductLookup".
        /// </summary>
        public ViewCommand RepositoryUseCommand => GetValue(RepositoryUseCommandProperty);

        /// <summary>
        /// Dependency property corresponding to the <see cref="RepositoryUseCommand" /> property.
        /// </summary>
        public static readonly ViewCommandProperty<InputVeterinaryProductModule> RepositoryUseCommandProperty =
            new ViewCommandProperty<InputVeterinaryProductModule>("RepositoryUseCommand", RepositoryUseCommandProperty_Execute);

        /// <summary>
        /// Imports repository products chosen in the veterinary repository lookup. Outside
        /// single-add mode, every valid selection becomes a new product sent to the service in one
        /// batch, and rejected ones are listed in a warning. In single-add mode, the one selected
        /// product is copied over the current row instead. Both modes finish by refreshing the
        /// ribbon commands.
        /// </summary>
        private static void RepositoryUseCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputVeterinaryProductModule> e)
        {
            // Single-add mode opens the lookup directly. Otherwise the list's pending edits are
            // saved first, and the lookup opens only when SaveExecutedDefault returns true.
            if (e.EntityView.IsSingleAddMode || e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                LookupHelper helper = LookupHelper.CreateHelper(e.EntityView);
                helper.KindId = "RepositoryVeterinaryProductLookup";
                // Subscribes the static Initialize handler for this helper, so the lookup opens on
                // the last health repository used for the farm held in the static FarmId.
                UILookupModuleBase<LookupRepositoryVeterinaryProductModule, RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, RepositoryConceptEntityKey, RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView>.LookupEvents[helper].Initialize += LookupRepositoryVeterinaryProductModuleHelper_Initialize;
                helper.SelectedKeys = new List<RepositoryConceptEntityKey>();
                // Multi-selection is allowed only in the list mode. In single-add mode the user
                // can pick one key, so at most one product is converted into current.
                helper.IsMultiSelection = !e.EntityView.IsSingleAddMode;

                if (helper.ShowDialog() == DialogResult.Ok)
                {
                    if (helper.SelectedKeys.Count > 0)
                    {
                        // repositoryVeterinaryProducts gathers the converted products that passed
                        // validation, and veterinaryProductsNotAdded gathers the repository
                        // products that were rejected. current keeps the last converted product,
                        // which the single-add branch below reuses.
                        List<VeterinaryProduct> repositoryVeterinaryProducts = new List<VeterinaryProduct>();
                        IEnumerable<VeterinaryProductView> veterinaryProductViews = new List<VeterinaryProductView>();
                        List<RepositoryVeterinaryProduct> veterinaryProductsNotAdded = new List<RepositoryVeterinaryProduct>();
                        VeterinaryProduct current = null;
                        RepositoryDataProvider repositoryDataProvider = e.EntityView.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description);
                        // Only the first selected key's repository is loaded. Its IsLinkLocked
                        // value decides whether the links of every product created in this loop
                        // are locked.
                        BusinessResult<Repository> brSelectedRepository = repositoryDataProvider.LoadRepository(((List<RepositoryConceptEntityKey>)helper.SelectedKeys)[0].RepositoryId);
                        foreach (var key in helper.SelectedKeys.Cast<RepositoryConceptEntityKey>())
                        {
                            bool alreadyAdded = false;
                            BusinessResult<RepositoryVeterinaryProduct>
                                brRepositoryVeterinaryProduct =
                                    e.EntityView.InstanceFor<RepositoryVeterinaryProductDataProvider>(RepositoryVeterinaryProductDataProvider.Description)
                                        .LoadEntity(key);
                            // Load errors are shown through CheckBusinessResult, and a key that
                            // fails to load is skipped without being added to either list.
                            e.EntityView.CheckBusinessResult(brRepositoryVeterinaryProduct);
                            if (brRepositoryVeterinaryProduct.IsSuccess)
                            {
                                // Names are compared with POStringHelper.AreEqual against every
                                // row in CurrentItems. A repository product whose name already
                                // exists never creates a second row.
                                veterinaryProductViews = e.EntityView.CurrentItems.Where(item => POStringHelper.AreEqual(item.Name, brRepositoryVeterinaryProduct.Value.Name));
                                // On a name match, the key counts as already added only if a
                                // same-named row holds a locked link whose key equals this key;
                                // such a key is skipped silently. For example, if row "X" has an
                                // unlocked link or a link to another key, the repository product
                                // "X" goes to the not-added list and is reported.
                                if (!veterinaryProductViews.IsNullOrEmpty())
                                {
                                    foreach (VeterinaryProductView view in veterinaryProductViews)
                                    {
                                        if (view.RepositoryConceptLinks.Links.FirstOrDefault(entity => entity.Key != null && entity.Key.Equals(key) && entity.IsLocked.GetValueOrDefault()) != null)
                                        {
                                            alreadyAdded = true;
                                            break;
                                        }
                                    }

                                    if (!alreadyAdded)
                                    {
                                        veterinaryProductsNotAdded.Add(brRepositoryVeterinaryProduct.Value);
                                    }
                                }
                                else
                                {
                                    // Converts the repository product into a new farm product with
                                    // a fresh Guid. It is passed the same lock flag that the first
                                    // selected repository's IsLinkLocked gives.
                                    current =
                                        VeterinaryProductRule.ConvertRepositoryVeterinaryProductToVeterinaryProduct(
                                            brRepositoryVeterinaryProduct.Value,
                                            Guid.NewGuid(),
                                            brSelectedRepository.IsSuccess && brSelectedRepository.Value != null && brSelectedRepository.Value.IsLinkLocked);

                                    BusinessResult<List<Repository>> brRepositoriesSource = e.EntityView.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Health);
                                    e.EntityView.CheckBusinessResult(brRepositoriesSource);

                                    // Gives the new product one empty link entry built from the
                                    // loaded health repositories. The entry for the chosen key's
                                    // repository is then filled below.
                                    current.RepositoryConceptLinks = RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks(brRepositoriesSource.Value);

                                    if (brRepositoriesSource.IsSuccess)
                                    {
                                        // Finds the link slot whose repository matches the
                                        // selected key. Only when that slot exists does it receive
                                        // the key and lock flag, and only then are the repository
                                        // product's inner links followed.
                                        RepositoryConceptLink link = current.RepositoryConceptLinks.Links.FirstOrDefault(item => item.RepositoryId.Equals(key.RepositoryId));
                                        if (link != null)
                                        {
                                            link.IsLocked = brSelectedRepository.IsSuccess && brSelectedRepository.Value != null && brSelectedRepository.Value.IsLinkLocked;
                                            link.Key = key;

                                            // add innerLinks to the current RepositoryConceptLinks
                                            List<RepositoryConceptEntityKey> urcEntityKeys = new List<RepositoryConceptEntityKey> {key};
                                            // The visited list starts with the chosen key. The
                                            // recursive walk therefore never comes back to it and
                                            // only fills links of other repositories.
                                            e.EntityView.UpdateLinkedRepositories(current, brRepositoryVeterinaryProduct.Value.InnerLinks, urcEntityKeys, key.RepositoryId);
                                        }
                                    }

                                    // A missing health unit is replaced with
                                    // Constants.OtherHealthUnitId. This guarantees
                                    // HealthUnitId.Value below has a value when the unit is looked
                                    // up for validation.
                                    if (current.HealthUnitId == null)
                                    {
                                        current.HealthUnitId = Constants.OtherHealthUnitId;
                                    }

                                    var therapeuticClassResult = e.EntityView.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(current.TherapeuticClassId);
                                    var healthUnitResult = e.EntityView.InstanceFor<HealthUnitDataProvider>(HealthUnitDataProvider.Description).GetHealthUnit(current.HealthUnitId.Value);
                                    // Validates the converted product against its therapeutic
                                    // class and health unit. Valid products are queued for the
                                    // batch add; invalid ones are reported by name in the warning.
                                    BusinessResult validationResult = VeterinaryProductRule.CheckVeterinaryProduct(current, therapeuticClassResult.Value, healthUnitResult.Value);

                                    if (validationResult.IsSuccess)
                                    {
                                        repositoryVeterinaryProducts.Add(current);
                                    }
                                    else
                                    {
                                        veterinaryProductsNotAdded.Add(brRepositoryVeterinaryProduct.Value);
                                    }
                                }
                            }
                        }

                        // List mode: valid products are sent to the service in one call with the
                        // farm and the current user, and rejections are reported. Then the grid is
                        // extended.
                        if (!e.EntityView.IsSingleAddMode)
                        {
                            if (repositoryVeterinaryProducts.Count > 0)
                            {
                                if (e.EntityView.CheckBusinessResult(
                                        ServiceProviderHelper<IVeterinaryProductService>.Instance.AddVeterinaryProducts(
                                            e.EntityView.CurrentNavigationContext.FarmId.Value,
                                            UserContext.Current.Specification.Id,
                                            repositoryVeterinaryProducts)))
                                {
                                    // After a successful batch add, the farm's product cache is
                                    // preloaded again asynchronously, so other modules reading
                                    // VeterinaryProductDataProvider see the new products.
                                    e.EntityView.InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).PreloadAsync(e.EntityView.CurrentNavigationContext.FarmId.Value);
                                }
                            }

                            // display message about no added items
                            if (veterinaryProductsNotAdded.Count > 0)
                            {
                                string errorMessage = string.Empty;
                                // The message depends on the rejected count. One rejection uses a
                                // one-name sentence. Two to five use a header, then one "\t- name"
                                // line each, then a footer; for example, A, B and C give header,
                                // "\t- A", "\t- B", "\t- C", footer. Six or more use a sentence
                                // carrying only the count.
                                if (veterinaryProductsNotAdded.Count == 1)
                                {
                                    errorMessage = ApplicationResources.Instance.GetString(
                                        "Core.Common.Errors.NotAddedRepositoryOne1",
                                        veterinaryProductsNotAdded[0].Name);
                                }
                                else if (veterinaryProductsNotAdded.Count <= 5)
                                {
                                    errorMessage = String.Concat(ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepository1"), "\r\n");
                                    foreach (var veterinaryProduct in veterinaryProductsNotAdded)
                                    {
                                        errorMessage = String.Concat(errorMessage, "\t- ", veterinaryProduct.Name, "\r\n");
                                    }

                                    errorMessage += ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepository2");
                                }
                                else
                                {
                                    errorMessage = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepositoryMore", veterinaryProductsNotAdded.Count);
                                }

                                // The text is wrapped as a warning of kind
                                // RepositoryConceptRejected in a fresh BusinessResult, so
                                // CheckBusinessResult shows it the same way as service messages.
                                BusinessResult brDisplayMessage = new BusinessResult();
                                brDisplayMessage.AddWarning(BusinessErrorKindsCore.RepositoryConceptRejected, errorMessage);
                                e.EntityView.CheckBusinessResult(brDisplayMessage);
                            }

                            // refresh grid
                            foreach (VeterinaryProduct veterinaryProduct in repositoryVeterinaryProducts)
                            {
                                // Each converted product is appended to CurrentEntities, and the
                                // view is refreshed once after the loop.
                                e.EntityView.CurrentEntities.Add(veterinaryProduct);
                            }

                            e.EntityView.CurrentItems.Refresh();
                        }
                        else
                        { // import data
                            // Single-add import runs only when a product was converted from the
                            // selection and a grid row is current. Otherwise nothing is copied.
                            if (current != null && e.EntityView.CurrentItems.CurrentItem != null)
                            {
                                // The row keeps its own Id. SetValues then overwrites the row's
                                // fields without changing which product it stands for.
                                current.Id = e.EntityView.CurrentItems.CurrentItem.Id;

                                // clear repository concept entity key
                                foreach (var links in e.EntityView.CurrentItems.CurrentItem.Entity.RepositoryConceptLinks.Links)
                                {
                                    // Every link of the row that has no key is given an empty
                                    // RepositoryConceptEntityKey before the values are copied over
                                    // it.
                                    if (links.Key == null)
                                    {
                                        links.Key = new RepositoryConceptEntityKey();
                                    }
                                }

                                e.EntityView.CurrentItems.CurrentItem.SetValues(current, true);
                                // IsLocked change notification is raised on the first link after
                                // the copy, so bindings that depend on the lock state read the
                                // copied links.
                                e.EntityView.CurrentItems.CurrentItem.RepositoryConceptLinks.Links[0].RaisePropertyChangedIsLocked();
                            }
                        }

                        // Runs in both modes once a non-empty selection was handled, so
                        // SaveToExcel and the report commands re-evaluate against the changed
                        // rows.
                        e.EntityView.RefreshReportingContextualRibbon();
                    }
                }
            }
        }

        /// <summary>
        /// Méthode appelée à l'ouverture du lookup "Référentiel vétérinaire".
        /// </summary>
        private static void LookupRepositoryVeterinaryProductModuleHelper_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryVeterinaryProductParams> e)
        {
            // The handler is static, so it reads the static FarmId that OnInitialized sets instead
            // of an instance's navigation context. The lookup's repository is preselected only
            // when the service returns a non-empty Guid; otherwise the lookup keeps its own
            // default.
            BusinessResult<Guid> result = ServiceProviderHelper<IHealthResourceService>.Instance.LoadLastHealthRepository(FarmId, RepositoryKind.Health);
            if (result.IsSuccess && !GuidHelper.IsNullOrEmpty(result.Value))
            {
                e.Params.RepositoryId = result.Value;
            }
        }

        /// <summary>
        /// Walks repository cross-references recursively. It gives the product's link for another
        /// repository the key that the chosen repository product points to, then follows that
        /// product's own inner links. linked serves as a visited list shared across the whole walk,
        /// and repositoryKey is the origin repository, whose link is never touched here.
        /// </summary>
        private void UpdateLinkedRepositories(VeterinaryProduct veterinaryProduct, List<RepositoryConceptEntityKey> innerLinks, List<RepositoryConceptEntityKey> linked, Guid repositoryKey)
        {
            // Keeps only inner links that are the single entry for their repository. For example,
            // from {A in R1, B in R1, C in R2}, A and B are dropped because another key shares R1,
            // and only C remains.
            IEnumerable<RepositoryConceptEntityKey> innerLinksNotInLinked = innerLinks.Where(innerLink => !innerLinks.Exists(link => !link.Id.Equals(innerLink.Id) && link.RepositoryId.Equals(innerLink.RepositoryId)));
            if (innerLinksNotInLinked.IsEmpty())
            {
                return;
            }

            foreach (RepositoryConceptEntityKey linkedKey in innerLinksNotInLinked)
            {
                // A key already in linked is skipped. This stops cycles: if K1 points to K2 and K2
                // points back to K1, K1 is found in the list and the walk ends.
                if (!linked.Contains(linkedKey))
                {
                    linked.Add(linkedKey);

                    // Picks the product's link slot for the key's repository. Keys for
                    // repositories without a slot are recorded as visited but change nothing.
                    RepositoryConceptLink linkForRepositoryConcept = veterinaryProduct.RepositoryConceptLinks.Links.Where(link => link.RepositoryId.Equals(linkedKey.RepositoryId)).FirstOrDefault();
                    if (linkForRepositoryConcept != null)
                    {
                        // Links reached through cross-references are set unlocked with the
                        // referenced key, and the origin repository's link keeps the user's
                        // choice.
                        if (!linkForRepositoryConcept.RepositoryId.Equals(repositoryKey))
                        {
                            linkForRepositoryConcept.IsLocked = false;
                            linkForRepositoryConcept.Key = linkedKey;

                            // new call to LoadRepositoryConcept
                            BusinessResult<RepositoryVeterinaryProduct>
                            brRepositoryVeterinaryProduct = InstanceFor<RepositoryVeterinaryProductDataProvider>(RepositoryVeterinaryProductDataProvider.Description).LoadEntity(linkedKey);
                            CheckBusinessResult(brRepositoryVeterinaryProduct);

                            // Recursion continues with the newly reached repository product's
                            // inner links, the same visited list and the same origin. For example,
                            // R1:K1 points to R2:K2 and R2:K2 points to R3:K3, so R2 receives K2
                            // and then R3 receives K3.
                            if (brRepositoryVeterinaryProduct.IsSuccess && brRepositoryVeterinaryProduct != null)
                            {
                                // call method to update the linked repositories of the linked repository
                                UpdateLinkedRepositories(veterinaryProduct, brRepositoryVeterinaryProduct.Value.InnerLinks, linked, repositoryKey);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value that indicates if the user can use <see cref="RepositoryUseCommand" />.
        /// </summary>
        /// <value>
        /// A <see cref="RightType" /> : the command is visible depending on the fact that there is some vetetrinary repository (Health) available.
        /// </value>
        public RightType RepositoryUseRightType
        {
            get
            {
                // The repository list is loaded each time the getter runs, and any error is shown
                // through CheckBusinessResult. The import command is visible only when at least
                // one health repository loads successfully.
                BusinessResult<List<Repository>> brVisibility = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Health);
                CheckBusinessResult(brVisibility);

                return RightTypeHelper.VisibilityToRightType(brVisibility.IsSuccess && brVisibility.Value != null && brVisibility.Value.Count > 0);
            }
        }

        /// <summary>
        /// Gets a value that indicates if the user can use <see cref="ProductSheetUriProperty" />.
        /// </summary>
        /// <value>
        /// A <see cref="RightType" /> : the command is visible depending on the fact that there is some vetetrinary repository (Health) available.
        /// </value>
        public RightType ProductSheetUriRightType
        {
            get
            {
                bool hasInstructionsLink = false;

                BusinessResult<List<Repository>> brVisibility = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Health);
                CheckBusinessResult(brVisibility);
                // The instruction-link check runs only when at least one health repository loaded.
                // It is then asked for all of their Ids at once.
                if (brVisibility.IsSuccess && !brVisibility.Value.IsNullOrEmpty())
                {
                    hasInstructionsLink = InstanceFor<RepositoryVeterinaryProductDataProvider>(RepositoryVeterinaryProductDataProvider.Description).HasRepositoryInstructionLink(brVisibility.Value.Select(item => item.Id).ToList());
                }

                // Enabled when some repository product sheet has an instruction link, and None
                // otherwise, including when no repository is available.
                return !hasInstructionsLink ? RightType.None : RightType.Enabled;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IInputPropertyDescriptor" /> that has triggered the add of task.
        /// </summary>
        /// <value>
        /// An <see cref="IInputPropertyDescriptor" /> that has triggered the add or <c>null</c> if none.
        /// </value>
        /// <remarks>
        /// This can be used to define custom behavior depending on the <see cref="IInputPropertyDescriptor" /> that has triggered the add. This
        /// is usefull when multiple <see cref="IInputPropertyDescriptor" /> share the same <see cref="Lookup" />.
        /// </remarks>
        /// <seealso cref="AddSourceCaller" />
        public IInputPropertyDescriptor AddPropertyCaller { get; set; }

        /// <summary>
        /// Gets or sets the object that as lauched the <see cref="ViewCommand" /> <c>Add</c>.
        /// </summary>
        /// <value>
        /// An <see cref="object" /> or <c>null</c> if none (usually the <c>Add</c> command can be lauched by several ways).
        /// </value>
        /// <seealso cref="AddPropertyCaller" />
        public object AddSourceCaller { get; set; }

        /// <summary>
        /// A static constructor runs once per type, so the UI-context Changed handler is attached
        /// exactly once no matter how many modules are created.
        /// </summary>
        static InputVeterinaryProductModule()
        {
            _healthPreferenceContextProperty.Changed += HealthPreferenceContextProperty_Changed;
        }

        /// <summary>
        /// Gets the <see cref="ViewCommand" /> corresponding to "SaveToExcel".
        /// </summary>
        public ViewCommand SaveToExcelCommand => GetValue(SaveToExcelCommandProperty);

        /// <summary>
        /// Registers SaveToExcel with its execute handler and a can-execute rule.
        /// RefreshReportingContextualRibbon calls Refresh on this command to re-run that rule.
        /// </summary>
        public static readonly ViewCommandProperty<InputVeterinaryProductModule> SaveToExcelCommandProperty =
            new ViewCommandProperty<InputVeterinaryProductModule>("SaveToExcelCommand", SaveToExcelCommandProperty_Execute, SaveToExcelCommandProperty_CanExecute);

        private static void SaveToExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<InputVeterinaryProductModule> e)
        {
            // Enabled only when the list has rows and no row is being added or was just added and
            // is still unsaved. OnReportCommandCanExecute applies the same rule to the report
            // commands.
            e.CanExecute = !e.EntityView.CurrentItems.IsNullOrEmpty() && (e.EntityView.CurrentItems.CurrentItem == null || (!e.EntityView.CurrentItems.CurrentItem.IsAdded && !e.EntityView.CurrentItems.CurrentItem.IsAdding));
        }

        private static void SaveToExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputVeterinaryProductModule> e)
        {
            // Pending edits are saved first. The form proxy exports only when SaveExecutedDefault
            // returns true.
            if (e.EntityView.Manager.SaveExecutedDefault(e.EntityView))
            {
                UIFormProxy<InputVeterinaryProductFormProxy>.Instance.SaveToExcelExecute();
            }
        }

        /// <summary>
        /// Loads the veterinary products of the current farm and completes their repository links.
        /// </summary>
        /// <returns>The loaded veterinary products.</returns>
        protected override BusinessResult<IList<VeterinaryProduct>> Load()
        {
            BusinessResult<IList<VeterinaryProduct>> result = new BusinessResult<IList<VeterinaryProduct>>();
            // Requires a farm in the current navigation context, since FarmId.Value is read
            // directly.
            BusinessResult<List<VeterinaryProduct>> brVeterinaryProducts = ServiceProviderHelper<IVeterinaryProductService>.Instance.LoadVeterinaryProducts(CurrentNavigationContext.FarmId.Value);
            result.Merge(brVeterinaryProducts);
            if (result.IsSuccess)
            {
                // Repositories are loaded only after the products load successfully, and their
                // errors are merged into the same result.
                BusinessResult<List<Repository>> brRepositories = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Health);
                result.Merge(brRepositories);
                if (result.IsSuccess)
                {
                    foreach (VeterinaryProduct veterinaryProduct in brVeterinaryProducts.Value)
                    {
                        // Completes each product's repository links against the current health
                        // repository list before the products reach the grid.
                        RepositoryConceptLinksView.CompleteRepositoryConceptLinks(brRepositories.Value, veterinaryProduct.RepositoryConceptLinks);
                    }
                }
            }

            // The product list is assigned even when loading the repositories failed. The grid
            // then still receives the products, while the merged errors travel in the result.
            result.Value = brVeterinaryProducts.Value;
            return result;
        }

        /// <summary>
        /// Adds a veterinary product.
        /// </summary>
        /// <param name="entity">The veterinary product to add.</param>
        /// <returns>The result of the add.</returns>
        protected override BusinessResult Add(VeterinaryProduct entity)
        {
            BusinessResult result = ServiceProviderHelper<IVeterinaryProductService>.Instance.AddVeterinaryProduct(CurrentNavigationContext.FarmId.Value, UserContext.Current.Specification.Id, entity);
            // Only in single-add mode is the product put into the provider cache at once and
            // announced through the VeterinaryProductAdded notifier. AddPropertyCaller and
            // AddSourceCaller go with it, so the listener can tell which field or control started
            // the add.
            if (result.IsSuccess && IsSingleAddMode)
            {
                InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).AddToCache(entity);
                InstanceFor<UINotifier<UINotifierAddedEventArgs<VeterinaryProduct>>>(UINotifierDescriptions.VeterinaryProductAddedUINotifierDescription).Notify(
                    new UINotifierAddedEventArgs<VeterinaryProduct>
                    {
                        Value = entity,
                        PropertyCaller = AddPropertyCaller,
                        SourceCaller = AddSourceCaller
                    });
            }

            if (result.IsSuccess)
            {
                // Any successful add, in either mode, also triggers an asynchronous preload of the
                // farm's products.
                InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }

            return result;
        }

        /// <summary>
        /// Updates a veterinary product.
        /// </summary>
        /// <param name="entity">The veterinary product to update.</param>
        /// <returns>The result of the update.</returns>
        protected override BusinessResult Update(VeterinaryProduct entity)
        {
            BusinessResult result = ServiceProviderHelper<IVeterinaryProductService>.Instance.UpdateVeterinaryProduct(CurrentNavigationContext.FarmId.Value, UserContext.Current.Specification.Id, entity);
            if (result.IsSuccess)
            {
                InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
                // A successful update preloads the product cache again and also calls Clear on
                // HealthProtocolDataProvider.
                InstanceFor<HealthProtocolDataProvider>(HealthProtocolDataProvider.Description).Clear();
            }

            return result;
        }

        /// <summary>
        /// Deletes veterinary products.
        /// </summary>
        /// <param name="entities">The veterinary products to delete.</param>
        /// <returns>The veterinary products actually deleted.</returns>
        protected override BusinessResult<IList<VeterinaryProduct>> Delete(IList<VeterinaryProduct> entities)
        {
            BusinessResult<IList<VeterinaryProduct>> result = new BusinessResult<IList<VeterinaryProduct>>();
            IEnumerable<Guid> ids = entities.Select(entity => entity.Id);
            // All ids go to the service in one call. The returned id list says which products were
            // actually deleted.
            BusinessResult<List<Guid>> brDelete = ServiceProviderHelper<IVeterinaryProductService>.Instance.DeleteVeterinaryProducts(ids.ToList());
            result.Merge(brDelete);
            if (result.IsSuccess)
            {
                InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }

            if (result.IsSuccess && brDelete.Value != null)
            {
                // The result holds only the entities whose Id the service returned. If three are
                // sent and two ids come back, Value holds those two. When the service returns no
                // list, Value stays unset.
                result.Value = entities.Where(entity => brDelete.Value.Contains(entity.Id)).ToList();
            }

            return result;
        }

        /// <summary>
        /// Gets the text that represents a veterinary product.
        /// </summary>
        /// <param name="entity">The veterinary product.</param>
        /// <returns>The name of the veterinary product.</returns>
        protected override string EntityToText(VeterinaryProduct entity)
        {
            // A null entity throws ArgumentNullException. Otherwise the product's Name is its
            // text, null or empty included.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            return entity.Name;
        }

        /// <summary>
        /// Gets the <see cref="SelectionMode" />, depending on the current mode.
        /// </summary>
        public DataGridSelectionMode SelectionMode
        {
            get
            {
                // Single-add mode allows one selected row, and the list mode allows extended
                // selection for batch actions and label printing.
                return IsSingleAddMode ? DataGridSelectionMode.Single : DataGridSelectionMode.Extended;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputVeterinaryProductModule" /> class.
        /// </summary>
        public InputVeterinaryProductModule() : this(UIListModuleOptions.ItemSaveMode)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputVeterinaryProductModule" /> class.
        /// </summary>
        /// <param name="moduleOptions">The <see cref="UIModuleOption" /> that applies to the module.</param>
        public InputVeterinaryProductModule(params UIModuleOption[] moduleOptions) : base(moduleOptions)
        {
        }

        /// <summary>
        /// Raises the <see cref="UIModuleBase{TEntity, UIModuleManagerBase}.Initialized" /> event and initializes the module.
        /// </summary>
        public override void OnInitialized()
        {
            // The base initialization runs before any handler is attached.
            base.OnInitialized();

            // Duplicate-name checking runs while a product name is being changed, before the new
            // value is applied.
            VeterinaryProductView.NameProperty.Changing += NameProperty_Changing;
            // Every lookup opened from a repository link's Key field is initialized by
            // InputVeterinaryProductModule_Initialize, which limits the choices by the link's
            // repository and lock state.
            UILookupModuleBase<LookupRepositoryVeterinaryProductModule, RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, RepositoryConceptEntityKey, RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView>.LookupEvents[RepositoryConceptLinkView.KeyProperty].Initialize += InputVeterinaryProductModule_Initialize;
            // The key and lock-flag handlers come in pairs. Changing can cancel the edit after a
            // warning or confirmation, and Changed copies the repository product's attributes into
            // the current row.
            RepositoryConceptLinkView.KeyProperty.Changing += KeyProperty_Changing;
            RepositoryConceptLinkView.KeyProperty.Changed += KeyProperty_Changed;
            RepositoryConceptLinkView.IsLockedProperty.Changing += IsLockedProperty_Changing;
            RepositoryConceptLinkView.IsLockedProperty.Changed += IsLockedProperty_Changed;
            // Adding rows, deleting rows and completing a save all refresh the ribbon, because the
            // can-execute rules depend on the row state.
            CurrentItemsProperty.AddItem += CurrentItemsProperty_AddItem;
            CurrentItemsProperty.DeleteItems += CurrentItemsProperty_DeleteItems;
            Manager.AfterSaveExecuted += Manager_AfterSaveExecuted;

            // The report manager is obtained here, so ReportManager stays null until
            // initialization. RefreshReportingContextualRibbon checks for that case.
            ReportManager = InstanceFor<ReportManager>(ReportManager.Description);
            ReportManager.NeedUniqueFieldsData = NeedUniqueFieldsData;
            ReportManager.NeedIterationData = NeedIterationData;
            // All four report commands share one can-execute rule and one before-execute step,
            // which saves pending edits.
            ReportManager.PrintPreviewCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.PrintWithSettingsCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.QuickPrintCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.ExportToPdfCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.QuickPrintCommandBeforeExecute = OnReportCommandBeforeExecute;
            ReportManager.PrintPreviewCommandBeforeExecute = OnReportCommandBeforeExecute;
            ReportManager.PrintWithSettingsCommandBeforeExecute = OnReportCommandBeforeExecute;
            ReportManager.ExportToPdfCommandBeforeExecute = OnReportCommandBeforeExecute;

            // The static FarmId is set from this module's navigation context, or Guid.Empty when
            // no farm is set. The static lookup handler reads it later.
            FarmId = CurrentNavigationContext.FarmId.GetValueOrDefault();

            // Listens for health reasons added elsewhere, so one created from this form's embedded
            // field lands on the current row.
            InstanceFor<UINotifier<UINotifierAddedEventArgs<HealthReason>>>(UINotifierDescriptions.HealthReasonAddedUINotifierDescription).Notified += AddHealthReason_Notified;
        }

        /// <summary>
        /// Call when get a change in the Veterinary Product Items.
        /// </summary>
        private void CurrentItemsProperty_AddItem(object sender, AddItemEventArgs<VeterinaryProductView> e)
        {
            // Adding a row can change whether SaveToExcel and the report commands are enabled.
            this.RefreshReportingContextualRibbon();
        }
        private void CurrentItemsProperty_DeleteItems(object sender, DeleteItemsEventArgs<VeterinaryProductView> e)
        {
            // Deleting rows can empty the list, which disables the export and report commands.
            this.RefreshReportingContextualRibbon();
        }
        private void Manager_AfterSaveExecuted(object sender, ExecutedEventArgs e)
        {
            // After a save, added rows are no longer in the adding state, which can enable the
            // commands again.
            this.RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Is called when the method Notify is called in module InputHealthReasonModule.
        /// </summary>
        private void AddHealthReason_Notified(object sender, UINotifierAddedEventArgs<HealthReason> e)
        {
            // Check if the notification is from an embedded InputHealthReasonModule and update the Motif.
            if (CurrentItems.CurrentItem != null && e.PropertyCaller != null)
            {
                // A notification is applied only when it carries a PropertyCaller and a row is
                // current. The row is put into edit mode before its HealthReasonId takes the new
                // reason's Id.
                CurrentItems.CurrentItem.BeginEdit();
                CurrentItems.CurrentItem.HealthReasonId = e.Value.Id;
            }
        }

        /// <summary>
        /// When a link has just become locked, the repository product behind its key is loaded and
        /// overwrites the row's attributes. Locking expects the link to hold a key, since Key.Value
        /// is read directly.
        /// </summary>
        private void IsLockedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, bool?> e)
        {
            if (e.CurrentValue.Value)
            {
                BusinessResult<RepositoryVeterinaryProduct> brRepositoryVeterinaryProduct = InstanceFor<RepositoryVeterinaryProductDataProvider>(RepositoryVeterinaryProductDataProvider.Description).LoadEntity(e.EntityView.Key.Value);
                CheckBusinessResult(brRepositoryVeterinaryProduct);

                this.UpdateMaximalAttributes(brRepositoryVeterinaryProduct.Value);
            }
        }

        private void IsLockedProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, bool?> e)
        {
            // Only a change toward locked is checked. Unlocking passes without a dialog.
            if (e.ProposedValue.Value)
            {
                BusinessResult<RepositoryVeterinaryProduct> brRepositoryVeterinaryProduct = InstanceFor<RepositoryVeterinaryProductDataProvider>(RepositoryVeterinaryProductDataProvider.Description).LoadEntity(e.EntityView.Key.Value);
                CheckBusinessResult(brRepositoryVeterinaryProduct);

                if (brRepositoryVeterinaryProduct.Value != null)
                {
                    // If another row already carries the repository product's name, the user is
                    // warned and the lock is cancelled, so two rows cannot take the same name from
                    // the repository. Otherwise the user must confirm with OK, or the change is
                    // cancelled.
                    if (CurrentItems.Where(item => item != CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Name, brRepositoryVeterinaryProduct.Value.Name)).Any())
                    {
                        DialogBox.Warning(ApplicationResources.Instance.GetString("Core.Health.Lists.InputVeterinaryProductForm.RepositoryNameAlreadyUsed", brRepositoryVeterinaryProduct.Value.Name));
                        e.CancelValue = true;
                    }
                    else
                    {
                        string messageWarning = ApplicationResources.Instance.GetString("Core.Health.Lists.InputVeterinaryProductForm.RepositoryLocked", CurrentItems.CurrentItem.Name, brRepositoryVeterinaryProduct.Value.Name);
                        e.CancelValue = (DialogBox.Confirm(messageWarning) != MessageBoxResult.OK);
                    }

                    // The link still holds its old, unlocked value here, since the change is only
                    // proposed. The row's empty fields are filled from the repository product,
                    // whatever the user answered above.
                    if (!e.EntityView.IsLocked.Value)
                    {
                        this.UpdateMinimalAttributes(brRepositoryVeterinaryProduct.Value);
                    }
                }
            }
        }

        /// <summary>
        /// When a link receives a key, the repository product behind it is loaded and copied into
        /// the current row. A locked link overwrites every attribute, and an unlocked link only
        /// fills empty fields. Cross-referenced links are then propagated.
        /// </summary>
        private void KeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, RepositoryConceptEntityKey?> e)
        {
            if (e.CurrentValue.HasValue)
            {
                if (e.CurrentValue.HasValue)
                {
                    BusinessResult<RepositoryVeterinaryProduct> brRepositoryVeterinaryProduct = InstanceFor<RepositoryVeterinaryProductDataProvider>(RepositoryVeterinaryProductDataProvider.Description).LoadEntity(e.CurrentValue.Value);
                    CheckBusinessResult(brRepositoryVeterinaryProduct);

                    if (e.EntityView.IsLocked.Value)
                    {
                        this.UpdateMaximalAttributes(brRepositoryVeterinaryProduct.Value);
                    }

                    if (!e.EntityView.IsLocked.Value)
                    {
                        this.UpdateMinimalAttributes(brRepositoryVeterinaryProduct.Value);
                    }

                    if (e.CurrentValue.HasValue)
                    {
                        // Inner links are propagated when this link is locked, or when the row has
                        // no locked link at all. An unlocked link on a row anchored by a locked
                        // one therefore never rewrites the other links.
                        if (e.EntityView.IsLocked.Value || !CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink)
                        {
                            if (brRepositoryVeterinaryProduct.Value != null)
                            {
                                CurrentItems.CurrentItem.RepositoryConceptLinks.UpdateLinkedRepositories(e.CurrentValue.Value, brRepositoryVeterinaryProduct.Value.InnerLinks);
                            }
                        }
                    }
                }
            }
        }

        private void KeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, RepositoryConceptEntityKey?> e)
        {
            // The duplicate-name check and confirmation apply only to locked links that receive a
            // non-null key. Keys on unlocked links change freely.
            if (e.EntityView.IsLocked.Value)
            {
                if (e.ProposedValue.HasValue)
                {
                    BusinessResult<RepositoryVeterinaryProduct> brRepositoryVeterinaryProduct = InstanceFor<RepositoryVeterinaryProductDataProvider>(RepositoryVeterinaryProductDataProvider.Description).LoadEntity(e.ProposedValue.Value);
                    CheckBusinessResult(brRepositoryVeterinaryProduct);

                    if (brRepositoryVeterinaryProduct.Value != null)
                    {
                        // Same rule as for locking: a name held by another row cancels the change
                        // with a warning, and otherwise the change stands only if the user
                        // confirms with OK.
                        if (CurrentItems.Where(item => item != CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Name, brRepositoryVeterinaryProduct.Value.Name)).Any())
                        {
                            DialogBox.Warning(ApplicationResources.Instance.GetString("Core.Health.Lists.InputVeterinaryProductForm.RepositoryNameAlreadyUsed", brRepositoryVeterinaryProduct.Value.Name));
                            e.CancelValue = true;
                        }
                        else
                        {
                            string messageWarning = ApplicationResources.Instance.GetString("Core.Health.Lists.InputVeterinaryProductForm.RepositoryLocked", CurrentItems.CurrentItem.Name, brRepositoryVeterinaryProduct.Value.Name);
                            e.CancelValue = (DialogBox.Confirm(messageWarning) != MessageBoxResult.OK);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the repository lookup opened from a link's Key field. It starts from the link's
        /// repository with no name, availability or utilization filter, then narrows by the current
        /// row's therapeutic class and withdrawal periods. Finally it hides or shows specific
        /// repository keys depending on whether this link or another link of the row is locked.
        /// </summary>
        private void InputVeterinaryProductModule_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryVeterinaryProductParams> e)
        {
            // The sender is expected to be the link view. For any other sender the parameters are
            // left unchanged.
            RepositoryConceptLinkView view = sender as RepositoryConceptLinkView;
            if (view != null)
            {
                e.Params.RepositoryId = view.RepositoryId;
                e.Params.Name = string.Empty;
                e.Params.Availability = Breeding.Availability.None;
                e.Params.Utilization = Breeding.Utilization.None;

                if (CurrentItems.CurrentItem != null)
                {
                    if (CurrentItems.CurrentItem.RepositoryConceptLinks != null)
                    {
                        e.Params.ProjectTherapeuticClassId = CurrentItems.CurrentItem.TherapeuticClassId;
                        if (CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink)
                        {
                            // On a row anchored by a locked link, an unlocked link's lookup is
                            // filtered by the row's withdrawal periods. WithdrawalPeriod must then
                            // be set, since its Value is read.
                            if (!view.IsLocked.Value)
                            {
                                e.Params.WithdrawalPeriod = CurrentItems.CurrentItem.WithdrawalPeriod.Value;
                                e.Params.ChineWithdrawalPeriod = CurrentItems.CurrentItem.ChineWithdrawalPeriod;
                            }
                        }

                        // Both lists are emptied first, so choices from an earlier opening never
                        // carry over.
                        e.Params.ElementsToHide.Clear();
                        e.Params.ElementsToShow.Clear();

                        // hide
                        if (view.IsLocked.Value)
                        {
                            // For a locked link, every repository key that another farm product
                            // has locked in the same repository is hidden, so one repository
                            // product cannot anchor two farm products.
                            BusinessResult<IEnumerable<VeterinaryProduct>> brVeterinaryProducts = InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProducts();
                            CheckBusinessResult(brVeterinaryProducts);
                            if (brVeterinaryProducts.IsSuccess)
                            {
                                foreach (var veterinaryProduct in brVeterinaryProducts.Value)
                                {
                                    if (!veterinaryProduct.Id.Equals(CurrentItems.CurrentItem.Id))
                                    {
                                        RepositoryConceptLink entity = veterinaryProduct.RepositoryConceptLinks.Links.FirstOrDefault(link => link.RepositoryId.Equals(view.RepositoryId) && link.IsLocked);
                                        if (entity != null)
                                        {
                                            // Any key hidden in this way comes from a locked link,
                                            // which is expected to hold a key, since Key.Value is
                                            // read.
                                            e.Params.ElementsToHide.Add(entity.Key.Value);
                                        }
                                    }
                                }
                            }
                        }
                        else if (CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink)
                        {
                            // showing element
                            RepositoryConceptLinkView entity = CurrentItems.CurrentItem.RepositoryConceptLinks.Links.FirstOrDefault(element => element.IsLocked.Value);
                            // For an unlocked link on a row anchored elsewhere, only the keys that
                            // the anchoring repository product lists in its inner links for this
                            // link's repository are offered.
                            if (entity != null)
                            {
                                BusinessResult<RepositoryVeterinaryProduct> brRepositoryVeterinaryProduct = InstanceFor<RepositoryVeterinaryProductDataProvider>(RepositoryVeterinaryProductDataProvider.Description).LoadEntity(entity.Key.Value);
                                CheckBusinessResult(brRepositoryVeterinaryProduct);
                                if (brRepositoryVeterinaryProduct.Value != null)
                                {
                                    e.Params.ElementsToShow = brRepositoryVeterinaryProduct.Value.InnerLinks.Where(element => element.RepositoryId.Equals(view.RepositoryId)).ToList();
                                }
                            }
                        }
                    }
                }
            }
        }

        private void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<VeterinaryProduct, VeterinaryProductView, string> e)
        {
            foreach (VeterinaryProductView view in CurrentItems)
            {
                // Rows are matched by POStringHelper.AreEqual on the proposed name, skipping the
                // edited row itself by Id.
                if (!view.Id.Equals(e.EntityView.Id) && POStringHelper.AreEqual(view.Name, e.ProposedValue))
                {
                    VeterinaryProduct entity = e.EntityView.Entity;
                    // A business error is attached to the Name field of the edited entity with the
                    // proposed name. The loop stops at the first duplicate, so only one error is
                    // raised.
                    e.EntityView.CheckBusinessError(() => entity.Name, BusinessErrorKindsCore.Health.VeterinaryProductNameAllreadyUsed, "Core.Health.Lists.InputVeterinaryProductForm.NameAllreadyExists", e.ProposedValue);
                    return;
                }
            }
        }

        /// <summary>
        /// Update only the minimal Concepts according to the repository veterinaryProduct.
        /// </summary>
        /// <param name="repositoryVeterinaryProduct">The repository VeterinaryProduct.</param>
        private void UpdateMinimalAttributes(RepositoryVeterinaryProduct repositoryVeterinaryProduct)
        {
            // Fills the current row from a repository product without overwriting the user's data.
            // Nothing changes unless the product's therapeutic class loads. Withdrawal periods and
            // therapeutic class are always replaced, and most other fields are copied only when
            // empty. A null repository product changes nothing and reports an empty result.
            BusinessResult brUpdate = new BusinessResult();
            if (repositoryVeterinaryProduct != null)
            {
                // mise à jour de la classe thérapeutique et UF en fonction du référentiel
                var brLoadTherapeuticClass = InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(repositoryVeterinaryProduct.ProjectTherapeuticClassId);
                brUpdate.Merge(brLoadTherapeuticClass);

                if (brUpdate.IsSuccess && brLoadTherapeuticClass.Value != null)
                {
                    // controle de la periode d'attente

                    CurrentItems.CurrentItem.WithdrawalPeriod = repositoryVeterinaryProduct.WithdrawalPeriod;

                    // The withdrawal periods and the therapeutic class are replaced even when the
                    // row already has values.
                    CurrentItems.CurrentItem.ChineWithdrawalPeriod = repositoryVeterinaryProduct.ChineWithdrawalPeriod;

                    // mise à jour de la classe thérapeutique

                    CurrentItems.CurrentItem.TherapeuticClassId = repositoryVeterinaryProduct.ProjectTherapeuticClassId;

                    if (CurrentItems.CurrentItem.Name.IsNullOrEmpty())
                    {
                        CurrentItems.CurrentItem.Name = repositoryVeterinaryProduct.Name;
                    }

                    if (CurrentItems.CurrentItem.Duration == null)
                    {
                        CurrentItems.CurrentItem.Duration = repositoryVeterinaryProduct.Duration;
                    }

                    if (CurrentItems.CurrentItem.Comment.IsNullOrEmpty())
                    {
                        CurrentItems.CurrentItem.Comment = repositoryVeterinaryProduct.Comment;
                    }

                    // A start date is copied only when the row lacks one, the row has an end date,
                    // and the repository start is earlier by day. For example, a repository start
                    // of 1 March with a row end of 31 March is copied, but a repository start of 1
                    // April is not.
                    if (CurrentItems.CurrentItem.StartUseDate == null)
                    {
                        if (repositoryVeterinaryProduct.StartUseDate != null && CurrentItems.CurrentItem.EndUseDate != null)
                        {
                            if (DateHelper.IsLessThan(repositoryVeterinaryProduct.StartUseDate, CurrentItems.CurrentItem.EndUseDate, DateComparisonType.Day))
                            {
                                CurrentItems.CurrentItem.StartUseDate = repositoryVeterinaryProduct.StartUseDate;
                            }
                        }
                    }

                    if (CurrentItems.CurrentItem.EndUseDate == null)
                    {
                        if (CurrentItems.CurrentItem.StartUseDate != null && repositoryVeterinaryProduct.EndUseDate != null)
                        {
                            // When the row lacks an end date, a row start that falls after the
                            // repository end by day is cleared first. The repository end, null
                            // included, then becomes the row's end date.
                            if (DateHelper.IsGreaterThan(CurrentItems.CurrentItem.StartUseDate, repositoryVeterinaryProduct.EndUseDate, DateComparisonType.Day))
                            {
                                CurrentItems.CurrentItem.StartUseDate = null;
                            }
                        }

                        CurrentItems.CurrentItem.EndUseDate = repositoryVeterinaryProduct.EndUseDate;
                    }

                    if (CurrentItems.CurrentItem.MarketingAuthorizationNo.IsNullOrEmpty())
                    {
                        CurrentItems.CurrentItem.MarketingAuthorizationNo = repositoryVeterinaryProduct.MarketingAuthorizationNo;
                    }

                    if (CurrentItems.CurrentItem.AdministrationRouteId.IsNullOrEmpty())
                    {
                        CurrentItems.CurrentItem.AdministrationRouteId = repositoryVeterinaryProduct.ProjectAdministrationRouteId;
                    }

                    // The health unit is filled only when the row has none and the repository
                    // product provides one.
                    if (CurrentItems.CurrentItem.HealthUnitId == null && repositoryVeterinaryProduct.ProjectHealthUnitId != null)
                    {
                        CurrentItems.CurrentItem.HealthUnitId = repositoryVeterinaryProduct.ProjectHealthUnitId;
                    }

                    if (CurrentItems.CurrentItem.UnitFactorId == null)
                    {
                        CurrentItems.CurrentItem.UnitFactorId = repositoryVeterinaryProduct.ProjectUnitFactorId;
                    }

                    if (CurrentItems.CurrentItem.DoseLevel == null)
                    {
                        // The dose is copied only when the row's unit and factor equal the
                        // repository product's, as filled above. A dose in other units would then
                        // never be read in the row's units.
                        if (CurrentItems.CurrentItem.HealthUnitId == repositoryVeterinaryProduct.ProjectHealthUnitId && CurrentItems.CurrentItem.UnitFactorId == repositoryVeterinaryProduct.ProjectUnitFactorId)
                        {
                            CurrentItems.CurrentItem.DoseLevel = repositoryVeterinaryProduct.DoseLevel;
                        }
                    }

                    // Vaccines never receive a medication interval from the repository; other
                    // therapeutic classes fill it only when empty.
                    if (!brLoadTherapeuticClass.Value.IsVaccine)
                    {
                        if (CurrentItems.CurrentItem.MedicationInterval == null)
                        {
                            CurrentItems.CurrentItem.MedicationInterval = repositoryVeterinaryProduct.MedicationInterval;
                        }
                    }
                }
            }

            // Reports errors from loading the therapeutic class. An empty result shows nothing.
            this.CheckBusinessResult(brUpdate);
        }

        /// <summary>
        /// Update all the Concepts according to the repository veterinary product.
        /// </summary>
        /// <param name="repositoryVeterinaryProduct">The repository VeterinaryProduct.</param>
        private void UpdateMaximalAttributes(RepositoryVeterinaryProduct repositoryVeterinaryProduct)
        {
            // Copies the repository product over the current row for a locked link, once the
            // product's therapeutic class loads. Name, dose, duration, withdrawal periods, dates,
            // marketing authorization, route, therapeutic class, unit factor and, for
            // non-vaccines, the medication interval are overwritten. The health unit is replaced
            // only when the repository product has one, and short name and comment only fill empty
            // fields.
            BusinessResult brUpdate = new BusinessResult();
            if (repositoryVeterinaryProduct != null)
            {
                // mise à jour de la classe thérapeutique et UF en fonction du référentiel
                var brLoadTherapeuticClass = InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(repositoryVeterinaryProduct.ProjectTherapeuticClassId);
                brUpdate.Merge(brLoadTherapeuticClass);

                if (brUpdate.IsSuccess && brLoadTherapeuticClass.Value != null)
                {
                    CurrentItems.CurrentItem.Name = repositoryVeterinaryProduct.Name;
                    CurrentItems.CurrentItem.DoseLevel = repositoryVeterinaryProduct.DoseLevel;
                    CurrentItems.CurrentItem.Duration = repositoryVeterinaryProduct.Duration;
                    CurrentItems.CurrentItem.WithdrawalPeriod = repositoryVeterinaryProduct.WithdrawalPeriod;
                    CurrentItems.CurrentItem.ChineWithdrawalPeriod = repositoryVeterinaryProduct.ChineWithdrawalPeriod;

                    if (CurrentItems.CurrentItem.StartUseDate != null)
                    {
                        if (repositoryVeterinaryProduct.EndUseDate != null && DateHelper.IsLessThan(repositoryVeterinaryProduct.EndUseDate, CurrentItems.CurrentItem.StartUseDate, DateComparisonType.Day))
                        {
                            CurrentItems.CurrentItem.StartUseDate = null;
                        }
                    }

                    if (CurrentItems.CurrentItem.EndUseDate != null)
                    {
                        if (repositoryVeterinaryProduct.StartUseDate != null && DateHelper.IsGreaterThan(repositoryVeterinaryProduct.StartUseDate, CurrentItems.CurrentItem.EndUseDate, DateComparisonType.Day))
                        {
                            CurrentItems.CurrentItem.EndUseDate = null;
                        }
                    }

                    // Both use dates then take the repository's values, so the row ends with the
                    // repository product's period, nulls included.
                    CurrentItems.CurrentItem.StartUseDate = repositoryVeterinaryProduct.StartUseDate;
                    CurrentItems.CurrentItem.EndUseDate = repositoryVeterinaryProduct.EndUseDate;

                    CurrentItems.CurrentItem.MarketingAuthorizationNo = repositoryVeterinaryProduct.MarketingAuthorizationNo;

                    CurrentItems.CurrentItem.AdministrationRouteId = repositoryVeterinaryProduct.ProjectAdministrationRouteId;

                    CurrentItems.CurrentItem.TherapeuticClassId = repositoryVeterinaryProduct.ProjectTherapeuticClassId;

                    if (repositoryVeterinaryProduct.ProjectHealthUnitId != null)
                    {
                        CurrentItems.CurrentItem.HealthUnitId = repositoryVeterinaryProduct.ProjectHealthUnitId;
                    }

                    CurrentItems.CurrentItem.UnitFactorId = repositoryVeterinaryProduct.ProjectUnitFactorId;

                    if (!brLoadTherapeuticClass.Value.IsVaccine)
                    {
                        CurrentItems.CurrentItem.MedicationInterval = repositoryVeterinaryProduct.MedicationInterval;
                    }

                    // The short name and comment are kept when the user already entered them, even
                    // on a locked link.
                    if (CurrentItems.CurrentItem.ShortName.IsNullOrEmpty())
                    {
                        CurrentItems.CurrentItem.ShortName = repositoryVeterinaryProduct.ShortName;
                    }

                    if (CurrentItems.CurrentItem.Comment.IsNullOrEmpty())
                    {
                        CurrentItems.CurrentItem.Comment = repositoryVeterinaryProduct.Comment;
                    }
                }
            }

            this.CheckBusinessResult(brUpdate);
        }

        /// <summary>
        /// Gets the Report Manager.
        /// </summary>
        public ReportManager ReportManager { get; set; }

        /// <summary>
        /// This call allow to refresh command contextual ribbon.
        /// </summary>
        protected void RefreshReportingContextualRibbon()
        {
            // SaveToExcel is always re-evaluated. The report commands are refreshed only after
            // OnInitialized has created the ReportManager.
            SaveToExcelCommand.Refresh();
            if (this.ReportManager != null)
            {
                this.ReportManager.RefreshReportingContextualRibbon();
            }
        }

        /// <summary>
        /// This function allow to Manage All the Report command.
        /// </summary>
        /// <returns>Return True if the buttons is enable</returns>
        protected bool OnReportCommandCanExecute()
        {
            // The same rule as SaveToExcel: rows must exist, and no row may be in the adding
            // state.
            return !this.CurrentItems.IsNullOrEmpty() && (this.CurrentItems.CurrentItem == null || (!this.CurrentItems.CurrentItem.IsAdded && !this.CurrentItems.CurrentItem.IsAdding));
        }

        /// <summary>
        /// Manage All the report command before run it.
        /// </summary>
        /// <returns>@true if the command excute is Valid</returns>
        private bool OnReportCommandBeforeExecute()
        {
            // Every report command saves pending edits first and runs only if that save succeeds.
            return this.Manager.SaveExecutedDefault(this);
        }

        /// <summary>
        /// Method of propagation of the unique fields needs.
        /// </summary>
        /// <param name="e">The parameters e</param>
        protected void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // The report header reads the navigation provider's current context rather than the
            // module's own.
            POContext poContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

            foreach (FieldData fieldData in e.FieldsData)
            {
                switch (fieldData.Field.Name)
                {
                    case "UF_FARMNAME":
                        if (poContext.FarmId != null)
                        {
                            BusinessResult<Farm> fr = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(poContext, poContext.FarmId.Value);
                            // Falls back to the farm's Guid in "D" format, hyphenated groups of
                            // hex digits, when the farm cannot be loaded. This way the header
                            // always shows something.
                            string nameFarm = (!fr.IsSuccess || fr.Value == null) ? poContext.FarmId.Value.ToString("D", CultureInfo.CurrentCulture) : fr.Value.Name;
                            fieldData.Value = nameFarm;
                        }

                        break;
                    case "UF_TITLE":
                        // The title depends on the selected report's functional theme, for the
                        // product list or the label sheet, and is uppercased with the current
                        // culture. Other themes leave the field unchanged.
                        if (this.ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.HealthVeterinaryProduct)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.Lists.InputVeterinaryProductForm.ReportTitle").ToUpper(CultureInfo.CurrentCulture);
                        }
                        else if (this.ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.HealthVeterinaryProductLabels)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.Lists.InputVeterinaryProductForm.VeterinaryProductLabelsTitle").ToUpper(CultureInfo.CurrentCulture);
                        }

                        break;
                    case "UF_SHOWTITLE":
                        fieldData.Value = 1;
                        break;
                    case "UF_DETAIL_LINE1":
                        fieldData.Value = String.Empty;
                        break;
                    case "UF_DETAIL_LINE2":
                        fieldData.Value = String.Empty;
                        break;
                    case "UF_DETAIL_LINE3":
                        // The list report counts the filtered rows, and the label report counts
                        // the selected rows, matching ReportVeterinaryProductData, which prints
                        // only SelectedItems.
                        if (this.ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.HealthVeterinaryProduct)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.Lists.InputVeterinaryProductForm.ReportStat", this.CurrentItems.FilteredCount);
                        }
                        else if (this.ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.HealthVeterinaryProductLabels)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.Lists.InputVeterinaryProductForm.ReportStat", this.CurrentItems.SelectedItems.Count);
                        }
                        break;
                    case "UF_APPNAME":
                        // The footer combines the localized application name with the current
                        // application's Millesime through the ReportFooter resource.
                        fieldData.Value = ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Progiciel.Windows.Application.Current.Millesime);
                        break;
                }
            }
        }

        /// <summary>
        /// Method of propagation of the iteration data needs.
        /// </summary>
        /// <param name="e">The parameters e</param>
        protected void NeedIterationData(NeedDataEventArgs<Reporting.Data.ReportDescription.Iteration> e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Only the iteration named VETERINARYPRODUCTITEM receives the label records as its
            // data source. The field mapping below runs for every iteration.
            if (e.Iteration.Name == "VETERINARYPRODUCTITEM")
            {
                e.DataSource = new ListDataReader<ReportVeterinaryProduct>(this.ReportVeterinaryProductData());
            }

            // Binds each report field to a property of ReportVeterinaryProduct. Names without a
            // suffix feed the left label of a record, and names ending in "2" feed the right
            // label.
            foreach (Field field in e.Iteration.Fields)
            {
                switch (field.Name)
                {
                    case "IT_VETERINARYPRODUCTITEM_Name":
                        field.DataColumnName = "Name";
                        break;
                    case "IT_VETERINARYPRODUCTITEM_QRCode":
                        field.DataColumnName = "QRCode";
                        break;
                    case "IT_VETERINARYPRODUCTITEM_UnitFactorLabel":
                        field.DataColumnName = "UnitFactorLabel";
                        break;
                    case "IT_VETERINARYPRODUCTITEM_DurationLabel":
                        field.DataColumnName = "DurationLabel";
                        break;
                    case "IT_VETERINARYPRODUCTITEM_Name2":
                        field.DataColumnName = "Name2";
                        break;
                    case "IT_VETERINARYPRODUCTITEM_QRCode2":
                        field.DataColumnName = "QRCode2";
                        break;
                    case "IT_VETERINARYPRODUCTITEM_UnitFactorLabel2":
                        field.DataColumnName = "UnitFactorLabel2";
                        break;
                    case "IT_VETERINARYPRODUCTITEM_DurationLabel2":
                        field.DataColumnName = "DurationLabel2";
                        break;
                }
            }
        }

        /// <summary>
        /// Get the ReportVeterinaryProduct according to the view.
        /// </summary>
        /// <returns>A list of ReportVeterinaryProduct</returns>
        private List<ReportVeterinaryProduct> ReportVeterinaryProductData()
        {
            // Builds label records two products per record from the selected rows in selection
            // order. Each label carries the name, a QR code image of the name, a dose text and a
            // duration text.
            List<ReportVeterinaryProduct> listVeterinaryProducts = new List<ReportVeterinaryProduct>();
            ReportVeterinaryProduct report = null;
            int i = 0;
            foreach (VeterinaryProductView view in this.CurrentItems.SelectedItems)
            {
                // Rows without a name produce no label. i still counts every selected row, so left
                // or right placement follows each row's position in the selection.
                if (view.Name != null)
                {
                    MemoryStream qrCode = new MemoryStream();
                    string path = string.Empty;
                    string id = view.Id.ToString();

                    // The image path combines the temp folder, the product Id and the normalized
                    // name. A file that already exists is reused, and a new one is written only
                    // when missing.
                    path = Path.GetTempPath() + id + NormalizeString(view.Name) + ".bmp";
                    if (!File.Exists(path))
                    {
                        Lanlavik.QrCodeHelper.CreateImageFromData(view.Name, path, ImageFormat.Bmp);
                    }

                    // The bitmap is copied into a new memory stream owned by the record. If the
                    // file could not be created, the stream stays empty.
                    if (File.Exists(path))
                    {
                        using (FileStream fileStream = File.OpenRead(path))
                        {
                            fileStream.CopyTo(qrCode);
                        }
                    }

                    // An even position starts a new record and fills its left label, and an odd
                    // position fills the right label and adds the record to the list.
                    if (i % 2 == 0)
                    {
                        report = new ReportVeterinaryProduct();
                        report.Name = view.Name;

                        if (view.DoseLevel != null)
                        {
                            // The dose uses the format "#######0.####", which keeps up to four
                            // decimals and drops trailing zeros, so 2.5 gives "2.5" and 10 gives
                            // "10". The unit text is the health unit name, then "/" only when both
                            // unit and factor exist, then the factor name; for example "ml" and
                            // "/kg".
                            report.UnitFactorLabel = ApplicationResources.Instance.GetString("Core.Health.Lists.InputVeterinaryProductForm.ReportUnitFactor", view.DoseLevel.Value.ToString("#######0.####"), (view.HealthUnitId == null) ? string.Empty : this.InstanceFor<HealthUnitDataProvider>(HealthUnitDataProvider.Description).GetHealthUnit(view.HealthUnitId.Value).Value.Name, ((view.HealthUnitId != null && view.UnitFactorId != null) ? "/" : string.Empty) + ((view.UnitFactorId != null) ? this.InstanceFor<UnitFactorDataProvider>(UnitFactorDataProvider.Description).GetUnitFactor(view.UnitFactorId.Value).Value.Name : string.Empty));
                        }

                        if (view.Duration != null)
                        {
                            report.DurationLabel = ApplicationResources.Instance.GetString("Core.Health.Lists.InputVeterinaryProductForm.ReportDuration", view.Duration);
                        }

                        report.QRCode = qrCode;
                    }
                    else
                    {
                        report.Name2 = view.Name;

                        if (view.DoseLevel != null)
                        {
                            report.UnitFactorLabel2 = ApplicationResources.Instance.GetString("Core.Health.Lists.InputVeterinaryProductForm.ReportUnitFactor", view.DoseLevel.Value.ToString("#######0.####"), (view.HealthUnitId == null) ? string.Empty : this.InstanceFor<HealthUnitDataProvider>(HealthUnitDataProvider.Description).GetHealthUnit(view.HealthUnitId.Value).Value.Name, ((view.HealthUnitId != null && view.UnitFactorId != null) ? "/" : string.Empty) + ((view.UnitFactorId != null) ? this.InstanceFor<UnitFactorDataProvider>(UnitFactorDataProvider.Description).GetUnitFactor(view.UnitFactorId.Value).Value.Name : string.Empty));
                        }

                        if (view.Duration != null)
                        {
                            report.DurationLabel2 = ApplicationResources.Instance.GetString("Core.Health.Lists.InputVeterinaryProductForm.ReportDuration", view.Duration);
                        }

                        report.QRCode2 = qrCode;
                        listVeterinaryProducts.Add(report);
                    }
                }

                i++;
            }

            // A record still waiting for its right label after the loop is added alone. For
            // example, three named rows give records [A|B] and [C|].
            if (report != null && !report.Name.IsNullOrEmpty() && report.Name2.IsNullOrEmpty())
            {
                listVeterinaryProducts.Add(report);
            }

            return listVeterinaryProducts;
        }

        /// <summary>
        /// This function allow to normalize a string.
        /// </summary>
        /// <param name="value">The string.</param>
        /// <returns>The normalize string.</returns>
        private static string NormalizeString(string value)
        {
            // Builds an upper-case ASCII key for file names. Known accented letters map to their
            // base letter, '€' to "e" and '£' to "l", ASCII letters and digits are kept, and every
            // other character, spaces included, is dropped. For example, "Été 2x" gives "ete2x",
            // then "ETE2X". Null or empty input gives an empty string.
            string returnString = string.Empty;
            const string Chart = "abcdefghijklmnopqrstuvwxyz0123456789";
            if (value.IsNotNullOrEmpty())
            {
                // Lowercasing happens before the comparisons, so upper-case accented letters such
                // as 'É' also match the lower-case list. Trimming removes outer whitespace, which
                // the filter below would drop anyway.
                string indice = value.ToLower().Trim();
                for (int i = 0; i < indice.Length; i++)
                {
                    char accentChart = indice[i];
                    if (accentChart == 'é' || accentChart == 'è' || accentChart == 'ê' || accentChart == 'ë' || accentChart == '€')
                    {
                        returnString += "e";
                    }
                    else if (accentChart == 'à' || accentChart == 'â' || accentChart == 'ä')
                    {
                        returnString += "a";
                    }
                    else if (accentChart == 'î' || accentChart == 'ï')
                    {
                        returnString += "i";
                    }
                    else if (accentChart == '£')
                    {
                        returnString += "l";
                    }
                    else if (accentChart == 'ô' || accentChart == 'ö')
                    {
                        returnString += "o";
                    }
                    else if (accentChart == 'û' || accentChart == 'ü' || accentChart == 'ù')
                    {
                        returnString += "u";
                    }
                    else if (accentChart == 'ç')
                    {
                        returnString += "c";
                    }
                    else if (Chart.Contains(accentChart))
                    {
                        returnString += accentChart.ToString();
                    }
                }
            }

            // The result is built in lower case and uppercased once at the end with the current
            // culture.
            return returnString.ToUpper(CultureInfo.CurrentCulture);
        }
    }
}
