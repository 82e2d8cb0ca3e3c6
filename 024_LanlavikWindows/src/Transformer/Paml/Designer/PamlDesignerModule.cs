/*
 * Hosts a designer that holds a model tree rooted in a PamlElement, loads that tree from PAML
 * streams, writes it back to PAML, and renders PAML and XAML previews of it. On load, a PAML
 * stream goes through PamlToModelManager into the entity's RootElement. On save or preview,
 * RootElement goes through ModelToPamlManager into a PAML stream, which PamlToXamlManager can turn
 * into XAML or validate. The static constructor fills registries shared by every instance that map
 * element and attribute types to view types and PAML names, and it hooks an Id uniqueness check.
 * Up and down commands reorder the selected element among its siblings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Resources;
using Lanlavik.Transformer.Base;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Transformer.Paml.Designer.Model;
using Lanlavik.Transformer.Paml.Designer.Transformation.ModelToPaml;
using Lanlavik.Transformer.Paml.Designer.Transformation.PamlToModel;
using Lanlavik.Transformer.Paml.Designer;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Module du designer Paml
    /// </summary>
    public class PamlDesignerModule : UICustomModule<PamlDesignerRootEntity, PamlDesignerModuleManager>
    {
        /// <summary>
        /// Static description object for this module type, created with the context scope.
        /// </summary>
        public static readonly ObjectDescription<PamlDesignerModule> Description = new ObjectDescription<PamlDesignerModule>(ObjectScope.Context);

        #region Module Owner
        /// <summary>
        /// Module supérieur
        /// </summary>
        private IUIModule _moduleOwner;

        /// <summary>
        /// Initialisation du module supérieur
        /// </summary>
        /// <param name="module">Module</param>
        public void InitializeModuleOwner(IUIModule module)
        {
            // Stores the owner that ParentHandlersRepository returns. If this is never called,
            // that property returns null.
            this._moduleOwner = module;
        }

        /// <summary>
        /// Récupération du tableau d'équivalence du module supérieur.
        /// </summary>
        protected override IHandlersRepository ParentHandlersRepository
        {
            get
            {
                // The owner is cast, not converted with "as", so an owner that does not implement
                // IHandlersRepository throws InvalidCastException when this property is read. An
                // unset owner gives null.
                return (IHandlersRepository)this._moduleOwner;
            }
        }
        #endregion

        #region PamlDesignerModule Instance
        /// <summary>
        /// Raccourci vers la propriété de l'entité contenant le module Paml.
        /// </summary>
        public static readonly EntityInstanceProperty<PamlDesignerRootEntity, PamlDesignerModule> PamlDesignerModuleInstance = new EntityInstanceProperty<PamlDesignerRootEntity, PamlDesignerModule>();
        #endregion

        #region RootElement
        /// <summary>
        /// Raccourcis vers la propriété
        /// </summary>
        public static readonly EntityReferenceProperty<PamlDesignerRootEntity, PamlDesignerModule, PamlElement, PamlElementView> RootElementProperty = new EntityReferenceProperty<PamlDesignerRootEntity, PamlDesignerModule, PamlElement, PamlElementView>("RootElement");

        /// <summary>
        /// Elément racine
        /// </summary>
        public PamlElementView RootElement
        {
            // Read-only view over the entity's "RootElement" reference. To replace the tree,
            // callers assign Entity.RootElement and then call Refresh on this view, as
            // LoadMainPamlToDesigner and CreateNewPaml do.
            get { return this.GetValue(PamlDesignerModule.RootElementProperty); }
        }
        #endregion

        #region CurrentElement
        /// <summary>
        /// Raccourcis vers la propriété
        /// </summary>
        public static readonly ViewValueProperty<PamlDesignerRootEntity, PamlDesignerModule, IElementBaseView> CurrentElementProperty = new ViewValueProperty<PamlDesignerRootEntity, PamlDesignerModule, IElementBaseView>("CurrentElement");

        /// <summary>
        /// Elément courant
        /// </summary>
        public IElementBaseView CurrentElement
        {
            // The selection is held as a view value on the module, so it is not part of the
            // entity.
            get { return this.GetValue(PamlDesignerModule.CurrentElementProperty); }
            set
            {
                // The value is stored before the commands are refreshed, because their CanExecute
                // handlers read CurrentElement back from the module.
                SetValue(PamlDesignerModule.CurrentElementProperty, value);
                // Without these refreshes, the up and down buttons would keep the enabled state
                // they had for the previous selection.
                UpElementCommand.Refresh();
                DownElementCommand.Refresh();
            }
        }

        /// <summary>
        /// Indique si un élément courant est sélectionné
        /// </summary>
        [DependOn("CurrentElement")]
        public bool IsUpEnabled
        {
            // This only checks that something is selected. The finer position checks (first
            // element, last sibling) are made in the commands' CanExecute handlers.
            get { return CurrentElement != null; }
        }

        /// <summary>
        /// Indique si un élément courant est sélectionné
        /// </summary>
        [DependOn("CurrentElement")]
        public bool IsDownEnabled
        {
            // Same selection-only test as IsUpEnabled. Being last among siblings is checked in
            // DownElementCommandProperty_CanExecute.
            get { return CurrentElement != null; }
        }
        #endregion

        #region IsPreviewUpToDate
        /// <summary>
        /// Raccourcis vers la propriété
        /// </summary>
        public static readonly ViewValueProperty<PamlDesignerRootEntity, PamlDesignerModule, bool> IsPreviewUpToDateProperty = new ViewValueProperty<PamlDesignerRootEntity, PamlDesignerModule, bool>("IsPreviewUpToDate");

        /// <summary>
        /// Prévisualisation à jour
        /// </summary>
        public bool IsPreviewUpToDate
        {
            get { return GetValue(PamlDesignerModule.IsPreviewUpToDateProperty); }
            // Only code in this assembly can mark the preview as current or stale.
            internal set { SetValue(PamlDesignerModule.IsPreviewUpToDateProperty, value); }
        }
        #endregion

        #region DebugMode
        /// <summary>
        /// Raccourcis vers la propriété
        /// </summary>
        public static readonly ViewValueProperty<PamlDesignerRootEntity, PamlDesignerModule, bool> DebugModeProperty = new ViewValueProperty<PamlDesignerRootEntity, PamlDesignerModule, bool>("DebugMode");

        /// <summary>
        /// Mode debug pour le fichier XAML résultant
        /// </summary>
        public bool DebugMode
        {
            // Flag stored as a view value. This class does not read it while building previews.
            get { return GetValue(DebugModeProperty); }
            set
            {
                SetValue(DebugModeProperty, value);
            }
        }
        #endregion

        #region XamlPreview
        /// <summary>
        /// Raccourcis vers la propriété
        /// </summary>
        public static readonly ViewValueProperty<PamlDesignerRootEntity, PamlDesignerModule, string> XamlPreviewProperty = new ViewValueProperty<PamlDesignerRootEntity, PamlDesignerModule, string>("XamlPreview");

        /// <summary>
        /// Prévisualisation XAML
        /// </summary>
        public string XamlPreview
        {
            get { return this.GetValue(PamlDesignerModule.XamlPreviewProperty); }
            // Written only by UpdatePreview, from the XAML produced for the current model.
            private set
            {
                this.SetValue(PamlDesignerModule.XamlPreviewProperty, value);
            }
        }
        #endregion

        #region PamlPreview
        /// <summary>
        /// Raccourcis vers la propriété
        /// </summary>
        public static readonly ViewValueProperty<PamlDesignerRootEntity, PamlDesignerModule, string> PamlPreviewProperty = new ViewValueProperty<PamlDesignerRootEntity, PamlDesignerModule, string>("PamlPreview");

        /// <summary>
        /// Prévisualisation PAML
        /// </summary>
        public string PamlPreview
        {
            get { return this.GetValue(PamlDesignerModule.PamlPreviewProperty); }
            // Written only by UpdatePreview, with the PAML text that the XAML preview was built
            // from.
            private set
            {
                this.SetValue(PamlDesignerModule.PamlPreviewProperty, value);
            }
        }
        #endregion

        #region Preview Manager

        /// <summary>
        /// Backing field for the lazily created PAML-to-model manager. Each module instance owns
        /// its own manager.
        /// </summary>
        private PamlToModelManager _pamlToModelTransformationManager;

        /// <summary>
        /// Gestionnaire de transformation PAML vers Modele
        /// </summary>
        private PamlToModelManager PamlToModelTransformationManager
        {
            get
            {
                // Created on first access. The constructor is that first access, because it
                // registers a template here.
                if (_pamlToModelTransformationManager == null)
                {
                    _pamlToModelTransformationManager = new PamlToModelManager();
                }
                return _pamlToModelTransformationManager;
            }
        }

        /// <summary>
        /// Backing field for the lazily created model-to-PAML manager, used by previews, validation
        /// and export.
        /// </summary>
        private ModelToPamlManager _modelToPamlTransformationManager;

        /// <summary>
        /// Gestionnaire de transformation Modele vers PAML
        /// </summary>
        private ModelToPamlManager ModelToPamlTransformationManager
        {
            get
            {
                // Created on first access, which happens in the constructor when the raw element
                // template is registered.
                if (_modelToPamlTransformationManager == null)
                {
                    _modelToPamlTransformationManager = new ModelToPamlManager();
                }
                return _modelToPamlTransformationManager;
            }
        }

        /// <summary>
        /// Backing field for the PAML-to-XAML manager. Templates and schemas registered through
        /// this instance apply only to this instance.
        /// </summary>
        private PamlToXamlManager _pamlToXamlTransformationManager;

        /// <summary>
        /// Gestionnaire de transformation PAML vers XAML
        /// </summary>
        private PamlToXamlManager PamlToXamlTransformationManager
        {
            get
            {
                // Created the first time a template or schema is registered or a preview or
                // validation runs.
                if (_pamlToXamlTransformationManager == null)
                {
                    _pamlToXamlTransformationManager = new PamlToXamlManager();
                }
                return _pamlToXamlTransformationManager;
            }
        }

        private void GetPamlPreview(PamlElement rootElement, MemoryStream pamlStream)
        {
            // Writing starts at offset 0 of the stream. Callers pass a new, empty stream, so
            // nothing earlier remains past the written PAML.
            pamlStream.Position = 0;
            ModelToPamlTransformationManager.Transform(rootElement, pamlStream);
        }

        /// <summary>
        /// Rebuilds both preview strings from the model. The model is turned into PAML in memory,
        /// the PAML becomes XAML, and the same PAML bytes are read back as text. The CA2202
        /// suppression covers the StreamReader closing pamlStream before the outer using disposes
        /// it again, which MemoryStream allows. Any exception shows its message in a critical error
        /// dialog instead of propagating.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal void UpdatePreview()
        {
            try
            {
                using (MemoryStream pamlStream = new MemoryStream())
                {
                    // While an edit is in progress, the uncommitted copy is used, so the preview
                    // shows edits that are not yet committed.
                    if (IsEditing)
                    {
                        GetPamlPreview(UpdatingEntity.RootElement, pamlStream);
                    }
                    else
                    {
                        GetPamlPreview(Entity.RootElement, pamlStream);
                    }

                    // The model-to-PAML transform leaves the position at the end of the stream, so
                    // it is rewound before the XAML transform reads it.
                    pamlStream.Position = 0;
                    XamlPreview = GetXamlPreview(pamlStream);
                    // Rewound again because the XAML transform consumed the stream. Without this,
                    // PamlPreview would be empty.
                    pamlStream.Position = 0;
                    using (StreamReader sr = new StreamReader(pamlStream))
                    {
                        PamlPreview = sr.ReadToEnd();
                    }
                }
            }
            catch (Exception e)
            {
                // If the XAML step throws, neither preview is assigned, so both keep their
                // previous values.
                DialogBox.ShowCriticalError(e.Message);
            }
        }

        /// <summary>
        /// Turns the PAML bytes into XAML text. The stream is wrapped in a one-item list because
        /// the manager's Transform takes several input streams.
        /// </summary>
        private string GetXamlPreview(Stream pamlStream)
        {
            // Rewinds the stream itself, so the result does not depend on where the caller left
            // the position.
            pamlStream.Position = 0;
            MemoryStream xamlStream = PamlToXamlTransformationManager.Transform(new List<Stream> { pamlStream });
            // The returned stream is rewound before reading, because its position after Transform
            // is not relied upon.
            xamlStream.Position = 0;
            StreamReader sr = new StreamReader(xamlStream);
            string result = sr.ReadToEnd();
            // Closing the reader also closes xamlStream.
            sr.Close();
            return result;
        }

        #endregion

        #region UpElementCommand
        /// <summary>
        /// Déplacement de l'élément courant vers le haut
        /// </summary>
        public ViewCommand UpElementCommand
        {
            // The command object comes from UpElementCommandProperty, which wires in the Execute
            // and CanExecute handlers below.
            get { return this.GetValue(PamlDesignerModule.UpElementCommandProperty); }
        }

        /// <summary>
        /// Raccourci vers la propriété.
        /// </summary>
        public static readonly ViewCommandProperty<PamlDesignerModule> UpElementCommandProperty = new ViewCommandProperty<PamlDesignerModule>("UpElementCommand", UpElementCommandProperty_Execute, UpElementCommandProperty_CanExecute);

        /// <summary>
        /// Enabled only when an element is selected and its OrderNum is above 1. OrderNum 1 (the
        /// first sibling) disables the command, and OrderNum 2 enables it.
        /// </summary>
        private static void UpElementCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<PamlDesignerModule> e)
        {
            PamlDesignerModule module = (PamlDesignerModule)sender;
            var currentElement = module.CurrentElement;
            if (currentElement == null)
            {
                e.CanExecute = false;
                return;
            }
            // OrderNum is compared against 1, so the first position is numbered 1, not 0.
            e.CanExecute = (currentElement.OrderNum > 1);
        }

        /// <summary>
        /// Moves the selected element one place earlier among its siblings. Does nothing when there
        /// is no selection.
        /// </summary>
        private static void UpElementCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<PamlDesignerModule> e)
        {
            PamlDesignerModule module = (PamlDesignerModule)sender;
            var currentElement = module.CurrentElement;
            // The null check is repeated here because Execute can run without CanExecute having
            // been consulted.
            if (currentElement == null)
            {
                return;
            }
            // The commands are not refreshed here. Their state is refreshed when CurrentElement is
            // set.
            currentElement.MoveToPrevious();
        }
        #endregion

        #region DownElementCommand

        /// <summary>
        /// Déplacement de l'élément courant vers le bas
        /// </summary>
        public ViewCommand DownElementCommand
        {
            // The command object comes from DownElementCommandProperty, which wires in the
            // handlers below.
            get { return this.GetValue(PamlDesignerModule.DownElementCommandProperty); }
        }

        /// <summary>
        /// Raccourci vers la propriété.
        /// </summary>
        public static readonly ViewCommandProperty<PamlDesignerModule> DownElementCommandProperty = new ViewCommandProperty<PamlDesignerModule>("DownElementCommand", DownElementCommandProperty_Execute, DownElementCommandProperty_CanExecute);

        /// <summary>
        /// Enabled only when an element is selected and IsLastSibling reports that it is not the
        /// last among its siblings.
        /// </summary>
        private static void DownElementCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<PamlDesignerModule> e)
        {
            PamlDesignerModule module = (PamlDesignerModule)sender;
            var currentElement = module.CurrentElement;
            if (currentElement == null)
            {
                e.CanExecute = false;
                return;
            }
            if (currentElement.IsLastSibling())
            {
                e.CanExecute = false;
                return;
            }
            e.CanExecute = true;
        }

        /// <summary>
        /// Moves the selected element one place later among its siblings. Does nothing when there
        /// is no selection.
        /// </summary>
        private static void DownElementCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<PamlDesignerModule> e)
        {
            PamlDesignerModule module = (PamlDesignerModule)sender;
            var currentElement = module.CurrentElement;
            if (currentElement == null)
            {
                return;
            }
            // Unlike the up command, nothing here checks position again. The last-sibling guard
            // exists only in CanExecute.
            currentElement.MoveToNext();
        }
        #endregion

        /// <summary>
        /// Constructeur
        /// </summary>
        public PamlDesignerModule()
        {
            // The generic template is registered before any PAML is loaded, so
            // LoadMainPamlToDesigner can map element names through the descriptors the static
            // constructor gave it.
            PamlToModelTransformationManager.RegisterTemplate(new Lanlavik.Transformer.Paml.Designer.Transformation.PamlToModel.Templates.PamlElementGenericTemplate());
            // The raw element template is registered with this instance's model-to-PAML manager,
            // so it is used for previews, validation and export.
            ModelToPamlTransformationManager.RegisterTemplate(new Lanlavik.Transformer.Paml.Designer.Transformation.ModelToPaml.Templates.ModelRawElementTemplate());
        }

        #region PamlDesignerItemDescriptors

        /// <summary>
        /// Static list shared by every module instance. It is filled by RegisterPamlDesignerItem,
        /// mostly from the static constructor.
        /// </summary>
        private static List<PamlDesignerItemDescriptor> _pamlDesignerItemDescriptors = new List<PamlDesignerItemDescriptor>();

        /// <summary>
        /// Descripteurs des items du générateur de PAML
        /// </summary>
        public static IEnumerable<PamlDesignerItemDescriptor> PamlDesignerItemDescriptors
        {
            // Returns the shared list itself, so later registrations show up in any enumeration
            // made afterwards.
            get { return _pamlDesignerItemDescriptors; }
        }

        /// <summary>
        /// Ajout d'un descripteur d'item du générateur
        /// </summary>
        /// <param name="descriptor">Descripteur</param>
        public static void RegisterPamlDesignerItem(PamlDesignerItemDescriptor descriptor)
        {
            // The same descriptor is given to ElementBase and to PamlElementGenericTemplate, which
            // the constructor registers with the PAML-to-model manager, so the model and the
            // parser learn the type together.
            ElementBase.RegisterPamlItem(descriptor);
            Lanlavik.Transformer.Paml.Designer.Transformation.PamlToModel.Templates.PamlElementGenericTemplate.RegisterPamlItem(descriptor);

            // Maps the entity type to its view type. Registering the same entity type again
            // replaces the view type, so the last registration wins. The enum attributes below all
            // map to StringAttributeView, but under different keys, so each is added.
            if (!AdapterPairTypesToRegister.ContainsKey(descriptor.EntityType))
            {
                AdapterPairTypesToRegister.Add(descriptor.EntityType, descriptor.EntityViewType);
            }
            else
            {
                AdapterPairTypesToRegister[descriptor.EntityType] = descriptor.EntityViewType;
            }

            // The lookup compares PamlName with ==. When a descriptor with an equal PamlName is
            // already listed, no new entry is appended.
            PamlDesignerItemDescriptor oldDescriptor = _pamlDesignerItemDescriptors.Find(delegate(PamlDesignerItemDescriptor item) { return item.PamlName == descriptor.PamlName; });
            if (oldDescriptor != null)
            {
                oldDescriptor = descriptor;
            }
            else
            {
                _pamlDesignerItemDescriptors.Add(descriptor);
            }
        }

        /// <summary>
        /// Handler for every proposed change to a string attribute value. It acts only when the
        /// attribute is named "Id" (case ignored), belongs to a ParamBaseType entity and sits in a
        /// PamlDesignerModule. A conflicting value adds a business error to the change.
        /// </summary>
        private static void ValueProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StringAttribute, SingleValueAttributeView<StringAttribute, string>, string> e)
        {
            // The parent entity is reached by casting ParentView to EditableAdapterBase. Only the
            // null check on ParentView guards this chain.
            if (String.Equals(e.EntityView.Name, "Id", StringComparison.OrdinalIgnoreCase)
              && e.EntityView.ParentView != null
              && (e.EntityView.ParentView as EditableAdapterBase).Entity is ParamBaseType
              && e.EntityView.Module is PamlDesignerModule)
            {
                var pamlDesignerModule = e.EntityView.Module as PamlDesignerModule;

                // The check reads the committed entity's root, not UpdatingEntity, and scans the
                // root's Elements collection.
                var Root = pamlDesignerModule.Entity.RootElement;
                var Elements = Root.Elements;

                // The edited element is excluded by reference, so keeping an element's own Id
                // unchanged is never reported as a duplicate.
                object parentElement = (e.EntityView.ParentView as EditableAdapterBase).Entity;
                // Example: if another element has Id "Total" and "TOTAL" is proposed, both
                // comparisons ignore case, so the match adds an error. Non-string attributes named
                // Id are skipped by the "is StringAttribute" test.
                if (Elements.Any(elt => (object)elt != parentElement &&
                    elt.Attributes.Any(a => String.Equals(a.Name, "Id", StringComparison.OrdinalIgnoreCase) && a is StringAttribute && String.Equals((a as StringAttribute).Value, e.ProposedValue, StringComparison.OrdinalIgnoreCase))))
                {
                    e.BusinessResult.AddError(BusinessErrorKinds.Empty, "Il existe déjà un autre élément portant le même identifiant.");
                }
            }
        }

        /// <summary>
        /// Runs once, before the type is first used. It registers every built-in element and
        /// attribute type, then subscribes the Id check. Static field initializers run before this
        /// body, so the descriptor list exists and the adapter map starts as null and is created by
        /// the first registration.
        /// </summary>
        static PamlDesignerModule()
        {
            // List types use the two-argument descriptor, so they get a view type but no PAML
            // name.
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(List<ElementBase>), typeof(SimpleListView<IViewBase<ElementBase>>)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(List<AttributeBase>), typeof(SimpleListView<IViewBase<AttributeBase>>)));

            // RawElement is registered without a PAML name, like the list and attribute types.
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(RawElement), typeof(RawElementView)));
            // Named elements start here. The third argument is the element name used in PAML.
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(PamlElement), typeof(PamlElementView), "Paml"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(TablePanelElement), typeof(TablePanelElementView), "TablePanel"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ContextMenuItemElement), typeof(ContextMenuItemElementView), "ContextMenuItem"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(InputElement), typeof(InputElementView), "Input"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ValueElement), typeof(ValueElementView), "Value"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ContextMenuElement), typeof(ContextMenuElementView), "ContextMenu"));

            // Input setting elements, one per value or list kind, each with its own view.
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(TextInputSettingElement), typeof(TextInputSettingElementView), "TextInputSetting"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(DecimalInputSettingElement), typeof(DecimalInputSettingElementView), "DecimalInputSetting"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(DoubleInputSettingElement), typeof(DoubleInputSettingElementView), "DoubleInputSetting"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(CurrencyInputSettingElement), typeof(CurrencyInputSettingElementView), "CurrencyInputSetting"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(IntInputSettingElement), typeof(IntInputSettingElementView), "IntInputSetting"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(DateInputSettingElement), typeof(DateInputSettingElementView), "DateInputSetting"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(BoolInputSettingElement), typeof(BoolInputSettingElementView), "BoolInputSetting"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ListMultiInputSettingElement), typeof(ListMultiInputSettingElementView), "ListMultiInputSetting"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ListSingleInputSettingElement), typeof(ListSingleInputSettingElementView), "ListSingleInputSetting"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(RadioInputSettingElement), typeof(RadioInputSettingElementView), "RadioInputSetting"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(LabelInputSettingElement), typeof(LabelInputSettingElementView), "LabelInputSetting"));

            // Layout, control and table elements.
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ButtonElement), typeof(ButtonElementView), "Button"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ExpanderElement), typeof(ExpanderElementView), "Expander"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(GroupBoxElement), typeof(GroupBoxElementView), "GroupBox"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(NavigatorElement), typeof(NavigatorElementView), "Navigator"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(SearchControlElement), typeof(SearchControlElementView), "SearchControl"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(TableColumnDefinitionElement), typeof(TableColumnDefinitionElementView), "TableColumnDefinition"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(TableRowElement), typeof(TableRowElementView), "TableRow"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(TableBlankElement), typeof(TableBlankElementView), "TableBlank"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(TabControlElement), typeof(TabControlElementView), "TabControl"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(TabItemElement), typeof(TabItemElementView), "TabItem"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(DataGridElement), typeof(DataGridElementView), "DataGrid"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(InputColumnElement), typeof(InputColumnElementView), "InputColumn"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ColumnGroupElement), typeof(ColumnGroupElementView), "ColumnGroup"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ValuesElement), typeof(ValuesElementView), "Values"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(InputSettingsElement), typeof(InputSettingsElementView), "InputSettings"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(FormElement), typeof(FormElementView), "Form"));

            // Dotted names register property elements, which are written as Parent.Property.
            // Several of them share a generic view type.
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ContextMenu_ItemsElement), typeof(ContextMenu_ItemsElementView), "ContextMenu.Items"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(TabControl_ItemsElement), typeof(TabControl_ItemsElementView), "TabControl.Items"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(InputColumn_SettingElement), typeof(GenericParent_SettingsElementView), "InputColumn.Setting"));

            // The Input and InputColumn property elements share the
            // GenericParent_SettingsElementView and GenericParent_ValueElementView types.
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(Input_SettingElement), typeof(GenericParent_SettingsElementView), "Input.Setting"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(Input_ValueElement), typeof(GenericParent_ValueElementView), "Input.Value"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(InputColumn_ValueElement), typeof(GenericParent_ValueElementView), "InputColumn.Value"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(TablePanel_TableColumnDefinitionsElement), typeof(TablePanel_TableColumnDefinitionsElementView), "TablePanel.TableColumnDefinitions"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(TablePanel_TableRowsElement), typeof(TablePanel_TableRowsElementView), "TablePanel.TableRows"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(DataGrid_ColumnsElement), typeof(DataGrid_ColumnsElementView), "DataGrid.Columns"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(DataGrid_ColumnGroupsElement), typeof(DataGrid_ColumnGroupsElementView), "DataGrid.ColumnGroups"));
            // A separate ContextMenu property element type is registered for each parent, and all
            // of them use GenericParent_ContextMenuElementView.
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(Input_ContextMenuElement), typeof(GenericParent_ContextMenuElementView), "Input.ContextMenu"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(Button_ContextMenuElement), typeof(GenericParent_ContextMenuElementView), "Button.ContextMenu"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(Expander_ContextMenuElement), typeof(GenericParent_ContextMenuElementView), "Expander.ContextMenu"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(GroupBox_ContextMenuElement), typeof(GenericParent_ContextMenuElementView), "GroupBox.ContextMenu"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(Navigator_ContextMenuElement), typeof(GenericParent_ContextMenuElementView), "Navigator.ContextMenu"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(TabControl_ContextMenuElement), typeof(GenericParent_ContextMenuElementView), "TabControl.ContextMenu"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(DataGrid_ContextMenuElement), typeof(GenericParent_ContextMenuElementView), "DataGrid.ContextMenu"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(TablePanel_ContextMenuElement), typeof(GenericParent_ContextMenuElementView), "TablePanel.ContextMenu"));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(TabItem_ContextMenuElement), typeof(GenericParent_ContextMenuElementView), "TabItem.ContextMenu"));

            // Attribute types use the two-argument descriptor, so they are registered without a
            // PAML name.
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(StringAttribute), typeof(StringAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(DateTimeAttribute), typeof(DateTimeAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(BoolAttribute), typeof(BoolAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(DoubleAttribute), typeof(DoubleAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(SByteAttribute), typeof(SByteAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(UByteAttribute), typeof(UByteAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(DecimalAttribute), typeof(DecimalAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(IntAttribute), typeof(IntAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(LongAttribute), typeof(LongAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ShortAttribute), typeof(ShortAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ULongAttribute), typeof(ULongAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(UIntAttribute), typeof(UIntAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(UShortAttribute), typeof(UShortAttributeView)));
            // Enum-valued attributes are registered with StringAttributeView.
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(HorizontalAlignmentEnumAttribute), typeof(StringAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(VerticalAlignmentEnumAttribute), typeof(StringAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ButtonTypeEnumAttribute), typeof(StringAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ResizeModeEnumAttribute), typeof(StringAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(SelectionModeEnumAttribute), typeof(StringAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(LabelOrientationEnumAttribute), typeof(StringAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ListSearchModeEnumAttribute), typeof(StringAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ListDisplayModeEnumAttribute), typeof(StringAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ListInputModeEnumAttribute), typeof(StringAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ValueTypeEnumAttribute), typeof(StringAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(RightTypeEnumAttribute), typeof(StringAttributeView)));
            // Color, buttons and setting attributes have their own view types.
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ColorAttribute), typeof(ColorAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ButtonsAttribute), typeof(ButtonsAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(SettingAttribute), typeof(SettingAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(LabelWeightEnumAttribute), typeof(StringAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(LabelStyleEnumAttribute), typeof(StringAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(LabelDecorationEnumAttribute), typeof(StringAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(TextWrappingEnumAttribute), typeof(StringAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(ExpandDirectionEnumAttribute), typeof(StringAttributeView)));
            PamlDesignerModule.RegisterPamlDesignerItem(new PamlDesignerItemDescriptor(typeof(TextAlignmentEnumAttribute), typeof(StringAttributeView)));

            // Changing is a static event on the generic view type, so this handler sees string
            // value changes from every module. That is why ValueProperty_Changing checks the
            // module type. Subscribing here means it is attached exactly once.
            SingleValueAttributeView<StringAttribute, string>.ValueProperty.Changing += ValueProperty_Changing;
        }
        #endregion

        /// <summary>
        /// Charge un fichier paml
        /// </summary>
        public void LoadMainPamlToDesigner(Stream mainStream)
        {
            // A null stream is rejected before any model state is touched.
            if (mainStream == null)
            {
                throw new ArgumentNullException("mainStream");
            }

            // Reads from the start, whatever position the caller left the stream at.
            mainStream.Position = 0;
            // Called before the transform so that element creation during parsing starts from a
            // freshly initialized ElementBase.
            ElementBase.Initialize();
            // Assigns the committed entity directly, outside BeginEdit and EndEdit.
            Entity.RootElement = PamlToModelTransformationManager.Transform(new List<Stream> { mainStream });
            // The view is refreshed so it picks up the new root entity.
            RootElement.Refresh();
        }

        /// <summary>
        /// Creer un nouveau fichier paml
        /// </summary>
        public void CreateNewPaml()
        {
            // The reset runs inside an edit, between BeginEdit and EndEdit.
            BeginEdit();

            // The current root's children are cleared before that root is replaced by a new one.
            Entity.RootElement.Elements.Clear();

            ElementBase.Initialize();
            // A new, empty PamlElement becomes the root.
            Entity.RootElement = new PamlElement();

            // Builds the child views of the root view for the new entity before the edit ends.
            ElementBaseView<ElementBase>.FillChildren(RootElement);

            EndEdit();
            // Refreshed after EndEdit so the view reflects the committed root.
            RootElement.Refresh();
        }

        /// <summary>
        /// Valide le model instancié
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // Output stream that the XAML validator writes to. Its content is not read here.
            MemoryStream stream = new MemoryStream();
            using (MemoryStream pamlStream = new MemoryStream())
            {
                // Validates the uncommitted copy while an edit is in progress, as UpdatePreview
                // does, so the result matches what the preview shows.
                if (IsEditing)
                {
                    GetPamlPreview(UpdatingEntity.RootElement, pamlStream);
                }
                else
                {
                    GetPamlPreview(Entity.RootElement, pamlStream);
                }

                pamlStream.Position = 0;
                // The manager returns text describing a problem, and null or empty means the PAML
                // passed.
                string word = PamlToXamlTransformationManager.Validate(new List<Stream>() { pamlStream }, stream);
                // Returns true only when Validate returned null or an empty string.
                return String.IsNullOrEmpty(word);
            }
        }

        /// <summary>
        /// Exporte le modèle dans un fichier paml
        /// </summary>
        public void LoadMainPamlFromDesigner(Stream mainStream)
        {
            // A null stream is rejected before anything is written.
            if (mainStream == null)
            {
                throw new ArgumentNullException("mainStream");
            }

            // Writing starts at offset 0 and the stream's length is not changed here.
            mainStream.Position = 0;
            // Exports the committed entity, not UpdatingEntity, so edits still in progress are not
            // saved.
            ModelToPamlTransformationManager.Transform(Entity.RootElement, mainStream);
        }

        /// <summary>
        /// Register a template to produce XAML from Paml.
        /// </summary>
        /// <param name="template"></param>
        public void RegisterToXamlTemplate(ITemplate<XmlNode, PamlToXamlTransformer> template)
        {
            // Adds a PAML-to-XAML template to this instance's manager. It affects later previews
            // and validations of this module only.
            this.PamlToXamlTransformationManager.RegisterTemplate(template);
        }

        /// <summary>
        /// Register a WPF schema.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
        public void RegisterSchema(string schemaUri)
        {
            // Passes the schema location on as a string to this instance's XAML manager.
            this.PamlToXamlTransformationManager.RegisterSchema(schemaUri);
        }

        /// <summary>
        /// Register a WPF schema from a Stream.
        /// </summary>
        public void RegisterSchema(System.IO.Stream schemaStream)
        {
            // Same as the string overload, but the schema is read from a stream.
            this.PamlToXamlTransformationManager.RegisterSchema(schemaStream);
        }

        /// <summary>
        /// Static map from entity type to view type. It stays null until AdapterPairTypesToRegister
        /// is first read.
        /// </summary>
        static Dictionary<Type, Type> _adapterPairTypesToRegister = null;
        internal static Dictionary<Type, Type> AdapterPairTypesToRegister
        {
            get
            {
                // Created lazily here, because RegisterPamlDesignerItem reads this property during
                // the static constructor.
                if (PamlDesignerModule._adapterPairTypesToRegister == null)
                {
                    PamlDesignerModule._adapterPairTypesToRegister = new Dictionary<Type, Type>();
                }

                return PamlDesignerModule._adapterPairTypesToRegister;
            }
        }
    }
}
