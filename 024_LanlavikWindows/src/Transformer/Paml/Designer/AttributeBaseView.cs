using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Transformer.Paml.Designer;
using Lanlavik.Transformer.Paml.Designer.Model;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Transformer.Paml.Designer {
	/// <summary>
	/// Vue relative aux attributs de type <see cref="AttributeBase"/>.
	/// </summary>
	/// <typeparam name="TAttributeBase">Type statique de l'attribut.</typeparam>
	public abstract class AttributeBaseView<TAttributeBase> : EntityViewBase<TAttributeBase>, IAttributeBaseView
		where TAttributeBase : AttributeBase {

		#region Private fields

		private string _documentation;
		private bool _documentationSearched;
		private string _label;
		#endregion Private fields

		#region ViewBase members

		/// <summary>
		/// Statut de l'IsVisibleInEditor
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static readonly ViewValueProperty<AttributeBaseView<TAttributeBase>, bool> IsVisibleInEditorProperty = new ViewValueProperty<AttributeBaseView<TAttributeBase>, bool>("IsVisibleInEditor", true);
		
		/// <summary>
		/// Statut de la ParentElementName.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static readonly EntityValueProperty<AttributeBaseView<TAttributeBase>, String> ParentElementNameProperty = new EntityValueProperty<AttributeBaseView<TAttributeBase>, String>("ParentElementName");

		/// <summary>
		/// Statut de la propriété Name.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static readonly EntityValueProperty<AttributeBaseView<TAttributeBase>, String> NameProperty = new EntityValueProperty<AttributeBaseView<TAttributeBase>, String>("Name");

		/// <summary>
		/// Statut de la propriété Category.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static readonly EntityValueProperty<AttributeBaseView<TAttributeBase>, String> CategoryProperty = new EntityValueProperty<AttributeBaseView<TAttributeBase>, String>("Category");
		
		/// <summary>
		/// Statut de la ReadOnly.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static readonly EntityValueProperty<AttributeBaseView<TAttributeBase>, Boolean> IsAttributeReadOnlyProperty = new EntityValueProperty<AttributeBaseView<TAttributeBase>,bool>("IsAttributeReadOnly");

		/// <summary>
		/// Ce champ permet d'afficher l'indication de valeur par défaut.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static readonly EntityValueProperty<AttributeBaseView<TAttributeBase>, Boolean> IsDefaultValueProperty = new EntityValueProperty<AttributeBaseView<TAttributeBase>, bool>("IsDefaultValue");
		
		/// <summary>
		/// Ce champ permet de savoir si l'attribut est lié à une valeur data.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static readonly EntityValueProperty<AttributeBaseView<TAttributeBase>, Boolean> IsBindedProperty = new EntityValueProperty<AttributeBaseView<TAttributeBase>, bool>("IsBinded");
		
		/// <summary>
		/// Champ en rapport avec la valeur data.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static readonly EntityValueProperty<AttributeBaseView<TAttributeBase>, String> ValueIdProperty = new EntityValueProperty<AttributeBaseView<TAttributeBase>, string>("ValueId");

		/// <summary>
		/// Champ indiquant si le contrôle a le PropertyGridFocus
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static readonly ViewValueProperty<AttributeBaseView<TAttributeBase>, Boolean> HasPropertyGridFocusProperty = new ViewValueProperty<AttributeBaseView<TAttributeBase>, bool>("HasPropertyGridFocus", false);
		
		/// <summary>Initialise les propriétés statiques et métadonnées de <see cref="AttributeBaseView{TAttributeBase}"/>.</summary>
		static AttributeBaseView() {
			// Registered once per closed generic type, because each TAttributeBase gets its own
			// static constructor.
			IsBindedProperty.Changed += IsBindedProperty_Changed;
		}

		private static void IsBindedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TAttributeBase, AttributeBaseView<TAttributeBase>, bool> e) {
			AttributeBaseView<TAttributeBase> attributeBaseView = (AttributeBaseView<TAttributeBase>)sender;
			// Binding to a data value clears the default-value flag; unbinding sets it again.
			attributeBaseView.IsDefaultValue = !e.CurrentValue;
			RaisePropertyLabelIfNecessary(e);
		}
		/// <summary>
		/// Cette méthode permet de notifier un changement de la propriété Label dans la vue parent pour API de transformation.
		/// </summary>
		/// <param name="e">instance e.</param>
		private static void RaisePropertyLabelIfNecessary(UpdatablePropertyChangedEventArgs<TAttributeBase, AttributeBaseView<TAttributeBase>, bool> e) {
			// Only attributes whose label is "Value" or "Label" affect the parent's Label. The
			// cast assumes ParentView derives from BindableObjectBase.
			if (e.EntityView.Label == "Value" || e.EntityView.Label == "Label") {
				BindableObjectBase bindableObject = (BindableObjectBase)e.EntityView.ParentView;
				bindableObject.RaisePropertyChanged("Label");
			}
		}
		#endregion ViewBase members

		#region Public properties

		/// <summary>
		/// Retourne la documentation provenant des resources pour l'attribut.
		/// </summary>
		public string Documentation {
			get {
				// The flag caches a miss too, so the resource lookup runs at most once. A later
				// change to Name or ParentElementName is not reflected.
				if (this._documentation == null && !this._documentationSearched) {
					string doc = FrameworkResources.Instance.GetString(this.DocumentationResourceId);
					// The lookup is treated as failed when it is empty or echoes the id back.
					if (!String.IsNullOrEmpty(doc) && this.DocumentationResourceId != doc) {
						this._documentation = doc.Trim();
					} else {
						this._documentation = null;
					}
					this._documentationSearched = true;
				}
				return this._documentation;
			}
		}

		/// <summary>Obtient l'id de la ressource pour la documentation de l'attribut.</summary>
		public virtual string DocumentationResourceId {
			get {
				// Example: element "Button", attribute "Width" gives
				// "PamlSchema.Element_Button_Attribute_Width_Name_Documentation".
				return "PamlSchema.Element_" + this.ParentElementName + "_Attribute_" + this.Name + "_Name_Documentation";
			}
		}
		/// <summary>Retourne le Label provenant des ressources pour l'attribut si ses ressources existes sinon retourne son nom en cohérence avec Paml.xsd.</summary>
		public virtual string Label {
			get {
				// Cached on first read and never reset. Unlike Documentation, a miss falls back to
				// Name, so a null Name is retried each time.
				if (this._label == null) {
					string label = FrameworkResources.Instance.GetString(this.LabelResourceId);
					if (!String.IsNullOrEmpty(label) && this.LabelResourceId != label) {
						this._label = label.Trim();
					} else {
						this._label = this.Name;
					}
				}
				return this._label;
			}
		}

		/// <summary>
		/// Permet d'indiquer si la propriété doit être visible dans le designer.
		/// </summary>
		public bool IsVisibleInEditor {
			get {
				return GetValue(IsVisibleInEditorProperty);
			}
			set {
				SetValue(IsVisibleInEditorProperty, value);
			}
		}
		/// <summary>Obtient l'id de la ressource pour le libellé de l'attribut.</summary>
		public virtual string LabelResourceId {
			get {
				// Same pattern as DocumentationResourceId without the "_Documentation" suffix.
				return "PamlSchema.Element_" + this.ParentElementName + "_Attribute_" + this.Name + "_Name";
			}
		}

		/// <summary>
		/// Retourne la catégorie a afficher dans le designer.
		/// </summary>
		[DependOn("Category")]
		public string DisplayCategory {
			get {
				// Both null and an empty string fall back to the default category text.
				if (!String.IsNullOrEmpty(this.Category)) { return this.Category; }
				return "Catégorie par défaut...";
			}
		}
		/// <summary>
		/// Retourne ou définit le nom de l'élément parent
		/// </summary>
		public String ParentElementName {
			get {
				return GetValue(ParentElementNameProperty);
			}
			set {
				SetValue(ParentElementNameProperty,value);
			}
		}
		/// <summary>
		/// Retourne ou définit le nom de l'attribut.
		/// </summary>
		[Key]
		public String Name {
			get {
				return GetValue(NameProperty);
			}
			set {
				SetValue(NameProperty, value);
			}

		}

		/// <summary>
		/// Retourne ou définit la catégorie de l'attribut.
		/// </summary>
		public String Category {
			get {
				return GetValue(CategoryProperty);
			}
			set {
				SetValue(CategoryProperty, value);
			}
		}
		/// <summary>
		/// Retourne ou définit la lecture seule
		/// </summary>
		public Boolean IsAttributeReadOnly {
			get {
				return GetValue(IsAttributeReadOnlyProperty);
			}
			set {
				SetValue(IsAttributeReadOnlyProperty, value);
			}
		}

		/// <summary>
		/// Retourne ou définit l'utilisatoin d'un attribut non affecté.
		/// </summary>
		public Boolean IsDefaultValue {
			get {
				return GetValue(IsDefaultValueProperty);
			}
			set {
				SetValue(IsDefaultValueProperty, value);
			}
		}

		/// <summary>
		/// Retourne ou définit si c'est un attribut lié à une valeur data.
		/// </summary>
		public Boolean IsBinded {
			get {
				return GetValue(IsBindedProperty);
			}
			set {
				SetValue(IsBindedProperty,value);
			}
		}

		/// <summary>
		/// Retourne ou définit l'id de la donnée data.
		/// </summary>
		public String ValueId { 
			get {
				return GetValue(ValueIdProperty);
			}
			set {
				SetValue(ValueIdProperty, value);
			}
		}

		/// <summary>
		/// Retourne ou définit si le contrôle doit avoir le PropertyGridFocus
		/// </summary>
		public Boolean HasPropertyGridFocus {
			get {
				return GetValue(HasPropertyGridFocusProperty);
			}
			set {
				SetValue(HasPropertyGridFocusProperty, value);
			}
		}
		#endregion Public properties


		/// <summary>
		///Indique la lie de l'attribut formaté par exemple par "{IceHockeyModel.MainScore}".
		/// </summary>
		/// <param name="dataValueId">Id de la donnée data.</param>
		public void SetDataValue(string dataValueId) {
			// Set before IsBinded, so the change handler (which clears IsDefaultValue) already
			// sees the new id. Binding again when IsBinded is already true only replaces the id.
			this.ValueId = dataValueId;
			this.IsBinded = true;
		}
	}
}
