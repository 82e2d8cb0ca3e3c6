namespace Lanlavik.Windows.Controls
{
	using System.Windows;

	/// <summary>
	/// The Freezable carries a DataContext so that resources outside the visual tree can bind to
	/// it.
	/// </summary>
	public class BindingProxy : Freezable
	{
		protected override Freezable CreateInstanceCore()
		{
			// Freezable cloning relies on this returning a new instance of the same type.
			return new BindingProxy();
		}

		public object DataContext
		{
			get { return GetValue(DataContextProperty); }
			set { SetValue(DataContextProperty, value); }
		}
		// Using a DependencyProperty as the backing store for DataContext.  This enables animation, styling, binding, etc...
		public static readonly DependencyProperty DataContextProperty =
			DependencyProperty.Register("DataContext", typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));
	}
}
