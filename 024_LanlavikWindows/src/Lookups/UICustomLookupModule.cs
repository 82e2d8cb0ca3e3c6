namespace Lanlavik.Windows.Lookups
{
	using System.Collections;
	using System.Collections.Generic;
	using Lanlavik.Windows.Controls.Lookups.Internal;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Lookups.Internal;

	/// <summary>
	/// Classe de base d'un lookup.
	/// </summary>
	/// <typeparam name="TSelf">Type de la classe drive</typeparam>
	/// <typeparam name="TEntity">L'entit du lookup</typeparam>
	/// <typeparam name="TEntityView">la vue de l'entit</typeparam>
	/// <typeparam name="TParams">les paramtres</typeparam>
	/// <typeparam name="TParamsView">la vue des paramtres</typeparam>
	/// <typeparam name="TKey">la cl</typeparam>
	/// <remarks>
	///		Certains paramtres (anciennement dans UILookupParamsExtensions, que l'on trouve notamment dans BackOfficeModule\Common\Lookups\Params, ont t remplac par les proprits des paramtres :
	///			- TableName => TableName
	///			- FieldName => FieldName
	/// </remarks>
	public abstract class UICustomLookupModule<TSelf, TEntity, TEntityView, TKey, TParams, TParamsView> 
		: UILookupModuleBase<TSelf, TEntity, TEntityView, TKey, TParams, TParamsView> 
		where TSelf : UICustomLookupModule<TSelf, TEntity, TEntityView, TKey, TParams, TParamsView>, new() 
		where TEntity : class
		where TEntityView : EntityViewBase<TEntity> 
		where TParams : class, new() 
		where TParamsView : EntityViewBase<TParams>
	{
		/// <summary>
		/// Rcupre l'entit  partir de la cl.
		/// </summary>
		/// <param name="key">La cl de l'entit</param>
		protected abstract TEntity KeyToEntity(TKey key);

		/// <summary>
		/// charge les entits
		/// </summary>
		/// <returns>les entits</returns>
		protected abstract IEnumerable<TEntity> LoadEntities();

		/// <summary>
		/// charge les entits
		/// </summary>
		/// <returns>les entits</returns>
		protected sealed override IEnumerable<TEntity> LoadEntitiesInternal()
		{
			return LoadEntities();
		}

		/// <summary>
		/// Surcharge de <see cref="LookupModuleBaseInternal{TSelf,TEntity,TEntityView,TKey,TParams,TParamsView}.KeyToItem"/>.
		/// Rcupre la vue correspondant  cette cl partir du <see cref="Items"/> ou la construit directement si elle ne s'y trouve pas.
		/// </summary>
		/// <returns>La vue correspondant  la cl passe en paramtre</returns>
		/// <remarks>
		/// Cette mthode vrifie aussi si l'int spcifi n'est pas gal  <see cref="LookupModuleBase{TSelf,TEntity,TEntityView,TKey,TParams,TParamsView}.DefaultKey"/>.
		/// Si c'est le cas, on renvoie simplement une vue nulle sans regarder dans les items.
		/// </remarks>
		protected sealed override TEntityView KeyToItem(TKey key)
		{
			// on test si la key est nulle ou si elle est gal  default key. Par si c'est le cas, on ne recherche pas en base l'entit associe  la key.
			// De cette manire, on ne recherche jamais l'entit reprsentant la ligne vide (DefaultVisibility == Always) en base, et on peut traiter le cas d'une DefaultKey
			// qui ne serait pas un  0 
			if (null == key || true == key.Equals(DefaultKey))
			{
				return default(TEntityView);
			}

			TraceLookup.KeyToEntity(this, key);

			// Unlike the enum lookup, this never searches Items and always builds a fresh view
			// from KeyToEntity.
			TEntity entity = KeyToEntity(key);
			if (entity != null)
			{
				TEntityView view = CreateView(entity);
				return view;
			}
			return default(TEntityView);
		}

		/// <summary>
		/// sealed initalize selection
		/// </summary>
		/// <param name="values">les valeurs</param>
		/// <returns>La liste des valeurs initiales du lookup</returns>
		protected internal sealed override IList InitializeSelection(IEnumerable values)
		{
			return base.InitializeSelection(values);
		}
	}
}
