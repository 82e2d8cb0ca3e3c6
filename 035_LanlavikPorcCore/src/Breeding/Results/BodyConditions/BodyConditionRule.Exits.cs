namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
	using Lanlavik;
	using Lanlavik.Porc.Core.Breeding;
	using Lanlavik.Porc.Core.Breeding.Batches;
	using System.Collections.Generic;
	using System.Linq;
	using Lanlavik.Data;

	/// <summary>
	/// This class is the working class of body condition business rules
	/// </summary>
	public static partial class BodyConditionRule
	{
		/// <summary>
		/// Checks if the body condition already exists in the list.
		/// </summary>
		/// <param name="newBodyConditionValue">The new body condition value.</param>
		/// <param name="bodyConditions">The body conditions.</param>
		/// <param name="batches">The batches.</param>
		/// <returns>Returns true if the body condition in the list, otherwise false</returns>
		/// <exception cref="System.ArgumentNullException">The parameter newBodyConditionValue can not be null</exception>
		/// <exception cref="System.ArgumentNullException">The parameter bodyConditions can not be null</exception>
		/// <exception cref="System.ArgumentNullException">The parameter batches can not be null</exception>
		public static bool Exits(BodyConditionValue newBodyConditionValue, List<BodyConditionGraph> bodyConditions, List<Batch> batches)
		{
			if (newBodyConditionValue == null)
				throw new System.ArgumentNullException("newBodyConditionValue");

			if (bodyConditions == null)
				throw new System.ArgumentNullException("bodyConditions");

			if (batches == null)
				throw new System.ArgumentNullException("batches");

			// The batch is found by id so its date can be used as the graph id; an
			// unknown batch or one with an empty id means no duplicate.
			Batch batch = batches.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, newBodyConditionValue.BatchId));
			if (batch == null || GuidHelper.IsNullOrEmpty(batch.Id))
				return false;

			// Batch graphs are indexed by the batch date written as yyMMdd.
			string id = batch.EventDate.ToString("yyMMdd", System.Globalization.CultureInfo.InvariantCulture);
			// A match needs the same key and the same graph id, with the id compared without
			// regard to case.
			return bodyConditions.Exists(item => item.BodyConditionKey.Equals(newBodyConditionValue.BodyConditionKey) &&
																					 item.Id.Equals(id, System.StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Checks if the body condition already exists in the list.
		/// </summary>
		/// <param name="bodyConditionKey">The key of the body condition.</param>
		/// <param name="index">The index of the pig production site.</param>
		/// <param name="bodyConditions">The body conditions.</param>
		/// <returns>Returns true if the body condition in the list, otherwise false</returns>
		/// <exception cref="System.ArgumentNullException">The parameter bodyConditionKey can not be null</exception>
		/// <exception cref="System.ArgumentNullException">The parameter index can not be null</exception>
		/// <exception cref="System.ArgumentNullException">The parameter bodyConditions can not be null</exception>
		public static bool Exits(BodyConditionKey bodyConditionKey, string index, List<BodyConditionGraph> bodyConditions)
		{
			if (bodyConditionKey == null)
				throw new System.ArgumentNullException("bodyConditionKey");

			if (index == null)
				throw new System.ArgumentNullException("index");

			if (bodyConditions == null)
				throw new System.ArgumentNullException("bodyConditions");

			// The key is compared with ==, which is reference equality unless BodyConditionKey
			// overloads the operator, unlike the Equals call used by the other overload.
			return bodyConditions.Exists(item => item.BodyConditionKey == bodyConditionKey &&
																					 item.Id.Equals(index, System.StringComparison.OrdinalIgnoreCase));
		}
	}
}
