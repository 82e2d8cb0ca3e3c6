/*
 * Contract for a sow sheet breeding event view: identifiers, date, kind, nature, parity, batch and
 * location references, a real-event flag, read-only remark values, and two flags for context or
 * production unit changes.
 */
using System;
using Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
	/// <summary>
	/// Interface for SowSheetBreedingEventView
	/// </summary>
	public interface ISowSheetBreedingEventView
	{
		System.Guid Id
		{
			get;
			set;
		}

		System.Guid ProductionUnitId
		{
			get;
			set;
		}

		System.Nullable<System.DateTime> EventDate
		{
			get;
			set;
		}

		Breeding.BreedingEventKind Kind
		{
			get;
			set;
		}

		Breeding.BreedingEventNature Nature
		{
			get;
			set;
		}

		System.Nullable<System.Int32> Parity
		{
			get;
			set;
		}

		System.Nullable<System.Guid> BatchId
		{
			get;
			set;
		}

		System.Nullable<System.Guid> TransferBatchId
		{
			get;
			set;
		}

		System.Nullable<System.Guid> LocalizationId
		{
			get;
			set;
		}

		System.Nullable<bool> IsReal
		{
			get;
			set;
		}

		/// <summary>
		/// Only a getter is declared, so callers of this interface cannot assign a different remark
		/// values object.
		/// </summary>
		RemarkValuesView RemarkValues
		{
			get;
		}

		bool BreedingPreferenceContextChanged
		{
			get;
			set;
		}

		bool ProductionUnitChanged
		{
			get;
			set;
		}
	}

}
