using System;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// Calculator adapter over an ExtendedTextBox; numeric boxes treat the whole text as the
	/// equation.
	/// </summary>
	internal class ExtendedTextBoxCalculatorTextHandler : ICalculatorTextHandler
	{
		#region Constructor

		public ExtendedTextBoxCalculatorTextHandler(FrameworkElement component)
		{
			ownerTextBox = component as ExtendedTextBox;
			if (ownerTextBox != null)
			{
				this.isNumeric = TextTypeHelper.IsNumber(ownerTextBox.TextType);
			}
			else
			{
				this.isNumeric = false;
			}
			// A numeric box with empty text is not synchronized; every other box is.
			if ((isNumeric && !string.IsNullOrEmpty(ownerTextBox.Text)) || !isNumeric)
			{
				// Force the textProperty of the textbox to be updated in to 
				// the relevat (bound) values
				IUpdatableBindingBehavior bindingBehavior = BindingBehavior.GetBindingBehavior(ownerTextBox);
				if (bindingBehavior != null)
				{
					bindingBehavior.SynchronizeComponentAndNeedUpdate(
						BindingBehavior.GetBindingExpressions(ownerTextBox), 
						ownerTextBox);
				}
			}
		}

		#endregion

		#region ICalculatorTextHandler

		public string GetEquation()
		{
			if (ownerTextBox != null)
			{
				_text = ownerTextBox.Text;
				_caretPosition = ownerTextBox.CaretIndex;
				
				if (!isNumeric)
				{
					_equation = CalculatorManager.GetEquation(_text);
				}
				else
				{
					_equation = _text;
				}					
			}
			return _equation;
		}

		public void SetEquation(string equation)
		{
			if (ownerTextBox != null && !string.IsNullOrEmpty(equation))
			{
				// Restores the text captured in GetEquation, then replaces the old equation or
				// appends the new one, e.g. "a 2+3" with equation "2+3" and result "5" becomes "a
				// 5".
				if (!isNumeric)
				{
					// On affecte au textbox le texte dans son état antérieur 
					// au traitement du calcul
					ownerTextBox.Text = _text;
					// On récupère le contexte de l'équation que l'on est en train de modifier
					if (!string.IsNullOrEmpty(_equation))
					{
						// Replace changes every occurrence of the old equation, not only the one
						// at the caret.
						_text = _text.Replace(_equation, equation);
					}
					else
					{
						_text += equation;
					}
				}
				else if (isNumeric)
				{
					_text = equation;
				}

				// Text that does not match the box format is not assigned, but the caret is still
				// moved.
				if (ownerTextBox.IsTextComplyingWithFormat(_text))
				{
					ownerTextBox.Text = _text;
				}
				// The caret never stays before the end of the new text; for "12" with caret 1 it
				// moves to 2.
				if (!string.IsNullOrEmpty(_text)
					&& _caretPosition < _text.Length)
				{
					_caretPosition = _text.Length;
				}
				ownerTextBox.CaretIndex = _caretPosition;
			}
		}

		public bool AcceptsNumbersOnly
		{
			get
			{
				return isNumeric;
			}
		}

		public int Position
		{
			get
			{
				return ownerTextBox.CaretIndex;
			} 
		}

		public string Text
		{
			get
			{
				return ownerTextBox.Text;
			}
		}

		public bool IsActive
		{
			get
			{
				return ownerTextBox.IsEnabled && !ownerTextBox.IsReadOnly;
			}
		}

		public string FormatText
		{
			get { return this.ownerTextBox.FormatTextInternal; }
		}

		#endregion

		#region Attributs

		// Cet élément connaisse la syntaxe des calculs
		internal ExtendedTextBox ownerTextBox;
		// Position du curseur
		private int _caretPosition; 
		
		// Equation saisie (utile pour mieux positionner le pointeur)
		private string _equation; 		
		// Texte affiché par l'élément
		private string _text;		

		// Sorte de statique pour identifier la nature des textbox
		private readonly bool isNumeric; 

		#endregion
	}
}
