using Lanlavik.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.Progiciel.Windows.Startup.UI
{
	/// <summary>
	/// User control designed to display install and activation keys.
	/// </summary>
	public partial class ActivationKeyControl
	{
		/// <summary>
		/// Identifies the InstallKeyFieldOne dependency property.
		/// </summary>
		public static readonly DependencyProperty InstallKeyFieldOneProperty = DependencyProperty.Register("InstallKeyFieldOne", typeof(String), typeof(ActivationKeyControl), new UIPropertyMetadata(null));

		/// <summary>
		/// Identifies the InstallKeyFieldTwo dependency property.
		/// </summary>
		public static readonly DependencyProperty InstallKeyFieldTwoProperty = DependencyProperty.Register("InstallKeyFieldTwo", typeof(String), typeof(ActivationKeyControl), new UIPropertyMetadata(null));

		/// <summary>
		/// Identifies the InstallKeyFieldThree dependency property.
		/// </summary>
		public static readonly DependencyProperty InstallKeyFieldThreeProperty = DependencyProperty.Register("InstallKeyFieldThree", typeof(String), typeof(ActivationKeyControl), new UIPropertyMetadata(null));


		/// <summary>
		/// Identifies the InstallKeyFieldFour dependency property.
		/// </summary>
		public static readonly DependencyProperty InstallKeyFieldFourProperty = DependencyProperty.Register("InstallKeyFieldFour", typeof(String), typeof(ActivationKeyControl), new UIPropertyMetadata(null));

		/// <summary>
		/// Identifies the ActivationKeyFieldOne dependency property.
		/// </summary>
		public static readonly DependencyProperty ActivationKeyFieldOneProperty = DependencyProperty.Register("ActivationKeyFieldOne", typeof(String), typeof(ActivationKeyControl), new UIPropertyMetadata(null));

		/// <summary>
		/// Identifies the ActivationKeyFieldTwo dependency property.
		/// </summary>
		public static readonly DependencyProperty ActivationKeyFieldTwoProperty = DependencyProperty.Register("ActivationKeyFieldTwo", typeof(String), typeof(ActivationKeyControl), new UIPropertyMetadata(null));

		/// <summary>
		/// Identifies the ActivationKeyFieldThree dependency property.
		/// </summary>
		public static readonly DependencyProperty ActivationKeyFieldThreeProperty = DependencyProperty.Register("ActivationKeyFieldThree", typeof(String), typeof(ActivationKeyControl), new UIPropertyMetadata(null));


		/// <summary>
		/// Identifies the ActivationKeyFieldFour dependency property.
		/// </summary>
		public static readonly DependencyProperty ActivationKeyFieldFourProperty = DependencyProperty.Register("ActivationKeyFieldFour", typeof(String), typeof(ActivationKeyControl), new UIPropertyMetadata(null));

		/// <summary>
		/// Initializes a new instance of ActivationKeyControl class.
		/// </summary>
		public ActivationKeyControl()
		{
			InitializeComponent();
			// The control is its own DataContext, so the XAML bindings such as {Binding
			// InstallKeyFieldOne} resolve to the dependency properties below. A DataContext set by
			// a parent is replaced.
			this.DataContext = this;
		}

		/// <summary>
		/// Pushes each edit to the source at once instead of waiting for the binding's default
		/// update trigger. Text boxes without a Text binding are skipped.
		/// </summary>
		void KeyField_TextChanged(object sender, TextChangedEventArgs e)
		{
			// The as cast yields null for anything other than an ExtendedTextBox, and that case is
			// ignored.
			ExtendedTextBox tbksender = e.Source as ExtendedTextBox; ;
			BindingExpression be = null;
			if (tbksender != null)
			{
				be = tbksender.GetBindingExpression(TextBox.TextProperty);
				if (be != null)
				{
					be.UpdateSource();
				}
			}
		}

        /// <summary>
        /// Gets or sets the value of the install key field.
        /// </summary>
        public String InstallKeyFieldOne
		{
			// Each key is split over four string properties, one per field, in order One to Four.
			// All eight default to null, so an untouched field reads null, not an empty string.
			get
			{
				return (String)this.GetValue(ActivationKeyControl.InstallKeyFieldOneProperty);
			}
			set
			{
				this.SetValue(ActivationKeyControl.InstallKeyFieldOneProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the install key field.
		/// </summary>
		public String InstallKeyFieldTwo
		{
			get
			{
				return (String)this.GetValue(ActivationKeyControl.InstallKeyFieldTwoProperty);
			}
			set
			{
				this.SetValue(ActivationKeyControl.InstallKeyFieldTwoProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the install key field.
		/// </summary>
		public String InstallKeyFieldThree
		{
			get
			{
				return (String)this.GetValue(ActivationKeyControl.InstallKeyFieldThreeProperty);
			}
			set
			{
				this.SetValue(ActivationKeyControl.InstallKeyFieldThreeProperty, value);
			}
		}
		/// <summary>
		/// Gets or sets the value of the install key field.
		/// </summary>
		public String InstallKeyFieldFour
		{
			get
			{
				return (String)this.GetValue(ActivationKeyControl.InstallKeyFieldFourProperty);
			}
			set
			{
				this.SetValue(ActivationKeyControl.InstallKeyFieldFourProperty, value);
			}
		}


		/// <summary>
		/// Gets or sets the value of the activation key field.
		/// </summary>
		public String ActivationKeyFieldOne
		{
			// The activation key uses the same four-field layout as the install key above.
			get
			{
				return (String)this.GetValue(ActivationKeyControl.ActivationKeyFieldOneProperty);
			}
			set
			{
				this.SetValue(ActivationKeyControl.ActivationKeyFieldOneProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the activation key field.
		/// </summary>
		public String ActivationKeyFieldTwo
		{
			get
			{
				return (String)this.GetValue(ActivationKeyControl.ActivationKeyFieldTwoProperty);
			}
			set
			{
				this.SetValue(ActivationKeyControl.ActivationKeyFieldTwoProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the activation key field.
		/// </summary>
		public String ActivationKeyFieldThree
		{
			get
			{
				return (String)this.GetValue(ActivationKeyControl.ActivationKeyFieldThreeProperty);
			}
			set
			{
				this.SetValue(ActivationKeyControl.ActivationKeyFieldThreeProperty, value);
			}
		}
		/// <summary>
		/// Gets or sets the value of the activation key field.
		/// </summary>
		public String ActivationKeyFieldFour
		{
			get
			{
				return (String)this.GetValue(ActivationKeyControl.ActivationKeyFieldFourProperty);
			}
			set
			{
				this.SetValue(ActivationKeyControl.ActivationKeyFieldFourProperty, value);
			}
		}
	}
}
