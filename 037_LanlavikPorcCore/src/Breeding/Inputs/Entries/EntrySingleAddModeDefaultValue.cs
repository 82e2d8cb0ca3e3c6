namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// Values preset on the breeder of the entry added when the entry form is opened to add a
    /// single animal (from a lookup or a command).
    /// </summary>
    public class EntrySingleAddModeDefaultValue
    {
        public Sex? Sex { get; set; }

        public string RegisterNo { get; set; }

        public string Name { get; set; }
    }
}
