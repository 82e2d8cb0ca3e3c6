/*
 * Contract for a genetic delivery export target view, initialized from delivery ids, with a string
 * state round-trip, send parameters and validation.
 */
using Lanlavik.Porc.Core.Genetic.Exports;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries.ExportDelivery
{
	public interface IExportDeliveryDataTargetView
	{
		#region Methodes

		void Initialize(List<Guid> deliveryIds);
		void InitializeDataFromView(string data);
		string GetDataForView();
		ExportGeneticSendParameter GetSendParameter();
		bool IsValid();
		bool Check();

		#endregion

	}
}
