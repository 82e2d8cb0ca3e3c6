using System;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;


namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// Calculator adapter over an ExtendedRichTextBox, working on the text run around the caret.
	/// </summary>
	internal class ExtendedRichTextBoxCalculatorTextHandler : ICalculatorTextHandler
	{
		#region Constructor

		public ExtendedRichTextBoxCalculatorTextHandler(FrameworkElement component)
		{
			_richTextBox = component as ExtendedRichTextBox;
			_equation = null;
			// Force the textProperty of the textbox to be updated in to 
			// the relevat (bound) values
			IUpdatableBindingBehavior bindingBehavior = BindingBehavior.GetBindingBehavior(_richTextBox);
			// Pushes the control's current text into its bound values before the calculator reads
			// it.
			if (bindingBehavior != null)
			{
				bindingBehavior.SynchronizeComponentAndNeedUpdate(
						BindingBehavior.GetBindingExpressions(_richTextBox), 
						_richTextBox);
			}
		}

		#endregion

		#region ICalculatorTextHandler

		public string GetEquation()
		{
			string text = null;
			if (_richTextBox != null)
			{
				_caretPosition = _richTextBox.CaretPosition;
				if (_caretPosition != null)
				{
					// Reads the run after the caret first, falling back to the run before it; the
					// direction chosen is kept so SetEquation deletes the same side.
					_richTextDirection = LogicalDirection.Forward;
					text = _caretPosition.GetTextInRun(_richTextDirection);
					if (String.IsNullOrEmpty(text))
					{
						_richTextDirection = LogicalDirection.Backward;
						text = _caretPosition.GetTextInRun(_richTextDirection);
					}
				}
				_equation = CalculatorManager.GetEquation(text);
			}
			return _equation;
		}

		/// <summary>
		/// Requires GetEquation to have run first, since it relies on the caret pointer and
		/// direction stored there.
		/// </summary>
		public void SetEquation(string equation)
		{
			if (_richTextBox != null 
				&& !string.IsNullOrEmpty(equation)
				&& _caretPosition != null)
			{
				// On récupère le contexte de l'équation que l'on est en train de modifier
				if (!string.IsNullOrEmpty(_equation))
				{
					// On efface le dernier équation
					_caretPosition.DeleteTextInRun(_richTextDirection == LogicalDirection.Backward ? 
							-_equation.Length : _equation.Length);
				}
				// On insère la nouvelle équation
				_caretPosition.InsertTextInRun(equation);
				// Puts the caret at the end of the text after insertion.
				_richTextBox.CaretIndex = _richTextBox.TextLength;
			}
		}

		public bool AcceptsNumbersOnly
		{
			get
			{
				return false;
			}
		}

		public int Position
		{
			get
			{
				if (_richTextBox.CaretPosition != null)
				{
					TextPointer startPointer = _richTextBox.CaretPosition.DocumentStart;
					if (startPointer != null)
					{
						return startPointer.GetOffsetToPosition(_richTextBox.CaretPosition);
					}
				}
				return 0;
			}
		}

		public string Text
		{
			get
			{
				return _richTextBox.UnformatedText;
			}
		}

		public bool IsActive
		{
			get
			{
				return _richTextBox.IsEnabled && !_richTextBox.IsReadOnly;
			}
		}

		public string FormatText
		{
			get { return _formatText; }
			set { _formatText = value; }
		}


		#endregion		

		#region Attributs

		// Cet élément connaisse la syntaxe des calculs
		private ExtendedRichTextBox _richTextBox;
		// Position du curseur
		private TextPointer _caretPosition;

		// Equation saisie (utile pour mieux positionner le pointeur)
		private string _equation; 		
		private LogicalDirection _richTextDirection = LogicalDirection.Forward;
		// FormatText de _richTextBox
		private string _formatText = string.Empty;

		#endregion
	}
}
