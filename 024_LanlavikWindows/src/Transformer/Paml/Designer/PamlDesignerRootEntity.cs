using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer {
	/// <summary>
	/// Permet de gérer la logique de l'application liée à la racine du schéma
	/// </summary>
	public class PamlDesignerRootEntity {
		/// <summary>
		/// The constructor initialises this, so it is non-null until the setter is given null.
		/// </summary>
		private PamlElement _rootElement;
		#region Properties
		/// <summary>
		/// Représente la racine du schéma
		/// </summary>
		public PamlElement RootElement {
			get { 
				return this._rootElement;
			}
			set { 
				this._rootElement = value;
			}
		}
		#endregion Properties


		#region Constructor
		/// <summary>
		/// Starts with an empty root element rather than null.
		/// </summary>
		public PamlDesignerRootEntity() {
			this._rootElement = new PamlElement();
		}
		#endregion Constructor
	}
}
