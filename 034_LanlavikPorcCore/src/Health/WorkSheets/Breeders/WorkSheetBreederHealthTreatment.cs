namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders
{
  /// <summary>
  /// Animal health worksheets concerning sows and gilts entity
  /// </summary>
  public class WorkSheetBreederHealthTreatment
  {
  }
}
