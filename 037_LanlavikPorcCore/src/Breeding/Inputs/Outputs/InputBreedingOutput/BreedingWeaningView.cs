/*
 * Adapts the weaning view for breeding output: validation waits for a weaning nature, the view
 * never reports read-only, and the partial-weaned count decides its own write right.
 */
using Lanlavik.Data;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs.InputBreedingOutput
{
    public class BreedingWeaningView : Inputs.Weanings.InputBreedingWeaning.BreedingWeaningView
    {
        protected override void OnValidate()
        {
            // Base validation is skipped while the nature still holds its enum default.
            if (WeaningNature != default(BreedingEventNature)) base.OnValidate();
        }

        public override bool IsReadOnly
        {
            get { return false; }
            set { base.IsReadOnly = value; }
        }

        [DependOn("PartialWeanedByNumber")]
        [DependOn("IsReadOnly")]
        public RightType PartialWeanedByNumberRightType
        {
            // For example, 3 partially weaned gives Write, while 0 or a negative count gives None.
            get { return (PartialWeanedByNumber > 0) ? RightType.Write : RightType.None; }
        }
    }
}
