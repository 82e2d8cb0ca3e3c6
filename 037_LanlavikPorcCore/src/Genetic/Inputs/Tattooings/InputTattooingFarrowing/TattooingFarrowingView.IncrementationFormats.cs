using System;
using System.CodeDom.Compiler;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Genetic.Lists;
namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing
{
	public partial class TattooingFarrowingView:EntityViewBase<TattooingFarrowing>
	{
		public void SearchLastNumber(CrossBreed crossBreed, DateTime farrowingDate, bool forceInit)
		{
            if (crossBreed != null)
            {
                if (forceInit
                    || crossBreed.TattooingKind != TattooingKind.Unsequenced && EnumerableHelper.IsNullOrEmpty<TattooingMaskInformation>(_tattooingNoMaskMethod)
                    || crossBreed.SpecificTattooingKind != TattooingKind.Unsequenced && EnumerableHelper.IsNullOrEmpty<TattooingMaskInformation>(_specificNoMaskMethod))
                {
                    InitAutomaticIncrementation(crossBreed, farrowingDate);
                }

                if (crossBreed.TattooingKind != TattooingKind.Unsequenced
                    || crossBreed.SpecificTattooingKind != TattooingKind.Unsequenced)
                {
                    if (!EnumerableHelper.IsNullOrEmpty<TattooingMaskInformation>(_tattooingNoMaskMethod))
                    {
                        _lastInputTattooingNoM = _firstlastTattooingNo != null ? _firstlastTattooingNo.TattooingNo : string.Empty;
                        _lastInputTattooingNoF = _lastInputTattooingNoM;
                    }

                    if (!EnumerableHelper.IsNullOrEmpty<TattooingMaskInformation>(_specificNoMaskMethod))
                    {
                        _lastInputSpecificNoM = _firstlastSpecificNo != null ? _firstlastSpecificNo.SpecificNo : string.Empty;
                        _lastInputSpecificNoF = _lastInputSpecificNoM;
                    }
                    if (!EnumerableHelper.IsNullOrEmpty<TattooingView>(FemalesTattooings))
                    {
                        if (!EnumerableHelper.IsNullOrEmpty<TattooingMaskInformation>(_tattooingNoMaskMethod))
                        {
                            if (CrossBreedRule.IncrementNumberValid(_lastInputTattooingNoF, crossBreed.TattooingMask, crossBreed.FirstTattooing, crossBreed.LastTattooing))
                            {
                                _lastInputTattooingNoF = EnumerableHelper.IsNullOrEmpty<char>(_lastInputTattooingNoF) ? FemalesTattooings[0].InputTattooingNo : _lastInputTattooingNoF;
                            }
                        }


                        if (!EnumerableHelper.IsNullOrEmpty<TattooingMaskInformation>(_specificNoMaskMethod))
                        {
                            if (CrossBreedRule.IncrementNumberValid(_lastInputSpecificNoF, crossBreed.SpecificNumberMask, crossBreed.FirstSpecificNumber, crossBreed.LastSpecificNumber))
                            {
                                _lastInputSpecificNoF = EnumerableHelper.IsNullOrEmpty<char>(_lastInputSpecificNoF) ? FemalesTattooings[0].SpecificNo : _lastInputSpecificNoF;
                            }
                        }


                        foreach (TattooingView item in FemalesTattooings)
                        {
                            if (!EnumerableHelper.IsNullOrEmpty<TattooingMaskInformation>(_tattooingNoMaskMethod)
                                && !EnumerableHelper.IsNullOrEmpty<char>(item.InputTattooingNo)
                                && !EnumerableHelper.IsNullOrEmpty<char>(crossBreed.TattooingMask)
                                && (EnumerableHelper.IsNullOrEmpty<char>(_lastInputTattooingNoF) || CrossBreedRule.StringComparisonBasedOnSortOrder(_lastInputTattooingNoF, item.InputTattooingNo, crossBreed.TattooingMask)))
                            {

                                if (CrossBreedRule.IncrementNumberValid(item.InputTattooingNo, crossBreed.TattooingMask, crossBreed.FirstTattooing, crossBreed.LastTattooing))
                                {
                                    _lastInputTattooingNoF = item.InputTattooingNo;
                                }
                            }

                            if (!EnumerableHelper.IsNullOrEmpty<TattooingMaskInformation>(_specificNoMaskMethod)
                                && PreferenceInputFarm.IsInputSpecificNo
                                && !EnumerableHelper.IsNullOrEmpty<char>(item.SpecificNo)
                                && !EnumerableHelper.IsNullOrEmpty<char>(crossBreed.SpecificNumberMask)
                                && (EnumerableHelper.IsNullOrEmpty<char>(_lastInputSpecificNoF) || CrossBreedRule.StringComparisonBasedOnSortOrder(_lastInputSpecificNoF, item.SpecificNo, crossBreed.SpecificNumberMask)))
                            {

                                if (CrossBreedRule.IncrementNumberValid(item.SpecificNo, crossBreed.SpecificNumberMask, crossBreed.FirstSpecificNumber, crossBreed.LastSpecificNumber))
                                {
                                    _lastInputSpecificNoF = item.SpecificNo;
                                }
                            }
                        }
                    }
                    if (!EnumerableHelper.IsNullOrEmpty<TattooingView>(MalesTattooings))
                    {
                        if (!EnumerableHelper.IsNullOrEmpty<TattooingMaskInformation>(_tattooingNoMaskMethod))
                        {
                            if (CrossBreedRule.IncrementNumberValid(_lastInputTattooingNoM, crossBreed.TattooingMask, crossBreed.FirstTattooing, crossBreed.LastTattooing))
                            {
                                _lastInputTattooingNoM = EnumerableHelper.IsNullOrEmpty<char>(_lastInputTattooingNoM) ? MalesTattooings[0].InputTattooingNo : _lastInputTattooingNoM;
                            }
                        }

                        if (!EnumerableHelper.IsNullOrEmpty<TattooingMaskInformation>(_specificNoMaskMethod))
                        {
                            if (CrossBreedRule.IncrementNumberValid(_lastInputSpecificNoM, crossBreed.SpecificNumberMask, crossBreed.FirstSpecificNumber, crossBreed.LastSpecificNumber))
                            {
                                _lastInputSpecificNoM = EnumerableHelper.IsNullOrEmpty<char>(_lastInputSpecificNoM) ? MalesTattooings[0].SpecificNo : _lastInputSpecificNoM;
                            }
                        }
                        foreach (TattooingView item in MalesTattooings)
                        {
                            if (!EnumerableHelper.IsNullOrEmpty<TattooingMaskInformation>(_tattooingNoMaskMethod)
                                && !EnumerableHelper.IsNullOrEmpty<char>(item.InputTattooingNo)
                                && !EnumerableHelper.IsNullOrEmpty<char>(crossBreed.TattooingMask)
                                && (EnumerableHelper.IsNullOrEmpty<char>(_lastInputTattooingNoM) || CrossBreedRule.StringComparisonBasedOnSortOrder(_lastInputTattooingNoM, item.InputTattooingNo, crossBreed.TattooingMask)))
                            {

                                if (CrossBreedRule.IncrementNumberValid(item.InputTattooingNo, crossBreed.TattooingMask, crossBreed.FirstTattooing, crossBreed.LastTattooing))
                                {
                                    _lastInputTattooingNoM = item.InputTattooingNo;
                                }
                            }

                            if (!EnumerableHelper.IsNullOrEmpty<TattooingMaskInformation>(_specificNoMaskMethod)
                                && PreferenceInputFarm.IsInputSpecificNo
                                && !EnumerableHelper.IsNullOrEmpty<char>(item.SpecificNo)
                                && !EnumerableHelper.IsNullOrEmpty<char>(crossBreed.SpecificNumberMask)
                                && (EnumerableHelper.IsNullOrEmpty<char>(_lastInputSpecificNoM) || CrossBreedRule.StringComparisonBasedOnSortOrder(_lastInputSpecificNoM, item.SpecificNo, crossBreed.SpecificNumberMask)))
                            {

                                if (CrossBreedRule.IncrementNumberValid(item.SpecificNo, crossBreed.SpecificNumberMask, crossBreed.FirstSpecificNumber, crossBreed.LastSpecificNumber))
                                {
                                    _lastInputSpecificNoM = item.SpecificNo;
                                }
                            }
                        }
                    }

                    //appliqué pour rendre homogene
                    if (crossBreed.TattooingKind == TattooingKind.Sequence
                        && EnumerableHelper.IsNullOrEmpty<char>(_lastInputTattooingNoF)
                        && !EnumerableHelper.IsNullOrEmpty<char>(_lastInputTattooingNoM))
                    {
                        _lastInputTattooingNoF = _lastInputTattooingNoM;
                    }

                    if (crossBreed.SpecificTattooingKind == TattooingKind.Sequence
                        && EnumerableHelper.IsNullOrEmpty<char>(_lastInputSpecificNoF)
                        && !EnumerableHelper.IsNullOrEmpty<char>(_lastInputSpecificNoM))
                    {
                        _lastInputSpecificNoF = _lastInputSpecificNoM;
                    }

                    //appliqué pour rendre homogene
                    if (crossBreed.TattooingKind == TattooingKind.Sequence
                        && !EnumerableHelper.IsNullOrEmpty<char>(_lastInputTattooingNoF)
                        && EnumerableHelper.IsNullOrEmpty<char>(_lastInputTattooingNoM))
                    {
                        _lastInputTattooingNoM = _lastInputTattooingNoF;
                    }

                    if (crossBreed.SpecificTattooingKind == TattooingKind.Sequence
                        && !EnumerableHelper.IsNullOrEmpty<char>(_lastInputSpecificNoF)
                        && EnumerableHelper.IsNullOrEmpty<char>(_lastInputSpecificNoM))
                    {
                        _lastInputSpecificNoM = _lastInputSpecificNoF;
                    }
                }
            }
		}

		private string FmtInputTattooingIncrementation(Sex sex, CrossBreed crossBreed)
		{
			bool stop = true;
			var inputTattooingNo = string.Empty;
			if (sex == Sex.Female)
			{
				// init value
				_lastInputTattooingNoF = (EnumerableHelper.IsNullOrEmpty<char>(_lastInputTattooingNoF)) ? ((_firstlastTattooingNo != null) ? _firstlastTattooingNo.TattooingNo : string.Empty) : _lastInputTattooingNoF;

				while (stop)
				{
					if (!_notIncrementTattooingNo)
					{
						_lastInputTattooingNoF = EnumerableHelper.IsNullOrEmpty<char>(_lastInputTattooingNoF) ? ((_firstlastTattooingNo != null) ? _firstlastTattooingNo.TattooingNo : string.Empty) : CrossBreedRule.NumberIncrementationWithLimit(_lastInputTattooingNoF, crossBreed.LastTattooing, crossBreed.TattooingMask, _tattooingNoMaskMethod);
					}
					else
					{
						_notIncrementTattooingNo = false;
					}
					stop = false;
					if (!EnumerableHelper.IsNullOrEmpty<char>(_lastInputTattooingNoF))
					{
						if (!EnumerableHelper.IsNullOrEmpty<TattooingView>(MalesTattooings.Union(FemalesTattooings)))
						{
							foreach (TattooingView item in MalesTattooings.Union(FemalesTattooings))
							{
								if (!EnumerableHelper.IsNullOrEmpty<char>(item.InputTattooingNo) && item.InputTattooingNo.Equals(_lastInputTattooingNoF))
								{
									stop = true;
									break;
								}
							}
						}
					}
				}
				inputTattooingNo = _lastInputTattooingNoF;
			}
			else
			{
				// init value
				_lastInputTattooingNoM = (EnumerableHelper.IsNullOrEmpty<char>(_lastInputTattooingNoM)) ? ((_firstlastTattooingNo != null) ? _firstlastTattooingNo.TattooingNo : string.Empty) : _lastInputTattooingNoM;

				while (stop)
				{
					if (!_notIncrementTattooingNo)
					{
						_lastInputTattooingNoM = EnumerableHelper.IsNullOrEmpty<char>(_lastInputTattooingNoM) ? ((_firstlastTattooingNo != null) ? _firstlastTattooingNo.TattooingNo : string.Empty) : CrossBreedRule.NumberIncrementationWithLimit(_lastInputTattooingNoM, crossBreed.LastTattooing, crossBreed.TattooingMask, _tattooingNoMaskMethod);
					}
					else
					{
						_notIncrementTattooingNo = false;
					}
					stop = false;
					if (!EnumerableHelper.IsNullOrEmpty<char>(_lastInputTattooingNoM))
					{
						if (!EnumerableHelper.IsNullOrEmpty<TattooingView>(MalesTattooings.Union(FemalesTattooings)))
						{
							foreach (TattooingView item in MalesTattooings.Union(FemalesTattooings))
							{
								if (!EnumerableHelper.IsNullOrEmpty<char>(item.InputTattooingNo) && item.InputTattooingNo.Equals(_lastInputTattooingNoM))
								{
									stop = true;
									break;
								}
							}
						}
					}
				}
				inputTattooingNo = _lastInputTattooingNoM;
			}
			if (crossBreed.TattooingKind != TattooingKind.Sequence)
			{
				if (EnumerableHelper.IsNullOrEmpty<char>(inputTattooingNo))
				{
					if (!FemalesTattooings.Union(MalesTattooings).Any(item => !EnumerableHelper.IsNullOrEmpty<char>(item.InputTattooingNo) && item.InputTattooingNo.Equals(_prefixeTattooingNo)))
					{
						foreach (TattooingView item in FemalesTattooings.Union(MalesTattooings))
						{
							inputTattooingNo = _prefixeTattooingNo;
						}
					}
				}
			}
			return inputTattooingNo;
		}

		private string FmtInputSpecificNoIncrementation(Sex sex, CrossBreed crossBreed)
		{
			bool stop = true;
			var inputSpecificNo = string.Empty;
			if (sex == Sex.Female)
			{
				// init value
				_lastInputSpecificNoF = (EnumerableHelper.IsNullOrEmpty<char>(_lastInputSpecificNoF)) ? ((_firstlastSpecificNo != null) ? _firstlastSpecificNo.SpecificNo : string.Empty) : _lastInputSpecificNoF;

				while (stop)
				{
					if (!_notIncrementSpecificNo)
					{
						_lastInputSpecificNoF = EnumerableHelper.IsNullOrEmpty<char>(_lastInputSpecificNoF) ? ((_firstlastSpecificNo != null) ? _firstlastSpecificNo.SpecificNo : string.Empty) : CrossBreedRule.NumberIncrementationWithLimit(_lastInputSpecificNoF, crossBreed.LastSpecificNumber, crossBreed.SpecificNumberMask, _specificNoMaskMethod);
					}
					else
					{
						_notIncrementSpecificNo = false;
					}
					stop = false;
					if (!EnumerableHelper.IsNullOrEmpty<char>(_lastInputSpecificNoF))
					{
						if (!EnumerableHelper.IsNullOrEmpty<TattooingView>(MalesTattooings.Union(FemalesTattooings)))
						{
							foreach (TattooingView item in MalesTattooings.Union(FemalesTattooings))
							{
								if (!EnumerableHelper.IsNullOrEmpty<char>(item.SpecificNo) && item.SpecificNo.Equals(_lastInputSpecificNoF))
								{
									stop = true;
									break;
								}
							}
						}
					}
				}
				inputSpecificNo = _lastInputSpecificNoF;
			}
			else
			{
				//init value
				_lastInputSpecificNoM = (EnumerableHelper.IsNullOrEmpty<char>(_lastInputSpecificNoM)) ? ((_firstlastSpecificNo != null) ? _firstlastSpecificNo.SpecificNo : string.Empty) : _lastInputSpecificNoM;

				while (stop)
				{
					if (!_notIncrementSpecificNo)
					{
						_lastInputSpecificNoM = EnumerableHelper.IsNullOrEmpty<char>(_lastInputSpecificNoM) ? ((_firstlastSpecificNo != null) ? _firstlastSpecificNo.SpecificNo : string.Empty) : CrossBreedRule.NumberIncrementationWithLimit(_lastInputSpecificNoM, crossBreed.LastSpecificNumber, crossBreed.SpecificNumberMask, _specificNoMaskMethod);
					}
					else
					{
						_notIncrementSpecificNo = false;
					}
					stop = false;
					if (!EnumerableHelper.IsNullOrEmpty<char>(_lastInputSpecificNoM))
					{
						if (!EnumerableHelper.IsNullOrEmpty<TattooingView>(MalesTattooings.Union(FemalesTattooings)))
						{
							foreach (TattooingView item in MalesTattooings.Union(FemalesTattooings))
							{
								if (!EnumerableHelper.IsNullOrEmpty<char>(item.SpecificNo) && item.SpecificNo.Equals(_lastInputSpecificNoM))
								{
									stop = true;
									break;
								}
							}
						}
					}
				}
				inputSpecificNo = _lastInputSpecificNoM;
			}
			if (crossBreed.SpecificTattooingKind != TattooingKind.Sequence)
			{
				if (EnumerableHelper.IsNullOrEmpty<char>(inputSpecificNo))
				{
					if (!FemalesTattooings.Union(MalesTattooings).Any(item => !EnumerableHelper.IsNullOrEmpty<char>(item.SpecificNo) && item.SpecificNo.Equals(_prefixeSpecificNumber)))
					{
						inputSpecificNo = _prefixeSpecificNumber;
					}
				}
			}
			return inputSpecificNo;
		}
		/// <summary>
		/// Move violations on view properties
		/// </summary>
		/// <param name="br">Business result</param>
		public void MoveViolationOnViewProperties(BusinessResult br)
		{
			if (br == null)
			{
				throw new ArgumentNullException("br");
			}
			var tattooingFarrowing = UpdatingEntity;
			// Move violation for FemalesTattooings
			for (int i = 0; i < FemalesTattooings.Count; i++)
			{
				br.MoveFirstLevelViolations(() => tattooingFarrowing.FemalesTattooings[i].TattooingNo, () => FemalesTattooings[i].InputTattooingNo);
			}
			// Move violation for MalesTattooings
			for (int i = 0; i < MalesTattooings.Count; i++)
			{
				br.MoveFirstLevelViolations(() => tattooingFarrowing.MalesTattooings[i].TattooingNo, () => MalesTattooings[i].InputTattooingNo);
			}
		}

		/// <summary>Identifiant de la propri} L\'identifiant de la porte s} l\'vénement de mise bas associ}.</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid BreedingEventId
		{
			 get
			{
				return GetValue<Guid>(BreedingEventIdProperty);
			}
			 set
			{
				SetValue<Guid>(BreedingEventIdProperty, value);
			}
		}

		/// <summary>Identifiant de la propri} L\'identifiant de la truie dans la collection correspondant} s} l\'axe d\'nformation associ} l\'axe Porc associ}.</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid SowId
		{
			 get
			{
				return GetValue<Guid>(SowIdProperty);
			}
			 set
			{
				SetValue<Guid>(SowIdProperty, value);
			}
		}
	}
}
