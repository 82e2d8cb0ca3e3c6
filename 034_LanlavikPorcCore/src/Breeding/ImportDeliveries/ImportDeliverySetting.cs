namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries
{
	#region ImportDeliverySetting
  //-----------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe ImportDeliverySetting
  /// </summary>
	//-----------------------------------------------------------------------------------------------------------------
  public class ImportDeliverySetting
	{
    #region Accesseurs

    /// <summary>
    /// Identifiant de l'éditeur du référentiel
    /// </summary>
    public int RepositoryEditorId { get; set; }
		#endregion
  }
	#endregion
}
