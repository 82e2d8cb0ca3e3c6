/*
 * Declares the abstract view layers that the concrete element views derive from, each constrained
 * to the matching model type. Visual element views add cut and copy to their menus and can be
 * deleted. Labeled content controls hold at most one visual child. Input-setting views label
 * themselves from the Id attribute and re-raise Label when its value changes. Deleting or moving a
 * setting keeps the Input.Setting and InputColumn.Setting wrapper elements in step with it.
 */
namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Transformer.Paml.Designer.Model;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.Internal;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;

    #region ElementBaseView<TElement>

    public abstract class ElementBaseView : ElementBaseView<ElementBase>
    {
    }

    #endregion

    #region VisualElementTypeView<TElement>

    public abstract class VisualElementTypeView<TElement> : ElementBaseView<TElement>
        where TElement : VisualElementType
    {
        /// <summary>
        /// Uses an empty list when the inherited menu is null, then appends cut and copy in that
        /// order. Subclasses such as InputElementView take this result and change it further.
        /// </summary>
        public override IList<Lanlavik.Windows.Input.Action> ContextMenu
        {
            get
            {
                var menuActions = base.ContextMenu;

                if (menuActions == null)
                {
                    menuActions = new List<Lanlavik.Windows.Input.Action>();
                }

                menuActions.Add(ContextMenuGenerationHelper.GetCutComponentAction(this));
                menuActions.Add(ContextMenuGenerationHelper.GetCopyComponentAction(this));

                return menuActions;
            }
        }
        public override bool IsDeleteAllowed
        {
            get { return true; }
        }
    }

    #endregion

    #region ControlTypeView<TElement>

    // Implements the ControlType Element type on the Paml Designer
    public abstract class ControlTypeView<TElement> : VisualElementTypeView<TElement>
        where TElement : ControlType
    {
    }

    // Implements the ControlType Element type on the Paml Designer
    public abstract class ControlTypeView : ControlTypeView<ControlType>
    {
    }

    #endregion

    #region PanelTypeView<TElement>

    // Implements the PanelType Element type on the Paml Designer
    public abstract class PanelTypeView<TElement> : VisualElementTypeView<TElement>
        where TElement : PanelType
    {
    }

    #endregion

    #region LabeledContentControlTypeView<TElement>

    /// <summary>
    /// Base for controls with a single content child; the expander, group box and tab item views
    /// derive from it.
    /// </summary>
    public abstract class LabeledContentControlTypeView<TElement> : ControlTypeView<TElement>
        where TElement : LabeledContentControlType
    {
        // Can't have more than 1 visual child
        public override bool AllowAddingChild
        {
            get { return this.VisualChildren.Count() < 1; }
        }

        public override IEnumerable<Type> AllowedChildrenAncestorsTypes
        {
            get
            {
                // Ancestor views that a child's view is checked against. The exclusion list below
                // applies on top of this one.
                return new List<Type>() { typeof(ControlTypeView), typeof(TabControlElementView), typeof(TablePanelElementView) };
            }
        }

        public override IEnumerable<Type> UnallowedChildrenAncestorsTypes
        {
            get
            {
                return new List<Type>() { typeof(InputElementView), typeof(TabItemElementView) };
            }
        }

        public override bool AllowDrop
        {
            get
            {
                // Dropping needs both the base's permission and an empty content slot. This
                // matches AllowAddingChild, so dragging onto an occupied control is refused just
                // as adding is.
                return base.AllowDrop && this.VisualChildren.Count() < 1;
            }
        }
    }

    #endregion

    #region ParamBaseTypeView<TElement>

    public abstract class ParamBaseTypeView<TElement> : ElementBaseView<TElement>
        where TElement : ParamBaseType
    {
    }

    #endregion

    #region InputSettingBaseTypeView<TElement>

    // Implements the InputSettingBaseType Element type on the Paml Designer
    // Sets the Label from the ID attribute
    public abstract class InputSettingBaseTypeView<TElement> : ParamBaseTypeView<TElement>
        where TElement : InputSettingBaseType
    {
        #region Constructors

        public InputSettingBaseTypeView()
            : base()
        {
            // Subscribes at construction, so the Id attribute is hooked as soon as the attribute
            // list is created.
            AttributesProperty.Created += new EventHandler<ListPropertyEventArgs<IViewBase<AttributeBase>>>(this.AttributesProperty_Created);
        }

        private void AttributesProperty_Created(object sender, ListPropertyEventArgs<IViewBase<AttributeBase>> e)
        {
            // Find returns the first attribute named Id; its PropertyChanged event drives the
            // label refresh below.
            IViewBase<AttributeBase> idAttribute = e.ListView.ToList().Find(attribute => ((IAttributeBaseView)attribute).Name == "Id");
            ((idAttribute as OwnedEditableObjectBase)).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(IdAttribute_PropertyChanged);
        }

        private void IdAttribute_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only Value changes matter. AttributeNameForLabel reads the label from Id, so a new
            // Id value means a new label, and Label is raised again.
            if (e.PropertyName == "Value")
            {
                this.RaisePropertyChanged("Label");
            }
        }

        #endregion

        /// <summary>
        /// Descriptor for the Label value that IdAttribute_PropertyChanged re-raises.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly ViewValueProperty<InputSettingBaseType, InputSettingBaseTypeView, string> LabelProperty =
            new ViewValueProperty<InputSettingBaseType, InputSettingBaseTypeView, string>("Label");
        public override bool IsDeleteAllowed
        {
            get { return true; }
        }

        protected override string AttributeNameForLabel
        {
            get { return "Id"; }
        }

        /// <summary>
        /// A setting is deleted in one of two ways. A setting inside an input's own wrapper goes
        /// together with the wrapper. A standalone setting is deleted only when no input still
        /// refers to it.
        /// </summary>
        public override void Delete()
        {
            var currentParent = this.VisualParent as IElementBaseView;

            if (currentParent != null)
            {
                // A wrapped setting belongs to one input. This element is deleted first, then the
                // wrapper parent, and no reference check is made.
                if (currentParent.Name == "Input.Setting" || currentParent.Name == "InputColumn.Setting")
                {
                    base.Delete();
                    currentParent.Delete();
                    
                    return;
                }
            }

            // Inputs refer to a setting through their Setting attribute holding the Id in braces.
            // For example, Id Amount is matched by the Setting value {Amount}.
            string inputId = ((StringAttributeView)this.GetAttributeByName("Id")).Value;

            // Filters AllElements down to Input and InputColumn elements whose Setting attribute
            // equals that braced Id.
            var usingInputViews =
                this.AllElements.Cast<IElementBaseView>()
                    .Where(
                        usingInputView =>
                            (usingInputView.Name == "Input" || usingInputView.Name == "InputColumn")
                            &&
                            ((SettingAttributeView)usingInputView.GetAttributeByName("Setting")).Value == "{" + inputId + "}");

            // While any reference remains, the delete is refused: a warning is shown and the first
            // referencing input becomes current so the user can see it.
            if (usingInputViews.Count() != 0)
            {
                DialogBox.Warning("Cet inputSetting ne peut pas être supprimé, car il est encore utilisé");
                usingInputViews.First().SetCurrent();
                return;
            }

            base.Delete();
        }

        /// <summary>
        /// Moving onto an Input or InputColumn first adds that input's Setting wrapper and moves
        /// into it, rather than into the input itself. Afterwards the wrapper the setting came from
        /// is removed.
        /// </summary>
        public override void MoveTo(int newParentId)
        {
            // The old parent is looked up before the move so it can still be found and deleted
            // afterwards.
            var builtInInputSettingParendId = this.ParentId;
            var builtInInputSettingParent = this.Find(builtInInputSettingParendId) as IElementBaseView;
            var futureParent = this.Find(newParentId) as IElementBaseView;
            IElementBaseView inputSettingParent = null;

            if (futureParent.Name == "Input")
            {
                // Create the corresponding Setting element that is necessary
                inputSettingParent = futureParent.AddChild(new Input_SettingElement());
            }

            if (futureParent.Name == "InputColumn")
            {
                // Create the corresponding Setting element that is necessary
                inputSettingParent = futureParent.AddChild(new InputColumn_SettingElement());
            }

            // The target's visual children are refreshed after a wrapper may have been added and
            // before the setting moves.
            this.RefreshVisualChildrenOf(newParentId);

            // When a wrapper was created it becomes the real destination.
            if (inputSettingParent != null)
            {
                futureParent = inputSettingParent;
            }

            base.MoveTo(futureParent.Id);

            if (builtInInputSettingParent != null)
            {
                // Only an old wrapper parent is deleted, and only once the move has taken the
                // setting out of it. Any other parent is left in place.
                if (builtInInputSettingParent.Name == "Input.Setting" || builtInInputSettingParent.Name == "InputColumn.Setting")
                {
                    builtInInputSettingParent.Delete();
                }
            }
        }
    }

    public abstract class InputSettingBaseTypeView : InputSettingBaseTypeView<InputSettingBaseType>
    {
    }

    #endregion

    #region TextBaseInputSettingTypeView<TElement>

    public abstract class TextBaseInputSettingTypeView<TElement> : InputSettingBaseTypeView<TElement>
        where TElement : TextBaseInputSettingType
    {
    }

    #endregion

    #region ListBaseInputSettingTypeView<TElement>

    public abstract class ListBaseInputSettingTypeView<TElement> : InputSettingBaseTypeView<TElement>
         where TElement : ListBaseInputSettingType
    {
    }

    #endregion

    #region BoolInputSettingTypeView<TElement>

    public abstract class BoolInputSettingTypeView<TElement> : InputSettingBaseTypeView<TElement>
        where TElement : BoolInputSettingType
    {
    }

    #endregion

    #region ContextMenuTypeView<TElement>

    public abstract class ContextMenuTypeView<TElement> : ElementBaseView<TElement>
        where TElement : ContextMenuType
    {

    }

    #endregion

    #region ValueTypeView<TElement>

    public abstract class ValueTypeView<TElement> : ParamBaseTypeView<TElement>
        where TElement : Lanlavik.Transformer.Paml.Designer.Model.ValueType
    {
    }

    #endregion
}
