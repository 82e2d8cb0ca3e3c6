namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Paramètres pour la recherche des types de tiers. 
    /// </summary>
    public class ThirdTypeParams
    {
        #region Properties

        /// <summary>
        /// Visible ou pas
        /// </summary>
        public bool IsNoneVisible { get; set; }

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public ThirdTypeParams()
        {
            // The default is false, the same as the bool default; this line only makes it
            // explicit.
            this.IsNoneVisible = false;
        }

        #endregion
    }
}
