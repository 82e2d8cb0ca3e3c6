using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Input.Primitives;
using Microsoft.Windows.Controls.Ribbon;

namespace Lanlavik.Windows.Input
{
	/// <summary>Converter pour les RibbonTab.</summary>
	public class IsTabSelectedConverter : IValueConverter
	{
		#region Methods
		/// <summary>Methode pour convertir une valeur bool</summary>
		/// <param name="value"> valeur de retour </param>
		/// <param name="targetType"> type cible </param>
		/// <param name="parameter"> parametre transmis </param>
		/// <param name="culture"> culture sélectionné </param>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// The value must be a bool, or this throws. For a contextual tab the result is forced
			// to false when no ancestor is the named command host or a DialogHost.
			bool returnValue = (bool)value;
			// The parent is matched by type name, not by type.
			if (parameter is RibbonTab && ((RibbonTab)parameter).Parent != null && ((RibbonTab)parameter).Parent.GetType().Name.Equals("RibbonContextualTabGroup"))
			{
				FrameworkElement fe = ((RibbonTab)parameter);
				while (fe != null && !string.Equals(fe.Name, "xMainHosterForCommands", System.StringComparison.Ordinal) && !(fe is Lanlavik.Windows.Host.DialogHost))
				{
					// The visual tree is followed where it exists, and the logical parent where
					// the visual parent is missing, for example before the tab is rendered.
					if (VisualTreeHelper.GetParent(fe) != null)
						fe = VisualTreeHelper.GetParent(fe) as FrameworkElement;
					else
						fe = fe.Parent as FrameworkElement;
				}

				if (fe == null)
					returnValue = false;
			}
			return returnValue;
		}

		/// <summary> Methode pour convertir un valeur retournée par le composant cible</summary>
		/// <param name="value"> valeur de retour </param>
		/// <param name="targetType"> type cible </param>
		/// <param name="parameter"> parametre transmis </param>
		/// <param name="culture"> culture sélectionné </param>
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// The value is returned unchanged, so going back never undoes the forced false.
			return value;
		}
		#endregion
	}

	/// <summary>Classe décrivant le groupe de la RibbonToolBar.</summary>
	public class ExtendedRibbonGroup : RibbonGroup, ICommandSource, IExtendedRibbonCommandSource
	{
		static ExtendedRibbonGroup()
		{
			// This overrides the default alignment of RibbonGroupPanel for the whole application,
			// not just for this class. It runs once, the first time ExtendedRibbonGroup is used.
			HorizontalAlignmentProperty.OverrideMetadata(typeof(RibbonGroupPanel), new FrameworkPropertyMetadata(HorizontalAlignment.Center));
		}

		#region ICommandSource Membres
		/// <summary>
		/// When used as an ICommandSource, the group exposes what CommandSourceHelper returns for
		/// the ribbon command.
		/// </summary>
		ICommand ICommandSource.Command => CommandSourceHelper.GetCommand(base.Command);
		#endregion
	}

	/// <summary>Classe décrivant le bouton de la RibbonToolBar.</summary>
	public class ExtendedRibbonButton : RibbonButton, ICommandSource, IExtendedRibbonCommandSource
	{
		#region ICommandSource Membres
		/// <summary>
		/// The button resolves its command the same way as ExtendedRibbonGroup.
		/// </summary>
		ICommand ICommandSource.Command => CommandSourceHelper.GetCommand(base.Command);
		#endregion
	}
}
