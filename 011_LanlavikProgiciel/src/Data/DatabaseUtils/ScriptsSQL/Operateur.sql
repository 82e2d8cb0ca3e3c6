-- SQL Agent operator notified of the job's failures (@SqlOperatorName, @SqlOperatorEMail).
IF NOT EXISTS (SELECT 1 FROM msdb.dbo.sysoperators WHERE name = @SqlOperatorName)
    EXEC msdb.dbo.sp_add_operator @name = @SqlOperatorName, @enabled = 1, @email_address = @SqlOperatorEMail
ELSE
    EXEC msdb.dbo.sp_update_operator @name = @SqlOperatorName, @enabled = 1, @email_address = @SqlOperatorEMail
GO
