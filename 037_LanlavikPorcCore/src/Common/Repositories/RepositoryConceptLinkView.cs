/*
 * Exposes a repository concept link (its key, repository id and lock flag) as a bindable view.
 * Each value goes through a static EntityValueProperty descriptor built once in the static
 * constructor and read or written with the GetValue and SetValue of EntityViewBase.
 * RaisePropertyChangedIsLocked lets a caller notify bindings about IsLocked when its value changed
 * without going through the setter.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Common.Repositories
{
	/// <summary>
	/// <para>Vue de l'entité <see cref="RepositoryConceptLink"/> : le lien d'un élément vers un référentiel.</para>
	/// </summary>
	public class RepositoryConceptLinkView : EntityViewBase<RepositoryConceptLink>
	{
		public static readonly EntityValueProperty<RepositoryConceptLink, RepositoryConceptLinkView, Nullable<RepositoryConceptEntityKey>> KeyProperty;
		public static readonly EntityValueProperty<RepositoryConceptLink, RepositoryConceptLinkView, Guid> RepositoryIdProperty;
		public static readonly EntityValueProperty<RepositoryConceptLink, RepositoryConceptLinkView, Nullable<bool>> IsLockedProperty;
		public static readonly EntityInstanceProperty<RepositoryConceptLink, RepositoryConceptLinkView> RepositoryConceptLinkViewInstance;

		static RepositoryConceptLinkView()
		{
			RepositoryConceptLinkViewInstance = new EntityInstanceProperty<RepositoryConceptLink, RepositoryConceptLinkView>();
			// Each name given here is the same as the view property it backs below; keep them
			// equal when renaming.
			KeyProperty = new EntityValueProperty<RepositoryConceptLink, RepositoryConceptLinkView, Nullable<RepositoryConceptEntityKey>>("Key");
			RepositoryIdProperty = new EntityValueProperty<RepositoryConceptLink, RepositoryConceptLinkView, Guid>("RepositoryId");
			IsLockedProperty = new EntityValueProperty<RepositoryConceptLink, RepositoryConceptLinkView, Nullable<bool>>("IsLocked");
		}

		public Nullable<RepositoryConceptEntityKey> Key
		{
			get { return GetValue<Nullable<RepositoryConceptEntityKey>>(KeyProperty); }
			set { SetValue<Nullable<RepositoryConceptEntityKey>>(KeyProperty, value); }
		}

		public Guid RepositoryId
		{
			get { return GetValue<Guid>(RepositoryIdProperty); }
			set { SetValue<Guid>(RepositoryIdProperty, value); }
		}

		public Nullable<bool> IsLocked
		{
			get { return GetValue<Nullable<bool>>(IsLockedProperty); }
			set { SetValue<Nullable<bool>>(IsLockedProperty, value); }
		}

		/// <summary>
		/// Tells the bindings that <see cref="IsLocked"/> may have changed (after the entity's values were copied in).
		/// </summary>
		public void RaisePropertyChangedIsLocked()
		{
			// The text must equal the property name exactly, or bindings to IsLocked are not
			// refreshed.
			RaisePropertyChanged("IsLocked");
		}
	}
}
