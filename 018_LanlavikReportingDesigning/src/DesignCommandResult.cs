namespace Lanlavik.Reporting.Designing
{
    /// <summary>
    /// This is the outcome of a designer dialog, where None means no button decided it.
    /// </summary>
    public enum DesignCommandResult
    {
        None,
        Validate, // Dans le cas ou l'on appuie sur un bouton valider du type Ok.
        Cancel,  // Dans le cas ou l'on appuie sur un bouton de type annuler du type Close.
    }
}
