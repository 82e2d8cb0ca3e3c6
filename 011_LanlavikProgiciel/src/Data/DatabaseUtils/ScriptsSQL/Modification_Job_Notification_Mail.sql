-- The job @SqlTaskName mails the operator @SqlOperatorName when it fails.
EXEC msdb.dbo.sp_update_job @job_name = @SqlTaskName, @notify_level_email = 2, @notify_email_operator_name = @SqlOperatorName
GO
