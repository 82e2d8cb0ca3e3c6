namespace Lanlavik.Reporting.Data.NativeReport
{
    /// <summary>
    /// Types des composants de type COMPONENT
    /// </summary>
    public enum ComponentIfmType
    {
        /// <summary>
        /// Type Form.
        /// </summary>
        Form,

        /// <summary>
        /// Type Structure.
        /// </summary>
        Structure,

        /// <summary>
        /// Type Condition.
        /// </summary>
        Condition,

        /// <summary>
        /// Type Iteration.
        /// </summary>
        Iteration,

        /// <summary>
        /// Type Group.
        /// </summary>
        Group,

        /// <summary>
        /// Type Field.
        /// </summary>
        Field,

        /// <summary>
        /// Type Field Array.
        /// </summary>
        FieldArray,

        /// <summary>
        /// Type Field Detail.
        /// </summary>
        FieldDetail,

        /// <summary>
        /// Type Data Unique.
        /// </summary>
        DataUnique,

        /// <summary>
        /// Type Data Detail.
        /// </summary>
        DataDetail,

        /// <summary>
        /// Type Data Array.
        /// </summary>
        DataArray,

        /// <summary>
        /// Type Data Iterate.
        /// </summary>
        DataIterate,

        /// <summary>
        /// Type Data Calcul.
        /// </summary>
        DataCalcul,

        /// <summary>
        /// Type Data Total.
        /// </summary>
        DataTotal,

        /// <summary>
        /// Type Data Text.
        /// </summary>
        DataText,

        /// <summary>
        /// Type Page Jump.
        /// </summary>
        PageJump,

        /// <summary>
        /// Type Shape.
        /// </summary>
        Shape,

        /// <summary>
        /// Type Line.
        /// </summary>
        Line,

        /// <summary>
        /// Type Condition Shape.
        /// </summary>
        ConditionShape,

        /// <summary>
        /// Type Report.
        /// </summary>
        Report,

        /// <summary>
        /// Type IDesign.
        /// </summary>
        IDesign,

        /// <summary>
        /// Type IGenerate.
        /// </summary>
        IGenerate,

        /// <summary>
        /// Type Graphic.
        /// </summary>
        Graphic,

        /// <summary>
        /// Type Internal Graphic.
        /// </summary>
        InternalGraphic,

        /// <summary>
        /// Type Graphic Serie.
        /// </summary>
        GraphicSerie,

        /// <summary>
        /// Type Check Box.
        /// </summary>
        CheckBox,

        /// <summary>
        /// Type ListBox.
        /// </summary>
        ListBox,

        /// <summary>
        /// Type Image.
        /// </summary>
        Image,

        /// <summary>
        /// Type CodeBarre.
        /// </summary>
        CodeBarre,

        /// <summary>
        /// Type WPBody.
        /// </summary>
        WPBody,

        /// <summary>
        /// Type WPControl.
        /// </summary>
        WPControl,

        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown
    }
}
