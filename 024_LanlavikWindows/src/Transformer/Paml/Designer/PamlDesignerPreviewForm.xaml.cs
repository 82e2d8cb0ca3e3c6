/*
 * Code-behind for a preview window tied to a designer control. It blocks mouse clicks on the XAML
 * presenter when they land on a deactivated component type. It commits text box bindings when
 * Enter is pressed or focus is lost. It shows a message when the select-control button is clicked.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Transformer.Paml.Designer {
	/// <summary>Logique d'interaction pour PamlDesignerPreviewForm.xaml.</summary>
	public partial class PamlDesignerPreviewForm : UIFormBase {
		#region PamlDesignerPreviewForm champs privés
		private List<Type> _desactivatedComponents = new List<Type>() {
			typeof(Lookup)
		};
		#endregion champs privés

		#region PamlDesignerPreviewForm constructeurs
		/// <summary>Instancie <see cref="PamlDesignerPreviewForm"/>.</summary>
		/// <param name="owner">Référence au contrôle <see cref="PamlDesignerControl" /> parent.</param>
		public PamlDesignerPreviewForm(PamlDesignerControl owner) {
			this.InitializeComponent();
			this.OwnerControl = owner;
			this.xXAMLPresenter.PreviewMouseDown += new MouseButtonEventHandler(this.XXAMLPresenter_PreviewMouseDown);
		}
		#endregion PamlDesignerPreviewForm constructeurs

		#region PamlDesignerPreviewForm propriétés publiques
		/// <summary>Obtient ou définit la référence au contrôle contenant la fenêtre.</summary>
		public PamlDesignerControl OwnerControl { get; set; }
		#endregion PamlDesignerPreviewForm propriétés publiques

		#region PamlDesignerPreviewForm méthodes privées
		private void XXAMLPresenter_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
			// The event starts as handled and is released only when the clicked component's type
			// is not in the deactivated list. A click on a Lookup, or one with a null source,
			// therefore stops here.
			e.Handled = true;
			if (e.OriginalSource == null) { return; }
			FrameworkElement originalSource = ExtendedVisualTreeHelper.GetRealComponent(e.OriginalSource as FrameworkElement);
			// Contains compares exact Type values, so a subclass of Lookup is not blocked.
			if (!this._desactivatedComponents.Contains(originalSource.GetType())) {
				e.Handled = false;
			}
		}
		#endregion PamlDesignerPreviewForm méthodes privées

		/// <summary>
		/// The source is updated explicitly on Enter or on focus loss; other keys leave it
		/// unchanged.
		/// </summary>
		private void tbWithEnter_KeyDown(object sender, KeyEventArgs e) {
			if (e.Key == Key.Enter) {
				((TextBox)sender).GetBindingExpression(TextBox.TextProperty).UpdateSource();
			}
		}
		private void tbWithEnter_LostFocus(object sender, RoutedEventArgs e) {
			((TextBox)sender).GetBindingExpression(TextBox.TextProperty).UpdateSource();
		}

		private void xSelectControl_Click(object sender, RoutedEventArgs e) {
			DialogBox.ShowMessage("Transformer.PamlDesignerPreviewForm.ShowControlMessage",MessageBoxButton.OK);
		}
	}
}
