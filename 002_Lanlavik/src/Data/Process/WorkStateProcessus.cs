namespace Lanlavik.Data.Process
{
    /// <summary>
    /// State of a long process (backup generation, restore) recorded in its status.
    /// </summary>
    public enum WorkStateProcessus
    {
        /// <summary>Not started yet.</summary>
        NotStarted = 0,
        /// <summary>Waiting for its context before starting.</summary>
        Pending = 1,
        /// <summary>Running.</summary>
        Running = 2,
        /// <summary>Created, waiting for its run (the restore's state when created, on which the client launches it).</summary>
        Run = Pending,
        /// <summary>Generated, waiting for the client to download it.</summary>
        WaitingDownload = 3,
        /// <summary>Ended in success.</summary>
        End = 4,
        /// <summary>Ended in error.</summary>
        Error = 5,
        /// <summary>Waiting to start (client side name).</summary>
        Waiting = Pending,
        /// <summary>Launched and running (client side name).</summary>
        Launch = Running,
        /// <summary>Generated on the server, ready for the client (client side name of <see cref="WaitingDownload"/>).</summary>
        Finish = WaitingDownload,
        /// <summary>Cancelled at the user's request.</summary>
        Cancel = 6,
        /// <summary>Ended in success (history name).</summary>
        Finalized = End,
        /// <summary>No process (history of a backup that has none).</summary>
        NotExist = 7,
        /// <summary>Running (service side name).</summary>
        InProgress = Running,
        /// <summary>Ended in success (service side name).</summary>
        Complete = End,
        /// <summary>Ended in success (service side name).</summary>
        WS_SUCCEED = End,
        Succeed = End,
        Interruption = Cancel,
        Failure = Error,
    }
}
