/*
 * Numbers each function kind with a fixed integer code, from Page at 0 through Orientation at 35,
 * with None placed after them at 36.
 */
using System;

namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
    /// <summary>
    /// The codes run without gaps, so any integer from 0 to 36 maps to exactly one member.
    /// </summary>
    internal enum NativeFunctionType : int
    {
        //The order is important because it must correspond to
        //ERBFunctionType::RGrFunctionTypeIdentifier (Includes/RElements.h)
        //Do not change it

        Page			            = 0,
        Destination	                = 1, 		 
        Date					    = 2,
        Time					    = 3,
        Rupture					    = 4,
        Abs					    	= 5,
        Trunc					    = 6,
        NtoA					    = 7,
        Day					    	= 8,
        Month					    = 9,
        Year					    = 10,
        Length				        = 11,
        AtoN					    = 12,
        Lower					    = 13,
        Upper					    = 14,
        Round					    = 15,
        Left					    = 16,
        Right					    = 17,
        Middle				        = 18,
        If					    	= 19,
        PageHeight			        = 20,
        Top					    	= 21,
        NToAFormat			        = 22,
        DTToAFormat			        = 23,
        String				        = 24,
        Num					    	= 25,
        DateTime				    = 26,
        Week					    = 27,
        NumberOfDay			        = 28,
        Pos					    	= 29,
        StringReplace			    = 30,
        Currency				    = 31,
        GeneratedOccurenceNumber	= 32,
        OccurencePerPage		    = 33,
        PageCount				    = 34,
        Orientation			        = 35,

        /// <summary>
        /// None comes last rather than at zero, so default(NativeFunctionType) and any unset field
        /// of this type read as Page, not None.
        /// </summary>
        None					    = 36,
    }
}
