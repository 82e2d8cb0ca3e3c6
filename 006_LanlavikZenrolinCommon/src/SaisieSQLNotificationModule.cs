/*
 * Edits one SQLNotification and, after each save, turns its choices into scheduled jobs. The
 * constructor creates the item and subscribes to the save. The handler then runs up to two
 * independent actions. For the database-save action it either creates a Windows task or uses a SQL
 * Server agent job, depending on the user's answer. For the backup-check action it calls schtasks
 * to create a daily task. Both actions share CurrentItem, the sqlnotif manager and the config file
 * written through IMConfigFileHelper.
 */
using System;
using System.Linq;
using System.Text;
using Lanlavik.Windows.Data;
using Lanlavik.Zenrolin.Common.SaisieSQLNotification;
using System.Windows;
using Lanlavik.Progiciel.Windows;
using System.IO;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Progiciel.Data.DatabaseUtils;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data;
using System.Globalization;
using System.Diagnostics;

namespace  Lanlavik.Zenrolin.Common
{
    public class SaisieSQLNotificationModule : UIItemModule<SQLNotification, SQLNotificationView>
    {
        static SaisieSQLNotificationModule()
        {
            #region Event Subscriptions
            #endregion
        }

        /// <summary>
        /// Manager.Add creates the edited item, so CurrentItem exists before any save.
        /// Manager_SaveExecuted then runs each time the save command executes.
        /// </summary>
        public SaisieSQLNotificationModule()
        {
            Manager.Add();

            Manager.SaveExecuted += Manager_SaveExecuted;
        }

        /// <summary>
        /// Converts the value with the current culture and removes every double quote, so it cannot
        /// close the quoted schtasks arguments early; for example my"inst becomes myinst. A null
        /// value gives an empty string from Convert.ToString.
        /// </summary>
        private static string StripQuotes(object value)
        {
            string text = Convert.ToString(value, CultureInfo.CurrentCulture);
            return text == null ? null : text.Replace("\"", string.Empty);
        }

        /// <summary>
        /// The handler first warns when neither action is ticked, then handles the database-save
        /// and backup-check actions separately, so a single save can run both.
        /// </summary>
        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            //planification
            //Sql
            if (CurrentItem.MustSaveDataBase == true || CurrentItem.MustCheckBackups == true)
            {
            }
            else
            {
                // This is only a warning with no return, but both later branches are skipped
                // anyway, since neither flag is true.
                MessageBox.Show(Lanlavik.ApplicationResources.Instance.GetString("Application.SaisieSQLNotificationForm.SQLNotifMustChooseActionWarning"));
            }

            if (CurrentItem.MustSaveDataBase == true)
            {
                BusinessResult businessResult = new BusinessResult();

                // Built from the entity's host and instance names. Every task operation below goes
                // through this object and adds its errors to businessResult.
                SqlNotificationManager sqlnotif = new SqlNotificationManager(CurrentItem.Entity.ServerDataBase.HostName, CurrentItem.Entity.ServerDataBase.InstanceName);

                // The edition id comes from a separate SqlHelper connected with the view's
                // ServerNameAndInstance, not from the entity's host and instance fields.
                long dataBaseEditionId = new SqlHelper(
                   CurrentItem.ServerDataBase.ServerNameAndInstance).
                   DataBaseEditionId;
                // The id is compared with three fixed literals. Any other edition ends the
                // database branch with no dialog and no message.
                if (dataBaseEditionId == -1.592396055e+09 ||
                    dataBaseEditionId == -1.33711905e+08 ||
                    dataBaseEditionId == -2.11799531e+09)

                {
                    // Yes chooses a Windows scheduled task that runs the console application; No
                    // takes the SQL Server agent path.
                    MessageBoxResult mbr = MessageBox.Show(Lanlavik.ApplicationResources.Instance.GetString("Application.SaisieSQLNotificationForm.AskWindowTask_Machin"), ApplicationResources.Instance.GetString("Application.SaisieSQLNotificationForm.FormTitle"), MessageBoxButton.YesNo);

                    if (mbr == MessageBoxResult.Yes)
                    {
                        // Check if the task exists and remove it
                        if (sqlnotif.ExistBackupWindowTask(businessResult, CurrentItem.Entity.ServerDataBase.InstanceName))
                        {
                            // An existing task for this instance is removed first. If removal
                            // fails, the warning names SaveAllBdd and the return ends the whole
                            // handler, so no config values are written, no task is added and the
                            // backup-check section is skipped.
                            if (!sqlnotif.RemoveWindowTask(businessResult, CurrentItem.Entity.ServerDataBase.InstanceName))
                            {
                                MessageBox.Show(string.Format(CultureInfo.InvariantCulture,Lanlavik.ApplicationResources.Instance.GetString("Application.SaisieSQLNotificationForm.WarningWindowTask_NotDelete"), "SaveAllBdd"));
                                return;
                            }
                        }

                        //chemin de l'executable
                        string imConsoleFile = Path.Combine(((Lanlavik.Windows.ApplicationBase)Progiciel.Windows.Application.Current).ApplicationPath, "IM.Application.Console.exe");

                        //assurer la communication entre la console et l'UI
                        string passwordMail = string.Empty;
                        // The password is encrypted only when present, and MailPass is written
                        // only in that case, so an empty password writes no MailPass entry.
                        if (!string.IsNullOrEmpty(CurrentItem.Entity.ServerMessenger.PasswordAcount))
                        {
                            passwordMail = InfosApplication.Crypt(CurrentItem.Entity.ServerMessenger.PasswordAcount);
                        }

                        //Sauvegarde des informations a ecrire dans le fichier cfg
                        if (!string.IsNullOrEmpty(passwordMail))
                        {
                            //Mot de passe du serveur de messagerie crypté
                            IMConfigFileHelper.WriteToConfigFile("MailPass", passwordMail);
                        }
                        // Port, account and mail server always go to the config file. The sender
                        // and receiver addresses, mail host, instance and save time are passed to
                        // AddWindowTask instead.
                        IMConfigFileHelper.WriteToConfigFile("Port", CurrentItem.Entity.Port);
                        IMConfigFileHelper.WriteToConfigFile("UserAccount", CurrentItem.Entity.ServerMessenger.UserAcount);
                        IMConfigFileHelper.WriteToConfigFile("MailServer", CurrentItem.Entity.ServerMessenger.HostName);

                        if (sqlnotif.AddWindowTask(imConsoleFile, CurrentItem.Entity.Sender.OwnerURL, CurrentItem.Entity.ServerMessenger.HostName, CurrentItem.Entity.Receiver.OwnerURL, businessResult,
                            CurrentItem.Entity.ServerDataBase.InstanceName, CurrentItem.Entity.SaveTime))
                        {
                            MessageBox.Show(Lanlavik.ApplicationResources.Instance.GetString("Application.SaisieSQLNotificationForm.SQLNotification_OK"));
                        }
                        else
                        {
                            // On failure, the errors collected in businessResult are handed to
                            // CheckBusinessResult.
                            CheckBusinessResult(businessResult);
                        }
                    }
                    else
                    {
                        //User choose to reconfigure his SQL Server
                        //utilisation d'un agent
                        //Test si l'agent sql backup to exist pour l'utiliser
                        if (sqlnotif.ExistBackupTaskToSql(businessResult))
                        {
                            // This path runs only when ExistBackupTaskToSql finds the job. It
                            // passes both the names and the addresses of sender and receiver, and
                            // writes nothing to the config file.
                            if (sqlnotif.AddTaskToSql(CurrentItem.Entity.Sender.OwnerName, CurrentItem.Entity.Sender.OwnerURL, CurrentItem.Entity.ServerMessenger.HostName, CurrentItem.Entity.Receiver.OwnerName, CurrentItem.Entity.Receiver.OwnerURL, businessResult))
                            {
                                MessageBox.Show(Lanlavik.ApplicationResources.Instance.GetString("Application.SaisieSQLNotificationForm.SQLNotification_OK"));
                            }
                            else
                            {
                                CheckBusinessResult(businessResult);
                            }
                        }
                        else
                        {
                            // Without the agent job, only a warning is shown and no task is
                            // created.
                            MessageBox.Show(string.Format(CultureInfo.InvariantCulture,Lanlavik.ApplicationResources.Instance.GetString("Application.SaisieSQLNotificationForm.WarningAgentTask_NotExist")));
                        }
                    }
                }
            }

            //Windows
            if (CurrentItem.MustCheckBackups == true)
            {
                //Paramètres supplémentaires
                string passwordMail = CurrentItem.Entity.ServerMessenger.PasswordAcount;

                // Here the plain password is read first and encrypted only if non-empty; MailPass
                // is again written only in that case.
                string passwordCrypt = string.Empty;
                if (!string.IsNullOrEmpty(passwordMail))
                {
                    //Mot de passe du serveur de messagerie crypté
                    passwordCrypt = InfosApplication.Crypt(passwordMail);
                    IMConfigFileHelper.WriteToConfigFile("MailPass", passwordCrypt);
                }

                // BaseDirectory normally ends with a separator that FullName keeps, and the /TR
                // part below appends the exe name directly to it.
                string path = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).FullName;
                StringBuilder args = new StringBuilder();
                // The task name joins IM_CheckBackup with the unquoted instance name, for example
                // IM_CheckBackupSQLEXPRESS. /F replaces a task of the same name, and a CheckTime
                // of 7 gives /ST 7:00:00.
                args.Append(" /CREATE /tn \"IM_CheckBackup" + StripQuotes(CurrentItem.Entity.ServerDataBase.InstanceName) + "\" ");
                args.Append("/F /SC Daily ");
                args.Append("/ST " + CurrentItem.Entity.CheckTime.ToString(CultureInfo.InvariantCulture) + ":00:00 ");
                // /TR holds the whole console command in one outer quoted string, which is closed
                // after the /M value. Inner values are wrapped in backslash-quote pairs; for host
                // srv and instance INST, /S becomes \"srv\INST\".
                args.Append("/TR \"\\\"" + path + "IM.Application.Console.exe\\\" ");
                args.Append("/VerifBackup ");
                args.Append("/D=\\\"" + StripQuotes(CurrentItem.Entity.Receiver.OwnerURL) + "\\\" ");
                args.Append("/USR=\\\"" + StripQuotes(CurrentItem.Entity.ServerMessenger.UserAcount) + "\\\" ");
                args.Append("/S=\\\"" + StripQuotes(CurrentItem.Entity.ServerDataBase.HostName) + "\\" + StripQuotes(CurrentItem.Entity.ServerDataBase.InstanceName) + "\\\" ");
                args.Append("/P=\\\"" + StripQuotes(CurrentItem.Entity.Port) + "\\\" ");
                args.Append("/M=\\\"" + StripQuotes(CurrentItem.Entity.ServerMessenger.HostName) + "\\\"\" ");

                // schtasks runs without the shell. The handler neither waits for the process nor
                // reads its exit code.
                Process proc = new Process();
                proc.StartInfo = new ProcessStartInfo("schtasks", args.ToString());
                proc.StartInfo.UseShellExecute = false;
                proc.Start();
            }
        }

    }
}
