/*
 * Identifies how an import stream should be read and which repository editor applies to it.
 * Exchange formats come from an application-scoped AsyncFullCache filled by
 * LoadDataExchangeFormats from IDataExchangeService, and PreLoadDataExchangeFormat starts that
 * fill ahead of use. IdentifyDataExchangeFormat narrows the cached formats by the caller's
 * criteria and returns the first one whose reader accepts the stream. That format and reader are
 * the inputs IdentifyRepositoryEditor takes, and the editor lookup draws on
 * PartnershipDataProvider and RepositoryDataProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Data.Internal;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Porc.Core.Common.Repositories;
using System.IO;
using Lanlavik.Porc.Core.Common.Specifications;

namespace Lanlavik.Porc.Core.Common.DataExchange
{
	/// <summary>
	/// Implements the service dataprovider for the class DataExchangeFormat.
	/// </summary>
	public class DataExchangeDataProvider : BusinessDataProviderBase
	{
		public static readonly BusinessDataProviderDescription<DataExchangeDataProvider> Description = new BusinessDataProviderDescription<DataExchangeDataProvider>(ObjectScope.Application);

		#region CacheDescription

		private AsyncFullCache<int, DataExchangeFormat> DataExchangeFormatCache
{
			get { return InstanceFor<AsyncFullCache<int, DataExchangeFormat>>(_dataExchangeFormatCacheDescription); }
		}

		/// <summary>
		/// The static callback is what the async cache invokes to fill itself; it reads nothing
		/// from the event args and asks the service for the full list of formats.
		/// </summary>
		private static AsyncFullCacheDescription<int, DataExchangeFormat> _dataExchangeFormatCacheDescription = new AsyncFullCacheDescription<int, DataExchangeFormat>(ObjectScope.Application, LoadDataExchangeFormats);
		private static BusinessResult<List<DataExchangeFormat>> LoadDataExchangeFormats(AsyncFullCacheCallBackEventArgs e)
		{
			return ServiceModel.ServiceProviderHelper<IDataExchangeService>.Instance.LoadDataExchangeFormats();
		}

		#endregion CacheDescription

		#region Public methods

		public void PreLoadDataExchangeFormat()
		{
			DataExchangeFormatCache.PreloadAsync();
		}

		public BusinessResult<DataExchangeRepositoryEditorIdentifyResult> IdentifyRepositoryEditor(string countryCode, DataExchangeFormat format, IDataExchangeReader reader, Specification specification, Guid? partnershipId = null, Guid? farmGroupId = null, Guid? farmId = null, Guid? productionUnitId = null)
		{
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (specification == null)
			{
				throw new ArgumentNullException("specification");
			}
			if (format == null)
			{
				throw new ArgumentNullException("format");
			}
			BusinessResult<DataExchangeRepositoryEditorIdentifyResult> result = new BusinessResult<DataExchangeRepositoryEditorIdentifyResult>();
			result.Value = new DataExchangeRepositoryEditorIdentifyResult();
			// A format with no repository kinds needs no editor, so an empty id list is returned
			// at once.
			if (format.RepositoryKinds.IsNullOrEmpty())
			{
				result.Value.RepositoryEditorIds = new List<int>();
				result.Value.NeedUserValidation = false;
				return result;
			}
			// A name given by the reader wins and is looked up directly. Otherwise editors are
			// gathered from the partnership's repositories, or, without a partnership, from the
			// repositories of each kind within the given farm group, farm or production unit
			// scope.
			if (String.IsNullOrWhiteSpace(reader.RepositoryEditorName))
			{
				if (partnershipId.IsNullOrEmpty() == false)
				{
					// The HashSet keeps each editor id once, so NeedUserValidation is true only
					// when two or more distinct editors remain. For example, repositories with
					// editors 3, 3 and 7 give {3, 7}, and the user is asked to choose.
					HashSet<int> repositoryEditorIds = new HashSet<int>();
					BusinessResult<Partnership> resultPartnership = InstanceFor<PartnershipDataProvider>(PartnershipDataProvider.Description).LoadPartnership(partnershipId.Value);
					result.Merge(resultPartnership);
					if (result.IsSuccess && resultPartnership.Value != null)
					{
						foreach (Guid repositoryId in resultPartnership.Value.RepositoryIds)
						{
							BusinessResult<Repository> resultImportRepository = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepository(repositoryId);
							result.Merge(resultImportRepository);
							if (result.IsSuccess == false)
							{
								// The loop stops at the first repository that fails to load, and
								// the remaining repositories are not read.
								break;
							}
							// Only repositories whose kind is one of the format's kinds count
							// toward the editor ids.
							if (format.RepositoryKinds.Contains(resultImportRepository.Value.Kind))
							{
								repositoryEditorIds.Add(resultImportRepository.Value.EditorId);
							}
						}
					}
					if (result.IsSuccess)
					{
						if (repositoryEditorIds.IsNullOrEmpty() == false)
						{
							result.Value.RepositoryEditorIds = repositoryEditorIds.ToList();
							result.Value.NeedUserValidation = repositoryEditorIds.Count > 1;
						}
						else
						{
							// When the partnership yields no matching repository, the
							// specification's own editor is used, so this branch returns exactly
							// one id.
							result.Value.RepositoryEditorIds = new List<int> { specification.RepositoryEditorId };
							result.Value.NeedUserValidation = false;
						}
					}
				}
				else
				{
					HashSet<int> repositoryEditorIds = new HashSet<int>();
					foreach (RepositoryKind repositoryKind in format.RepositoryKinds)
					{
						BusinessResult<List<Repository>> resultImportRepositories = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(repositoryKind, farmGroupId, farmId, productionUnitId);
						result.Merge(resultImportRepositories);
						if (result.IsSuccess == false)
						{
							break;
						}
						foreach (Repository repository in resultImportRepositories.Value)
						{
							repositoryEditorIds.Add(repository.EditorId);
						}
					}
					// This branch has no fallback to the specification editor: when no
					// repositories are found, the list is empty.
					if (repositoryEditorIds.IsNullOrEmpty())
					{
						result.Value.RepositoryEditorIds = new List<int>();
						result.Value.NeedUserValidation = false;
					}
					else
					{
						result.Value.RepositoryEditorIds = repositoryEditorIds.ToList();
						result.Value.NeedUserValidation = repositoryEditorIds.Count > 1;
					}
				}
			}
			else
			{
				BusinessResult<RepositoryEditor> resultImportRepositoryEditor = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositoryEditor(reader.RepositoryEditorName);
				result.Merge(resultImportRepositoryEditor);
				// When the name matches no editor, RepositoryEditorIds and NeedUserValidation keep
				// the values the result object was created with.
				if (result.IsSuccess && resultImportRepositoryEditor.Value != null)
				{
					result.Value.RepositoryEditorIds = new List<int> { resultImportRepositoryEditor.Value.Id };
					result.Value.NeedUserValidation = false;
				}
			}
			return result;
		}

		public BusinessResult<DataExchangeFormatIdentifyResult> IdentifyDataExchangeFormat(Stream stream, string countryCode, DataExchangeKind dataKind, Guid? partnershipId = null, string dataExchangeFormatName = null, Version dataExchangeFormatVersion = null)
		{
			BusinessResult<DataExchangeFormatIdentifyResult> result = new BusinessResult<DataExchangeFormatIdentifyResult>();
			result.Value = new DataExchangeFormatIdentifyResult();
			// All criteria must hold at once, and only formats flagged Import are kept. A format
			// with an empty country list or partnership list matches any country or partnership. A
			// null partnership, name or version from the caller matches any format.
			List<DataExchangeFormat> formats = DataExchangeFormatCache.Values.Value.Where(item =>
			{
				if (item.CountryCodes.IsNullOrEmpty() || item.CountryCodes.Contains(countryCode))
				{
					if (item.DataKind == dataKind && item.Import)
					{
						if (partnershipId.IsNullOrEmpty() || item.PartnershipIds.IsNullOrEmpty() || item.PartnershipIds.Contains(partnershipId.Value))
						{
							if (String.IsNullOrEmpty(dataExchangeFormatName) || POStringHelper.AreEqual(item.Name, dataExchangeFormatName))
							{
								return (dataExchangeFormatVersion == null || item.Version == dataExchangeFormatVersion);
							}
						}
					}
				}
				return false;
			}).ToList();
			if (formats.IsNullOrEmpty())
			{
				result.AddError(BusinessErrorKindsCore.DataExchangeNoFormatFound, "Core.Common.DataExchange.Errors.DataExchangeNoFormatFound");
			}
			else
			{
				// The position is remembered before any reader touches the stream. A null or
				// non-seekable stream uses 0 and is never rewound, so each later reader sees the
				// stream as earlier readers left it.
				long startPosition = (stream != null && stream.CanSeek) ? stream.Position : 0;
				foreach (DataExchangeFormat dataExchangeFormat in formats)
				{
					IDataExchangeReader reader = null;
					// The reader class is resolved by its name and created through its
					// parameterless constructor. The format is skipped when the name does not
					// resolve or the type does not implement IDataExchangeReader.
					Type type = Type.GetType(dataExchangeFormat.DataExchangeReaderName);
					if (type != null)
					{
						reader = Activator.CreateInstance(type) as IDataExchangeReader;
					}
					if (reader != null)
					{
						// Each candidate reader is given the same stream, rewound to its starting
						// position when the stream can seek.
						if (stream != null && stream.CanSeek)
						{
							stream.Position = startPosition;
						}
						reader.Initialize(stream);
						// The first reader whose Check succeeds is returned with its format, in
						// the order of the filtered list.
						if (reader.Check().IsSuccess)
						{
							result.Value.Format = dataExchangeFormat;
							result.Value.Reader = reader;
							break;
						}
					}
				}
				// The same error kind covers two cases: no format passed the filters, or none of
				// the candidates' readers accepted the stream.
				if (result.Value.Format == null)
				{
					result.AddError(BusinessErrorKindsCore.DataExchangeNoFormatFound, "Core.Common.DataExchange.Errors.DataExchangeNoFormatFound");
				}
			}
			return result;
		}

		#endregion
	}
}
