namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// Step of a burn or an erase reported to the progress handler.
    /// </summary>
    public enum BURN_MEDIA_TASK
    {
        BURN_MEDIA_TASK_FILE_SYSTEM,
        BURN_MEDIA_TASK_WRITING,
        BURN_MEDIA_TASK_ERASE
    }
}
