namespace Lanlavik.Data.Process
{
    /// <summary>
    /// Etat de travail d'un processus.
    /// </summary>
    public enum WorkStateProcessus
    {
    }
}
