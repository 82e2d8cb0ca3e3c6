namespace Lanlavik.Zenrolin.Common.ConnectionStringEditor
{
	/// <summary>
	/// View for <see cref="ConnectionInfo"/>.
	/// </summary>
    public partial class ConnectionInfoView : Lanlavik.Windows.Data.EntityViewBase<ConnectionInfo>
    {
#region NameProperty

		/// <summary>
		/// Identifies the <see cref="Name"/> property. 
		/// </summary>
		/// <remarks>Provides an entity-bindable property for <see cref="ConnectionInfo"/>.</remarks>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ConnectionInfo, ConnectionInfoView, ConnectionStringName>
			NameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ConnectionInfo, ConnectionInfoView, ConnectionStringName>("Name");

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ConnectionStringName Name
		{
			get { return this.GetValue(NameProperty); }
			set { this.SetValue(NameProperty, value); }
		}

#endregion
#region ConnectionStringProperty

		/// <summary>
		/// Identifies the <see cref="ConnectionString"/> property. 
		/// </summary>
		/// <remarks>Provides an entity-bindable property for <see cref="ConnectionInfo"/>.</remarks>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ConnectionInfo, ConnectionInfoView, string>
			ConnectionStringProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ConnectionInfo, ConnectionInfoView, string>("ConnectionString");

		/// <summary>
		/// Gets or sets the connexion string.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string ConnectionString
		{
			get { return this.GetValue(ConnectionStringProperty); }
			set { this.SetValue(ConnectionStringProperty, value); }
		}

#endregion
#region ConnectionModeProperty

		/// <summary>
		/// Identifies the <see cref="ConnectionMode"/> property. 
		/// </summary>
		/// <remarks>Provides an entity-bindable property for <see cref="ConnectionInfo"/>.</remarks>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ConnectionInfo, ConnectionInfoView, ConnectionMode>
			ConnectionModeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ConnectionInfo, ConnectionInfoView, ConnectionMode>("ConnectionMode");

		/// <summary>
		/// Gets or sets the connection mode.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ConnectionMode ConnectionMode
		{
			get { return this.GetValue(ConnectionModeProperty); }
			set { this.SetValue(ConnectionModeProperty, value); }
		}

#endregion
#region UserIdProperty

		/// <summary>
		/// Identifies the <see cref="UserId"/> property. 
		/// </summary>
		/// <remarks>Provides an entity-bindable property for <see cref="ConnectionInfo"/>.</remarks>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ConnectionInfo, ConnectionInfoView, string>
			UserIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ConnectionInfo, ConnectionInfoView, string>("UserId");

		/// <summary>
		/// Gets or sets the user id.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string UserId
		{
			get { return this.GetValue(UserIdProperty); }
			set { this.SetValue(UserIdProperty, value); }
		}

#endregion
#region PasswordProperty

		/// <summary>
		/// Identifies the <see cref="Password"/> property. 
		/// </summary>
		/// <remarks>Provides an entity-bindable property for <see cref="ConnectionInfo"/>.</remarks>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ConnectionInfo, ConnectionInfoView, string>
			PasswordProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ConnectionInfo, ConnectionInfoView, string>("Password");

		/// <summary>
		/// Gets or sets the password value.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Password
		{
			get { return this.GetValue(PasswordProperty); }
			set { this.SetValue(PasswordProperty, value); }
		}

#endregion
#region InstancesProperty

		/// <summary>
		/// Identifies the <see cref="Instances"/> property. 
		/// </summary>
		/// <remarks>Provides an entity-bindable list property for <see cref="InstanceInfo"/>.</remarks>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ConnectionInfo, ConnectionInfoView, InstanceInfo, InstanceInfoView> 
			InstancesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ConnectionInfo, ConnectionInfoView, InstanceInfo, InstanceInfoView>("Instances");

		/// <summary>
		/// Gets the list of instances for this connection string
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Windows.Data.ListView<InstanceInfoView> Instances
		{
			get { return this.GetValue(InstancesProperty); }
		}
        
#endregion
    }
}
