/*
 * Detects field-level changes between two imported veterinary product records and reports whether
 * they match, along with a list of every mismatching field. Text fields are compared without
 * regard to letter case, and identifier fields go through GuidHelper. Numeric-looking settings use
 * plain inequality, and usage dates go through DateHelper at date level. No check stops early, so
 * Differences holds all changes in the order the checks run, each taking OldValue from x and
 * NewValue from y.
 */
namespace Lanlavik.Porc.Core.Health.Repositories
{
	using System;

	using Lanlavik.Porc.Common;    
	using Lanlavik.Porc.Core.Health.Repositories.Imports;

	/// <summary>
	/// Implements the IResourceComparer contract for imported veterinary products and holds no
	/// fields, so one instance carries nothing between comparisons.
	/// </summary>
	public class ImportRepositoryVeterinaryProductComparer  : IResourceComparer<ImportRepositoryVeterinaryProduct>
	{
		/// <summary>
		/// x supplies every OldValue and y every NewValue, so swapping the arguments swaps those
		/// two values in each Difference.
		/// </summary>
		public ComparerResult Compare(ImportRepositoryVeterinaryProduct x, ImportRepositoryVeterinaryProduct y)
		{
			// Both records are required, and a null one raises ArgumentNullException instead of
			// being reported as a difference.
			if(object.ReferenceEquals(x, null))
			{
				throw new ArgumentNullException(nameof(x));
			}
			
			if(object.ReferenceEquals(y, null))
			{
				throw new ArgumentNullException(nameof(y));
			}

			// The result starts as equal and is only ever switched to false, so it stays equal
			// exactly when no check below adds a difference.
			ComparerResult result = new ComparerResult { IsEqual = true };
			// Static string.Equals with OrdinalIgnoreCase treats two nulls as equal and null
			// against text as different. For example, codes "ab1" and "AB1" add nothing, while
			// "ab1" and "ab2" add a Code entry.
			if (!string.Equals(x.Code, y.Code, StringComparison.OrdinalIgnoreCase))
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "Code", OldValue =  x.Code, NewValue = y.Code });
			}
			if (!string.Equals(x.Name, y.Name, StringComparison.OrdinalIgnoreCase))
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "Name", OldValue =  x.Name, NewValue = y.Name });
			}
			if (!string.Equals(x.ShortName, y.ShortName, StringComparison.OrdinalIgnoreCase))
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "ShortName", OldValue =  x.ShortName, NewValue = y.ShortName });
			}
			if (!string.Equals(x.LongName, y.LongName, StringComparison.OrdinalIgnoreCase))
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "LongName", OldValue =  x.LongName, NewValue = y.LongName });
			}
			if (!string.Equals(x.MarketingAuthorizationNo, y.MarketingAuthorizationNo, StringComparison.OrdinalIgnoreCase))
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "MarketingAuthorizationNo", OldValue =  x.MarketingAuthorizationNo, NewValue = y.MarketingAuthorizationNo });
			}
			// For these three identifier checks, the recorded PropertyName ends in Code while
			// OldValue and NewValue hold the identifiers themselves, so anything matching on
			// PropertyName must use these names.
			if (!GuidHelper.IsEqual(x.TherapeuticClassId, y.TherapeuticClassId))
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "TherapeuticClassCode", OldValue =  x.TherapeuticClassId, NewValue = y.TherapeuticClassId });
			}
			if (!GuidHelper.IsEqual(x.AdministrationRouteId, y.AdministrationRouteId))
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "AdministrationRouteCode", OldValue =  x.AdministrationRouteId, NewValue = y.AdministrationRouteId });
			}
			if (!GuidHelper.IsEqual(x.HealthUnitFactorId, y.HealthUnitFactorId))
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "HealthUnitFactorCode", OldValue =  x.HealthUnitFactorId, NewValue = y.HealthUnitFactorId });
			}
			// These fields use the type's own != with no tolerance, so any change adds an entry
			// with both raw values.
			if (x.WithdrawalPeriod != y.WithdrawalPeriod)
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "WithdrawalPeriod", OldValue =  x.WithdrawalPeriod, NewValue = y.WithdrawalPeriod });
			}
			if (x.ChineWithdrawalPeriod != y.ChineWithdrawalPeriod)
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "ChineWithdrawalPeriod", OldValue =  x.ChineWithdrawalPeriod, NewValue = y.ChineWithdrawalPeriod });
			}
			if (x.DoseLevel != y.DoseLevel)
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "DoseLevel", OldValue =  x.DoseLevel, NewValue = y.DoseLevel });
			}
			if (x.Duration != y.Duration)
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "Duration", OldValue =  x.Duration, NewValue = y.Duration });
			}
			if (x.MedicationInterval != y.MedicationInterval)
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "MedicationInterval", OldValue =  x.MedicationInterval, NewValue = y.MedicationInterval });
			}
			// DateComparisonType.DateOnly is passed so the helper's date-level rule applies rather
			// than a plain equality test.
			if (!DateHelper.IsEqualTo(x.StartUseDate, y.StartUseDate, DateComparisonType.DateOnly))
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "StartUseDate", OldValue =  x.StartUseDate, NewValue = y.StartUseDate });
			}
			if (!DateHelper.IsEqualTo(x.EndUseDate, y.EndUseDate, DateComparisonType.DateOnly))
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "EndUseDate", OldValue =  x.EndUseDate, NewValue = y.EndUseDate });
			}
			// Comment and InstructionLink follow the same case-insensitive rule as the other text
			// fields, so a change in letter case alone is not reported.
			if (!string.Equals(x.Comment, y.Comment, StringComparison.OrdinalIgnoreCase))
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "Comment", OldValue =  x.Comment, NewValue = y.Comment });
			}
			if (!string.Equals(x.InstructionLink, y.InstructionLink, StringComparison.OrdinalIgnoreCase))
			{
				result.IsEqual = false;
				result.Differences.Add(new Difference() { PropertyName = "InstructionLink", OldValue =  x.InstructionLink, NewValue = y.InstructionLink });
			}
			// The result is returned whether or not it is equal, and no differences are added when
			// every check passes.
			return result;
		}
	}
}
