namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// Progress of the running burn or erase, handed from the IMAPI events to the background worker's progress report.
    /// </summary>
    public class BurnData
    {
        public string uniqueRecorderId;
        public string statusMessage;
        public BURN_MEDIA_TASK task;

        public long elapsedTime;
        public long remainingTime;
        public long totalTime;

        public IMAPI_FORMAT2_DATA_WRITE_ACTION currentAction;
        public long startLba;
        public long sectorCount;
        public long lastReadLba;
        public long lastWrittenLba;
        public long totalSystemBuffer;
        public long usedSystemBuffer;
        public long freeSystemBuffer;
    }
}
