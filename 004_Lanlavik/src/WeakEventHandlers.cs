namespace Lanlavik
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Gère un pool de WeakReferenceHandler
	/// Ce pool permet de gérer les désinscriptions suite à des fuites mémoire
	/// </summary>
	public class WeakEventHandlers
	{
		/// <summary>
		/// liste des eventHandlers
		/// </summary>
		private List<WeakReference> _handlers;

		/// <summary>
		/// Obtient ou définit des handlers
		/// </summary>
		public event EventHandler Handlers
		{
			add
			{
				AddWeakReferenceHandler(value);
			}

			remove
			{
				RemoveWeakReferenceHandler(value);
			}
		}

		/// <summary>
		/// Ajoute un WeakReference
		/// </summary>
		/// <param name="handler">eventHandler</param>
		internal void AddWeakReferenceHandler(EventHandler handler)
		{
			if (_handlers == null)
			{
				_handlers = new List<WeakReference>();
			}

			// Only a weak reference is kept, so a delegate with no other strong reference can be
			// collected and is then dropped without ever being called.
			WeakReference wr = new WeakReference(handler);
			_handlers.Add(wr);
		}

		/// <summary>
		/// supprime un WeakReference
		/// </summary>
		/// <param name="handler">le handler à supprimer</param>
		internal void RemoveWeakReferenceHandler(EventHandler handler)
		{
			if (_handlers != null)
			{
				// Walking backwards keeps RemoveAt from shifting entries not yet visited.
				// Collected entries are purged in the same pass.
				for (int i = _handlers.Count - 1; i >= 0; i--)
				{
					EventHandler ev = _handlers[i].Target as EventHandler;

					// Delegate equality compares target and method, so every equal entry is
					// removed, duplicates included.
					if ((ev == null) || (ev == handler))
					{
						_handlers.RemoveAt(i);
					}
				}
			}
		}

		/// <summary>
		/// Appelle les handlers
		/// toutes les valeurs sont à null
		/// </summary>
		public void Invoke()
		{
			Invoke(null, EventArgs.Empty);
		}

		/// <summary>
		/// Appelle les handlers
		/// </summary>
		/// <param name="sender">l'objet appelant</param>
		/// <param name="args">les arguments associés</param>
		public void Invoke(object sender, EventArgs args)
		{
			if (_handlers != null)
			{
				// on invoque tous les handlers vivants, les autres sont supprimés au passage
				EventHandler[] alive = GetAliveHandlers();

				// After the purge, handlers run in the order they were added.
				for (int index = alive.Length - 1; index >= 0; index--)
				{
					EventHandler ev = alive[index];
					ev(sender, args);
				}
			}
		}

		/// <summary>
		/// Récupère les handlers encore valide
		/// les handlers à null sont supprimés de la pile
		/// </summary>
		/// <returns>les handlers vivants</returns>
		private EventHandler[] GetAliveHandlers()
		{
			EventHandler[] handlers = new EventHandler[_handlers.Count];

			int length = 0;

			// The array is filled from the end of the list, so it holds live handlers in reverse
			// order.
			for (int i = _handlers.Count - 1; i >= 0; i--)
			{
				EventHandler ev = _handlers[i].Target as EventHandler;

				// on supprime le handler de la liste
				if (ev == null)
				{
					_handlers.RemoveAt(i);
				}
				else
				{
					// cas d'un nouveau handler valide
					handlers[length] = ev;
					length++;
				}
			}

			// Slots past length stay null; with two live handlers out of five, three nulls are
			// filtered out here.
			return handlers.Where(item => item != null).ToArray();
		}

		/// <summary>
		/// Permet de nettoyer la liste d'handlers
		/// </summary>
		public void Clean()
		{
			if (_handlers != null)
			{
				GetAliveHandlers();
			}
		}
	}
}
