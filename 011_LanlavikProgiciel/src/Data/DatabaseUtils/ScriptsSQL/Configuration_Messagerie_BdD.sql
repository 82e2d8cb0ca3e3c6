-- Database Mail: the account (@SqlAccountName) sending through @SqlSMTPHostName as @SqlNotifyingName <@SqlNotifyingEMail>,
-- in the profile @SqlProfileName.
EXEC sp_configure 'show advanced options', 1
RECONFIGURE
EXEC sp_configure 'Database Mail XPs', 1
RECONFIGURE
GO
IF NOT EXISTS (SELECT 1 FROM msdb.dbo.sysmail_account WHERE name = @SqlAccountName)
    EXEC msdb.dbo.sysmail_add_account_sp @account_name = @SqlAccountName, @email_address = @SqlNotifyingEMail,
        @display_name = @SqlNotifyingName, @mailserver_name = @SqlSMTPHostName
ELSE
    EXEC msdb.dbo.sysmail_update_account_sp @account_name = @SqlAccountName, @email_address = @SqlNotifyingEMail,
        @display_name = @SqlNotifyingName, @mailserver_name = @SqlSMTPHostName
GO
IF NOT EXISTS (SELECT 1 FROM msdb.dbo.sysmail_profile WHERE name = @SqlProfileName)
    EXEC msdb.dbo.sysmail_add_profile_sp @profile_name = @SqlProfileName
GO
IF NOT EXISTS (SELECT 1 FROM msdb.dbo.sysmail_profileaccount pa
               INNER JOIN msdb.dbo.sysmail_profile p ON p.profile_id = pa.profile_id
               INNER JOIN msdb.dbo.sysmail_account a ON a.account_id = pa.account_id
               WHERE p.name = @SqlProfileName AND a.name = @SqlAccountName)
    EXEC msdb.dbo.sysmail_add_profileaccount_sp @profile_name = @SqlProfileName, @account_name = @SqlAccountName, @sequence_number = 1
GO
