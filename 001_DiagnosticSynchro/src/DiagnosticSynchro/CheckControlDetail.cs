/*
 * Carries one text label; it is the item type of a check's DetailList.
 */
namespace DiagnosticSynchro
{
    public class CheckControlDetail
    {
        public string Label { get; set; }
    }
}
