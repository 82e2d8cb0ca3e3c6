using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Controls;

using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Windows.Lookups
{
	/// <summary>
	/// Étend <see cref="Control"/> avec un mécanisme de plugins.
	/// </summary>
	public class ControlWithPlugins : Control
		, IControlWithPlugins
	{
		private List<IQueryPlugin> _plugins;

		#region IControlWithPlugins Members

		IEnumerable<IQueryPlugin> IControlWithPlugins.Plugins
		{
			get { return Plugins; }
		}

		/// <summary>
		/// Obtient la liste des plugins attachés.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
		public List<IQueryPlugin> Plugins
		{
			// Created on first access, so callers never see null, even before any plugin is
			// attached.
			get { return _plugins ?? (_plugins = new List<IQueryPlugin>()); }
		}

		/// <summary>
		/// Attache des plugins au contrôle.
		/// </summary>
		/// <param name="plugins">Une collection de <see cref="IQueryPlugin"/> à attacher.</param>
		public void AttachPlugins(IEnumerable<IQueryPlugin> plugins)
		{
			if (plugins == null) return;

			foreach (IQueryPlugin plugin in plugins)
			{
				AttachPlugin(plugin);
			}
		}

		/// <summary>
		/// Attache un plugin au contrôle.
		/// </summary>
		/// <param name="plugin">Le plugin à attacher.</param>
		public virtual void AttachPlugin(IQueryPlugin plugin)
		{
			// This never adds to Plugins itself; the plugin is expected to call back through
			// RegisterPlugin, and the Contains check stops a second attach.
			if (plugin == null || Plugins.Contains(plugin)) return;

			plugin.AttachControl(this);
		}

		/// <summary>
		/// Détache tous les plugins.
		/// </summary>
		public virtual void DetachAllPlugins()
		{
			// Works on a copy because each detach can call UnregisterPlugin, which removes from
			// Plugins while it is being enumerated.
			foreach (IQueryPlugin plugin in Plugins.ToArray())
			{
				DetachPlugin(plugin);
			}
		}

		/// <summary>
		/// Détache des plugins.
		/// </summary>
		/// <param name="plugins">Une collection de <see cref="IQueryPlugin"/> à détacher.</param>
		public void DetachPlugins(IEnumerable<IQueryPlugin> plugins)
		{
			if (plugins == null) return;

			foreach (IQueryPlugin plugin in plugins)
			{
				DetachPlugin(plugin);
			}
		}

		/// <summary>
		/// Détache un plugin.
		/// </summary>
		/// <param name="plugin">Le plugin à détacher.</param>
		public virtual void DetachPlugin(IQueryPlugin plugin)
		{
			// Plugins not in the list are ignored, so detaching twice or detaching a stranger does
			// nothing.
			if (plugin == null || !Plugins.Contains(plugin)) return;

			plugin.DetachControl(this);
		}

		void IControlWithPlugins.RegisterPlugin(IQueryPlugin plugin)
		{
			// No duplicate or null check here; AttachPlugin's guard is what keeps entries unique.
			Plugins.Add(plugin);
		}

		void IControlWithPlugins.UnregisterPlugin(IQueryPlugin plugin)
		{
			Plugins.Remove(plugin);
		}
		#endregion
	}
}
