namespace Lanlavik.Zenrolin.Common.ConnectionStringEditor
{
	/// <summary>
	/// View for <see cref="ConnectionInfo"/>.
	/// </summary>
    public partial class ConnectionInfoView
    {
#region ConnectionInfoViewInstance

		/// <summary>
		/// Identifies the <see cref="ConnectionInfoViewInstance"/> property. 
		/// </summary>
		/// <remarks>Provides an entity-bindable instance property for <see cref="ConnectionInfo"/>.</remarks>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ConnectionInfo, ConnectionInfoView>
			ConnectionInfoViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ConnectionInfo, ConnectionInfoView>();

#endregion
    }
}
