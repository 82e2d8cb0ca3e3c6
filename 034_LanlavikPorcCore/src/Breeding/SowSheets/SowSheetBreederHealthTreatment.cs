/*
 * Extends the sheet health treatment with a treatment nature. The base class lists this type as
 * known, so it serializes through base-typed references.
 */
namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using Lanlavik.Porc.Core.Health;
    using System.Runtime.Serialization;

    [DataContract]
    public class SowSheetBreederHealthTreatment : SowSheetHealthTreatment
    {
        /*===========================================================================*/
        #region propriétés ...

        [DataMember]
        public TreatmentNature Nature { get; set; }

        #endregion
    }
}
