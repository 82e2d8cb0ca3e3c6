namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    /// <summary>
    /// Kind of a tattooing (<see cref="Tattooing.TattooingType"/>, stored as its value): the male tattooing kept
    /// for one boar slot of a farrowing's tattooing. A tattooing of no boar slot keeps 0.
    /// </summary>
    public enum TattooingType
    {
        /// <summary>
        /// Male tattooing of boar 1.
        /// </summary>
        MaleRecord1 = 1,

        /// <summary>
        /// Male tattooing of boar 2.
        /// </summary>
        MaleRecord2 = 2,

        /// <summary>
        /// Male tattooing of boar 3.
        /// </summary>
        MaleRecord3 = 3,

        /// <summary>
        /// Male tattooing of boar 4.
        /// </summary>
        MaleRecord4 = 4
    }
}
