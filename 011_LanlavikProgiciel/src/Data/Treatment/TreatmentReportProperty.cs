using System;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.Treatment
{
	/// <summary>
	/// Values are implicit in declaration order, TreatmentState = 0 to VersionApplication = 9;
	/// inserting a member shifts every later value.
	/// </summary>
	public enum TreatmentReportProperty
	{
		TreatmentState,

        ///<summary>
        ///Start datetime of treatment
        ///</summary>
		StartDT,

        ///<summary>
        ///End datetime of treatment
        ///</summary>
        EndDT,

        ///<summary>
        ///Treatment title
        ///</summary>
        Title,

        ///<summary>
        ///Functionality of treatment
        ///</summary>
        FunctionalId,

        ///<summary>
        ///Value for grouping treatments in ui
        ///</summary>
        Grouping,

        ///<summary>
        ///Login means the user's login in database with which the treatment was launched
        ///</summary>
        UserCode,

        ///<summary>
        ///Name of computer on which the treatment was launched
        ///</summary>
        ComputerName,

        TreatmentTypeId,

        ///<summary>
        ///Version of the application for which the report is saved
        ///</summary>
        VersionApplication
	}
}
