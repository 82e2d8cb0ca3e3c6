namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{
   /// <summary>
   /// Objet des paramétres pour transfert de reproductrices
   /// </summary>
   public class TransferBreederParams
   {
      #region Attributs
      /// <summary>
      /// Indicateur d'affichage du numéro complémentaire
      /// </summary>
      public bool ShowAdditionalNo
      {
         // Being a plain bool, this defaults to false, so the additional number stays hidden
         // unless a caller sets it.
         get;
         set;
      }
      #endregion
   }
}
