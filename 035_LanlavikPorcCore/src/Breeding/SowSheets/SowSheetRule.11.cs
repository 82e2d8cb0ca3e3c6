namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
  public static partial class SowSheetRule
  {
  }
}
