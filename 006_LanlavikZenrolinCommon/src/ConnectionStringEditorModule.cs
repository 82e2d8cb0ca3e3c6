using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data.SqlClient;
using Lanlavik.Zenrolin.Common.ConnectionStringEditor;
using Lanlavik.Progiciel.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Uimodule to define connection string in a given config file
    /// </summary>
    public class ConnectionStringEditorModule : UIItemModule<ConnectionInfo, ConnectionInfoView>
    {
        private const string DEFAULT_CONFIGFILEPATH = @"..\services\Parameter.Setup.Config";

        #region ConnectionStringNameProperty

        /// <summary>
        /// Identifies the <see cref="ConnectionStringName"/> property. 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "6.45.0.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.Windows.Data.ItemOfEntity<ConnectionInfo>, ConnectionStringEditorModule, ConnectionStringName>
            ConnectionStringNameProperty = new Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.Windows.Data.ItemOfEntity<ConnectionInfo>, ConnectionStringEditorModule, ConnectionStringName>("ConnectionStringName");

        /// <summary>
        /// Gets or sets the immutable connection string name to edit.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "6.45.0.0")]
        public ConnectionStringName ConnectionStringName
        {
            get { return this.GetValue(ConnectionStringNameProperty); }
            set { this.SetValue(ConnectionStringNameProperty, value); }
        }

        #endregion

        #region TestConnectionCommandProperty

        /// <summary>
        /// Identifies the <see cref="TestConnectionCommand"/> command.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<ConnectionInfo>>.ViewCommandProperty<ConnectionStringEditorModule> TestConnectionCommandProperty =
            new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<ConnectionInfo>>.ViewCommandProperty<ConnectionStringEditorModule>("TestConnectionCommand",
                TestConnectionCommandProperty_Execute, TestConnectionCommandProperty_CanExecute);

        /// <summary>
        /// Gets the command which test the connection
        /// </summary>
        public Lanlavik.Windows.Input.ViewCommand TestConnectionCommand
        {
            get { return GetValue(TestConnectionCommandProperty); }
        }

        private static void TestConnectionCommandProperty_CanExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<ConnectionStringEditorModule> e)
        {
            e.CanExecute = true;
        }

        private static void TestConnectionCommandProperty_Execute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<ConnectionStringEditorModule> e)
        {
            ConnectionStringEditorModule module = (ConnectionStringEditorModule)sender;

            string testResultLabel = string.Empty;
            if (string.IsNullOrEmpty(module.SqlServerInstance))
            {
                DialogBox.Error("Common.ConnectionStringEditorForm.NoSqlServerInstanceError");
                e.Handled = true;
                return;
            }

            module.UpdateConnectionStringBuilder();
            ConnexionSqlServerTestResult testResult;
            SqlConnectionStringBuilder connectionStringBulder = new SqlConnectionStringBuilder(module.ConnectionStringBuilder.ConnectionString);
            if (string.IsNullOrEmpty(connectionStringBulder.DataSource))
            {
                connectionStringBulder.DataSource = module.SqlServerInstance;
            }
             
            try
            {
                using (Connect testConnect = new Connect(connectionStringBulder.ConnectionString, new object()))
                {
                    testConnect.Open();
                    testResult = ConnexionSqlServerTestResult.Success;
                }
            }
            catch (System.InvalidOperationException ex)
            {
                testResultLabel += ex.Source + " ";
                testResultLabel += ex.Message;
                testResult = ConnexionSqlServerTestResult.Failure;
            }
            catch (SqlHelperException ex)               
            {
                testResultLabel += ex.Source + " ";
                testResultLabel += ex.Message;
                testResult = ConnexionSqlServerTestResult.Failure;
            }
                        
            if (testResult == ConnexionSqlServerTestResult.Success)
            {
                DialogBox.ShowMessage("Common.ConnectionStringEditorForm.ConnectionTestSuccess", MessageBoxButton.OK, connectionStringBulder.DataSource);
            }
            else
            {
                DialogBox.Warning("Common.ConnectionStringEditorForm.ConnectionTestFail", MessageBoxButton.OK, connectionStringBulder.DataSource ,testResultLabel);
            }
            
        }

        #endregion

        #region SaveInstanceCommand

        private Lanlavik.Windows.Input.UIDelegateCommand _SaveInstanceCommand;

        /// <summary>
        /// Gets the command 'SaveInstanceCommand'.
        /// </summary>
        public Lanlavik.Windows.Input.UIDelegateCommand SaveInstanceCommand
        {
            get
            {
                if (_SaveInstanceCommand == null)
                {
                    _SaveInstanceCommand = new Lanlavik.Windows.Input.UIDelegateCommand("SaveInstanceCommand", typeof(ConnectionStringEditorModule), SaveInstanceCommand_Execute);
                }
                return _SaveInstanceCommand;
            }
        }

        private void SaveInstanceCommand_Execute(object parameter)
        {
            Manager.SaveExecutedDefault(this);

            if (File.Exists(FilePath))
	        {
                //Update SqlInstance in config file
                string instanceListStr = string.Join(";", CurrentItem.Instances.Where(I => I.IsInUse == true).Select(T => T.Instance));
                ConfigHelper.SetParamValue(FilePath, "SetupParameters", "Default.Service", SqlInstanceKey, instanceListStr, true);    

                SuccessVisibility = Visibility.Visible;
                DialogBox.ShowInformation("Common.ConnectionStringEditorForm.UpdateSuccessfull");
            }
            else
            {
                DialogBox.ShowInformation("Common.ConnectionStringEditorForm.ApplicationNotFound");
            }
        }

        #endregion

        #region CancelInstanceCommand

        private Lanlavik.Windows.Input.UIDelegateCommand _CancelInstanceCommand;

        /// <summary>
        /// Gets the command 'CancelInstanceCommand'.
        /// </summary>
        public Lanlavik.Windows.Input.UIDelegateCommand CancelInstanceCommand
        {
            get
            {
                if (_CancelInstanceCommand == null)
                {
                    _CancelInstanceCommand = new Lanlavik.Windows.Input.UIDelegateCommand("CancelInstanceCommand", typeof(ConnectionStringEditorModule), CancelInstanceCommand_Execute);
                }
                return _CancelInstanceCommand;
            }
        }

        private void CancelInstanceCommand_Execute(object parameter)
        {
            CancelEdit();
            SuccessVisibility = Visibility.Collapsed;
            LoadCurrentInstancesList();
        }

        #endregion
        
        #region SuccessVisibilityProperty

        /// <summary>
        /// Identifies the <see cref="SuccessVisibility"/> property. 
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<ConnectionInfo>>.ViewValueProperty<ConnectionStringEditorModule, Visibility>
            SuccessVisibilityProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<ConnectionInfo>>.ViewValueProperty<ConnectionStringEditorModule, Visibility>("SuccessVisibility");

        /// <summary>
        /// Gets or sets the success message visibility.
        /// </summary>
        public Visibility SuccessVisibility
        {
            get { return this.GetValue(SuccessVisibilityProperty); }
            set { this.SetValue(SuccessVisibilityProperty, value); }
        }

        #endregion
        
        #region UpdateConnectionStringCommand

        private Lanlavik.Windows.Input.UIDelegateCommand _UpdateConnectionStringCommand;

        /// <summary>
        /// Gets the command 'UpdateConnectionStringCommand'.
        /// </summary>
        public Lanlavik.Windows.Input.UIDelegateCommand UpdateConnectionStringCommand
        {
            get
            {
                if (_UpdateConnectionStringCommand == null)
                {
                    _UpdateConnectionStringCommand = new Lanlavik.Windows.Input.UIDelegateCommand("UpdateConnectionStringCommand", typeof(ConnectionStringEditorModule), UpdateConnectionStringCommand_Execute);
                }
                return _UpdateConnectionStringCommand;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void UpdateConnectionStringCommand_Execute(object parameter)
        {
            Manager.SaveExecutedDefault(this);

            if (string.IsNullOrEmpty(FilePath))
            {
                DialogBox.Error("Common.ConnectionStringEditorForm.SelectConfigFileError");
                return;
            }

            UpdateConnectionStringBuilder();
            if (string.IsNullOrEmpty(CurrentItem.Password) && CurrentItem.ConnectionMode == ConnectionMode.SqlAuthentification)
            {
                if (!string.IsNullOrEmpty(ConnectionStringBuilder.Password))
                {
                    MessageBoxResult keepPassword = DialogBox.Warning("Common.ConnectionStringEditorForm.KeepExistingPasswordQuestion", MessageBoxButton.YesNo);
            
                    if (keepPassword == MessageBoxResult.No)
                    {
                        return;
                    }
                }
                else
                {
                    DialogBox.ShowInformation("Common.ConnectionStringEditorForm.NoPasswordDefinedInfo");
                }
            }

            if (!string.IsNullOrEmpty(ConnectionStringBuilder.Password) && !SqlPasswordObfuscationHelper.IsPasswordObfuscated(ConnectionStringBuilder.Password))
            {
                ConnectionStringBuilder.Password = SqlPasswordObfuscationHelper.ObfuscatePassword(ConnectionStringBuilder.Password);
            }

            try
            {
                ConfigHelper.SetParamValue(FilePath, "SetupParameters", "Default.Service", CurrentEntity.Name.ToString(), ConnectionStringBuilder.ConnectionString, true);
            }
            catch (Exception)
            {
                DialogBox.Error("Common.ConnectionStringEditorForm.ConfigFileEditionError");
            }
        }

        #endregion

        #region CancelUpdateConnectionStringCommand

        private Lanlavik.Windows.Input.UIDelegateCommand _CancelUpdateConnectionStringCommand;

        /// <summary>
        /// Gets the command 'CancelUpdateConnectionStringCommand'.
        /// </summary>
        public Lanlavik.Windows.Input.UIDelegateCommand CancelUpdateConnectionStringCommand
        {
            get
            {
                if (_CancelUpdateConnectionStringCommand == null)
                {
                    _CancelUpdateConnectionStringCommand = new Lanlavik.Windows.Input.UIDelegateCommand("CancelUpdateConnectionStringCommand", typeof(ConnectionStringEditorModule), CancelUpdateConnectionStringCommand_Execute);
                }
                return _CancelUpdateConnectionStringCommand;
            }
        }

        private void CancelUpdateConnectionStringCommand_Execute(object parameter)
        {
            CancelEdit();
        }

        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionStringEditorModule"/> class.
        /// </summary>
        public ConnectionStringEditorModule()
        {
            Manager.FirstExecuted += Manager_FirstExecuted;
            Manager.MoveCurrentToFirst();

            FilePathProperty.Changed += FilePathProperty_Changed;
        }

        static ConnectionStringEditorModule()
        {
            ConnectionInfoView.ConnectionInfoViewInstance.SetDefaultValues += ConnectionInfoViewInstance_SetDefaultValues;
            ConnectionStringNameProperty.Changed += ConnectionStringNameProperty_Changed;
        }

        private const string SqlInstanceKey = "SqlServerInstances";

        private const string UserIdKey = "User ID";

        private const string PasswordKey = "Password";
        
        private void LoadCurrentInstancesList()
        {
            var svrList = ConfigHelper.GetParamValue(FilePath, "SetupParameters", "Default.Service", SqlInstanceKey);
            CurrentEntity.Instances.Clear();
            var  instanceList = (svrList ?? string.Empty).Split(';');
            for (int i = 0; i < instanceList.Length; i++)
            {
                instanceList[i] = instanceList[i].ToUpper(System.Globalization.CultureInfo.InvariantCulture).Replace("LOCALHOST", "Localhost");
                instanceList[i] = instanceList[i].Trim(' ').Replace("127.0.0.1\\", "Localhost\\");
                instanceList[i] = instanceList[i].Replace (".\\", "Localhost\\");
            }
          
            CurrentEntity.Instances.Add(new InstanceInfo() { IsInUse = false, Instance =  @"Localhost\" + "IP08R2" });
            CurrentEntity.Instances.Add(new InstanceInfo() { IsInUse = false, Instance = @"Localhost\" + "IP16" });
            
            foreach (var instance in instanceList)
            {
                if (!string.IsNullOrEmpty(instance))
                {
                    if (!(string.Equals(instance, @"Localhost\" + "IP08R2") || string.Equals(instance, @"Localhost\" + "IP16")))
                        CurrentEntity.Instances.Add(new InstanceInfo() { IsInUse = true, Instance = instance });
                    else
                        CurrentEntity.Instances.First(T => string.Equals(T.Instance, instance)).IsInUse = true;
                }
                CurrentItem.Refresh();
            }
        }

        private void UpdateConnectionStringBuilder()
        {
            if (CurrentItem.ConnectionMode == ConnectionMode.WindowsAuthentification)
            {
                ConnectionStringBuilder.IntegratedSecurity = true;
                if (ConnectionStringBuilder.ContainsKey(UserIdKey))
                {
                    ConnectionStringBuilder.Remove(UserIdKey);
                }

                if (ConnectionStringBuilder.ContainsKey(PasswordKey))
                {
                    ConnectionStringBuilder.Remove(PasswordKey);
                }
            }
            else
            {
                ConnectionStringBuilder.IntegratedSecurity = false;
                ConnectionStringBuilder.UserID = CurrentItem.UserId ?? string.Empty;


                if (!string.IsNullOrEmpty(CurrentItem.Password))
                {
                    ConnectionStringBuilder.Password = CurrentItem.Password;
                }
            }
        }

        #region Events Handlers

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void FilePathProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Windows.Data.ItemOfEntity<ConnectionInfo>, ConnectionStringEditorModule, string> e)
        {
            LoadCurrentConnectionString(ConnectionStringName.SetupServiceConnectionString);
        }
       
        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            ConnectionInfo entity = new ConnectionInfo();
            CurrentEntity = entity;

            if (File.Exists(DEFAULT_CONFIGFILEPATH))
            {
                FilePath = DEFAULT_CONFIGFILEPATH;
                LoadCurrentConnectionString(ConnectionStringName.SetupServiceConnectionString);
            }
            else
            {
                DialogBox.ShowInformation("Common.ConnectionStringEditorForm.ApplicationNotFound");
            }
            LoadCurrentInstancesList();
        }

       


        /// <summary>
        /// Handle the changed event for the connection string name property.
        /// </summary>
        private static void ConnectionStringNameProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Windows.Data.ItemOfEntity<ConnectionInfo>, ConnectionStringEditorModule, ConnectionStringName> e)
        {
            var viewModel = sender as ConnectionStringEditorModule;            
            viewModel.LoadCurrentConnectionString(e.CurrentValue);                       
        }

        /// <summary>
        /// Handle the set default values event for the entity instance property.
        /// </summary>
        private static void ConnectionInfoViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<ConnectionInfo, ConnectionInfoView> e)
        {
            if (File.Exists(DEFAULT_CONFIGFILEPATH))
            {
                var defaultModule = sender as ConnectionStringEditorModule;
                if (defaultModule != null)
                {
                    defaultModule.FilePath = DEFAULT_CONFIGFILEPATH;
                    defaultModule.CurrentItem.Name = ConnectionStringName.SetupServiceConnectionString;
                }
            }
        }

        #endregion
        #region FilePathProperty

        /// <summary>
        /// Identifies the <see cref="FilePath"/> property. 
        /// </summary>
        /// <remarks>Provides a client-bindable property for this object.</remarks>
                
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<ConnectionInfo>>.ViewValueProperty<ConnectionStringEditorModule, string>
            FilePathProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<ConnectionInfo>>.ViewValueProperty<ConnectionStringEditorModule, string>("FilePath");
                
        /// <summary>
        /// Gets or sets the config file path.
        /// </summary>
        public string FilePath
        {
            get { return this.GetValue(FilePathProperty); }
            set { this.SetValue(FilePathProperty, value); }
        }

        #endregion

        #region SqlServerInstance
        
        /// <summary>
        /// Gets or sets the SQL Server instance.
        /// </summary>
        public string SqlServerInstance
        {
            get;
            set;
        }

        #endregion

        #region ConnectionStringBuilder

        private SqlConnectionStringBuilder ConnectionStringBuilder
        {
            get;
            set;
        }

        public void LoadCurrentConnectionString(ConnectionStringName name)
        {
            CurrentItem.CancelEdit();
            CurrentEntity.Name = name;

            string connectionString =
          ConfigHelper.GetParamValue(FilePath, "SetupParameters", "Default.Service", name.ToString());

            string svrList = ConfigHelper.GetParamValue(FilePath, "SetupParameters", "Default.Service", SqlInstanceKey);

            ConnectionStringBuilder = new SqlConnectionStringBuilder(SqlPasswordObfuscationHelper.DeobfuscateConnectionString(connectionString));

            if (!string.IsNullOrEmpty(svrList))
            {
                SqlServerInstance = svrList.Split(';').First();
            }
            else
            {
                SqlServerInstance = null;
            }
            

            if (ConnectionStringBuilder.IntegratedSecurity)
            {
                CurrentEntity.ConnectionMode = ConnectionMode.WindowsAuthentification;
                CurrentEntity.UserId = null;
            }
            else
            {
                CurrentEntity.ConnectionMode = ConnectionMode.SqlAuthentification;
                CurrentEntity.UserId = ConnectionStringBuilder.UserID;
                if (string.IsNullOrEmpty(ConnectionStringBuilder.UserID) && CurrentEntity.Name == ConnectionStringName.CommonServiceConnectionString)
                {
                    CurrentEntity.UserId = "AdminIP";
                }
            }


            CurrentEntity.Password = null;
            CurrentItem.Refresh();
        }

        #endregion
    }
}
