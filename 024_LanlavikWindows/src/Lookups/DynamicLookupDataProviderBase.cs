/*
 * Base for lookup data providers that read entity lists from a data-container stream supplied by
 * the subclass and cache them per list id. Lists are loaded on demand by KeyToEntity or explicitly
 * by LoadEntities, and the first load also captures the column descriptions from which EmptyEntity
 * is built. CreateParams turns a parameter stream into a single entity.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Lookups
{
	public abstract class DynamicLookupDataProviderBase : BusinessDataProviderBase
	{
		/// <summary>
		/// Cache keyed by list id, with a null list id stored under the empty string; a null value
		/// means the list is not loaded yet.
		/// </summary>
		private Dictionary<string, List<DynamicEntity>> _entities;
		private ColumnDescriptionCollection _inputDescriptions;
		private DynamicEntity _emptyEntity;

		public static RefObjectDescriptionEx<DynamicLookupDataProviderBase> ContextDescription = new RefObjectDescriptionEx<DynamicLookupDataProviderBase>(ObjectScope.Context);
		public static RefObjectDescriptionEx<DynamicLookupDataProviderBase> ApplicationDescription = new RefObjectDescriptionEx<DynamicLookupDataProviderBase>(ObjectScope.Application);

		public abstract Stream LoadStream(string listId, DynamicEntity param);
		public abstract string ViewToText(string listId, DynamicView view, DynamicEntity param);
		protected Dictionary<string, List<DynamicEntity>> Entities
		{
			get
			{
				if (_entities == null)
					_entities = new Dictionary<string, List<DynamicEntity>>();
				return _entities;
			}
		}
		internal ColumnDescriptionCollection InputDescriptions { get { return _inputDescriptions; } }
		/// <summary>
		/// Loads the list when it is absent or empty, then scans it linearly for an entity whose Id
		/// value equals the key, returning null if none matches; an empty list is reloaded on every
		/// call.
		/// </summary>
		public virtual DynamicEntity KeyToEntity(string listId, Guid key, DynamicEntity param)
		{
			if (listId == null)
				listId = "";
			if (!Entities.ContainsKey(listId))
				Entities.Add(listId, null);
			if (Entities[listId] == null || Entities[listId].Count == 0)
				LoadEntities(listId, param);
			foreach (DynamicEntity entity in Entities[listId])
			{
				if (entity.Values["Id"].Equals(key))
					return entity;
			}
			return null;
		}
		public virtual Guid EntityToKey(string listId, DynamicEntity entity, DynamicEntity param)
		{
			if (entity == null)
				throw new ArgumentNullException("entity");
			return (Guid)entity.Values["Id"];
		}
		[SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
		public virtual IEnumerable<DynamicEntity> LoadEntities(string listId, DynamicEntity param)
		{
			// LoadStream is called before the null list id is normalized, so the subclass receives
			// null as given.
			var stream = LoadStream(listId, param);
			if (listId == null)
				listId = "";
			if (!Entities.ContainsKey(listId))
				Entities.Add(listId, null);
			using (stream)
			{
				using (DataContainerReader reader = new DataContainerReader(stream, true))
				{
					var description = DynamicViewTypeDescription.GetOrCreateTypeDescription((ColumnDescriptionCollection)reader.ColumnDescriptions);
					// Only the first load sets the input descriptions, whichever list it is for.
					if (InputDescriptions == null)
						_inputDescriptions = reader.ColumnDescriptions as ColumnDescriptionCollection;
					// Replaces any list already cached for this id.
					Entities[listId] = DynamicViewTypeDescription.ConvertToListOfEntities(reader, description);
				}
			}
			return Entities[listId];
		}
		public virtual Stream CreateParamsStream(string listId)
		{
			// Default parameters: a one-row container with a single Int32 column set to 0, rewound
			// so a reader starts at the beginning.
			var columnDescriptions = new ColumnDescriptionCollection("LookupParamsEmpty") { new ColumnDescription("Dummy", ColumnType.Int32) };
			var stream = new MemoryStream();
			var container = new DataContainer(stream, columnDescriptions);
			container.Append();
			container[0] = 0;
			container.Post();
			if (stream.CanSeek)
				stream.Seek(0, SeekOrigin.Begin);
			return stream;
		}

		[SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
		public object CreateParams(string listId)
		{
			var stream = CreateParamsStream(listId);
			// A null stream from an override yields null params.
			if (stream != null)
			{
				using (stream)
				{
					using (DataContainerReader reader = new DataContainerReader(stream, true))
					{
						var description = DynamicViewTypeDescription.GetOrCreateTypeDescription((ColumnDescriptionCollection)reader.ColumnDescriptions);
						return DynamicViewTypeDescription.ConvertToEntity(reader, description);
					}
				}
			}
			else return null;
		}
		public virtual void OnInitialize(string listId, DynamicEntity param)
		{
		}
		public DynamicEntity EmptyEntity
		{
			get
			{
				// Built from InputDescriptions, so it follows the first loaded list; cached after
				// the first access.
				if (_emptyEntity == null)
					_emptyEntity = DynamicViewTypeDescription.GetOrCreateTypeDescription(InputDescriptions).CreateEntity();
				return _emptyEntity;
			}
		}
	}
}
