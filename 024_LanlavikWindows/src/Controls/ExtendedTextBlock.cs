/*
 * A TextBlock whose Text is coerced on every set: null becomes an empty string, numeric text is
 * shown as a time when TextType is Time, and other non-empty text goes through
 * RequiredFieldHelper.ConcatAsterisk while IsMarkedAsRequired is true. Default alignment is
 * changed to right and vertically centred, and toggling IsMarkedAsRequired runs that coercion
 * again on the current Text.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
	public class ExtendedTextBlock : TextBlock
	{
		public static readonly DependencyProperty IsMarkedAsRequiredProperty;
		public static readonly DependencyProperty IsDisplayingInformationProperty;
		public static readonly DependencyProperty IsReadOnlyProperty;

		static ExtendedTextBlock()
		{
			IsMarkedAsRequiredProperty = DependencyProperty.Register("IsMarkedAsRequired",
																				 typeof(bool),
																				 typeof(ExtendedTextBlock),
																				 new FrameworkPropertyMetadata(false, OnIsMarkedAsRequiredPropertyChanged));
			IsDisplayingInformationProperty = DependencyProperty.Register("IsDisplayingInformation",
																			 typeof(bool),
																			 typeof(ExtendedTextBlock),
																			new FrameworkPropertyMetadata(false));

			IsReadOnlyProperty = DependencyProperty.Register(
															"IsReadOnly",
															typeof(bool),
															typeof(ExtendedTextBlock),
															new PropertyMetadata(false));
			HorizontalAlignmentProperty.OverrideMetadata(typeof(ExtendedTextBlock),
														 new FrameworkPropertyMetadata(HorizontalAlignment.Right));
			VerticalAlignmentProperty.OverrideMetadata(typeof(ExtendedTextBlock),
													   new FrameworkPropertyMetadata(VerticalAlignment.Center));
			
			// The coercion is in metadata overridden for this type only, so CoerceText runs for
			// each Text value set on an ExtendedTextBlock, bound values included.
			TextProperty.OverrideMetadata(typeof(ExtendedTextBlock), new FrameworkPropertyMetadata(null, CoerceText));
			
		}

		private static object CoerceText(DependencyObject d, object value)
		{
			if (value == null)
				return string.Empty;

			var textBlock = d as ExtendedTextBlock;
			string currentText = value as string;

			decimal minutes;
			// The time branch returns first, so a required Time field whose text parses, such as
			// "90", gets the formatted time but skips the required marking below.
			if (textBlock.TextType == TextType.Time && decimal.TryParse(currentText, out minutes))
			{
				return Lanlavik.StringFormatHelper.GetFormatedStringFromMinutes(minutes, StringFormatHelper.DefaultTimeFormatText);
			}

			if (textBlock.IsMarkedAsRequired && !string.IsNullOrEmpty(currentText))
			{
				return RequiredFieldHelper.ConcatAsterisk(currentText);
			}

			return value;
		}

		/// <summary>
		/// A plain CLR property, not a dependency property: changing it does not coerce Text again,
		/// so it takes effect only on the next Text change.
		/// </summary>
		public TextType TextType { get; set; }

		public bool IsMarkedAsRequired
		{
			get { return (bool)GetValue(IsMarkedAsRequiredProperty); }
			set { SetValue(IsMarkedAsRequiredProperty, value); }
		}

		static void OnIsMarkedAsRequiredPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			d.CoerceValue(TextBlock.TextProperty);
		}

		public bool IsDisplayingInformation
		{
			get { return (bool)GetValue(IsDisplayingInformationProperty); }
			set { SetValue(IsDisplayingInformationProperty, value); }
		}
		public bool IsReadOnly
		{
			get { return (bool)GetValue(IsReadOnlyProperty); }
			set { SetValue(IsReadOnlyProperty, value); }
		}
	}
}
