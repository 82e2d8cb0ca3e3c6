namespace Lanlavik.Porc.Common.DefaultValues
{
    /// <summary>
    /// Kind of concept a group of default values is stored for (PO.DefaultValue); stored under its name
    /// </summary>
    public enum DefaultValueConceptKind
    {
        /// <summary>Values of the None concept</summary>
        None,

        /// <summary>Values of the Unspecified concept</summary>
        Unspecified,

        /// <summary>Values of the dvrkUnspecified concept</summary>
        dvrkUnspecified,

        /// <summary>Values of the Empty concept</summary>
        Empty,

        /// <summary>Values of the Breeding concept</summary>
        Breeding,

        /// <summary>Values of the Database concept</summary>
        Database,

        /// <summary>Values of the DefaultRepository concept</summary>
        DefaultRepository,

        /// <summary>Values of the DefaultValueConfigurationFarm concept</summary>
        DefaultValueConfigurationFarm,

        /// <summary>Values of the Farm concept</summary>
        Farm,

        /// <summary>Values of the Form concept</summary>
        Form,

        /// <summary>Values of the General concept</summary>
        General,

        /// <summary>Values of the GeneticUser concept</summary>
        GeneticUser,

        /// <summary>Values of the Global concept</summary>
        Global,

        /// <summary>Values of the Interchange concept</summary>
        Interchange,

        /// <summary>Values of the Lanlavik concept</summary>
        Lanlavik,

        /// <summary>Values of the Licence concept</summary>
        Licence,

        /// <summary>Values of the Manual concept</summary>
        Manual,

        /// <summary>Values of the MenuPathParameterValue concept</summary>
        MenuPathParameterValue,

        /// <summary>Values of the Others concept</summary>
        Others,

        /// <summary>Values of the POModule concept</summary>
        POModule,

        /// <summary>Values of the Partnership concept</summary>
        Partnership,

        /// <summary>Values of the Preference concept</summary>
        Preference,

        /// <summary>Values of the Production concept</summary>
        Production,

        /// <summary>Values of the ProductionUnit concept</summary>
        ProductionUnit,

        /// <summary>Values of the QueueTask concept</summary>
        QueueTask,

        /// <summary>Values of the Task concept</summary>
        Task,

        /// <summary>Values of the TreatmentReport concept</summary>
        TreatmentReport,

        /// <summary>Values of the UpdateDefaultValue concept</summary>
        UpdateDefaultValue,

        /// <summary>Values of the UsedMedias concept</summary>
        UsedMedias,

        /// <summary>Values of the User concept</summary>
        User,
    }
}
