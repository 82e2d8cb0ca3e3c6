/*
 * Visibility flags for columns two to four of a period result; the constructor sets all three to
 * true, so these columns start shown.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    public class PeriodResultColumnParam
    {
        public bool Column2Visible { get; set; }
        public bool Column3Visible { get; set; }
        public bool Column4Visible { get; set; }


        public PeriodResultColumnParam()
        {
            Column2Visible = true;
            Column3Visible = true;
            Column4Visible = true;
        }
    }
}
