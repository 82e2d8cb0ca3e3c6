using System;
using System.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Input
{
	/// <summary>
	/// Command bound to UI gestures whose constructors always pass CanExecuteTrigger.Automatic to
	/// the base; a caller wanting another trigger mode must change it after construction. An empty
	/// command name and null owner type are passed when none is given.
	/// </summary>
	public class UIDelegateCommand<T> : DelegateCommand<T>
	{
		/// <remarks>
		/// Le mode par défaut est Automatic. Il est conseillé de le changer si l'on souhaite un fonctionnement différent. Par exemple pour les commandes qui généreront des programmes p4devcs
		/// </remarks>
		public UIDelegateCommand(Action<T> executeMethod, params IExtendedInputGesture[] inputGestures)
			: this(string.Empty, null, executeMethod, null, inputGestures)
		{
		}
		/// <remarks>
		/// Le mode par défaut est Automatic. Il est conseillé de le changer si l'on souhaite un fonctionnement différent. Par exemple pour les commandes qui généreront des programmes p4devcs
		/// </remarks>
		public UIDelegateCommand(string commandName, Type commandOwnerType, Action<T> executeMethod, params IExtendedInputGesture[] inputGestures)
			: this(commandName, commandOwnerType, executeMethod, null, inputGestures)
		{
		}
		/// <remarks>
		/// Le mode par défaut est Automatic. Il est conseillé de le changer si l'on souhaite un fonctionnement différent. Par exemple pour les commandes qui généreront des programmes p4devcs
		/// </remarks>
		public UIDelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod, params IExtendedInputGesture[] inputGestures)
			: this(string.Empty, null, executeMethod, canExecuteMethod, inputGestures)
		{
		}
		/// <remarks>
		/// Le mode par défaut est Automatic. Il est conseillé de le changer si l'on souhaite un fonctionnement différent. Par exemple pour les commandes qui généreront des programmes p4devcs
		/// </remarks>
		public UIDelegateCommand(string commandName, Type commandOwnerType, Action<T> executeMethod, Func<T, bool> canExecuteMethod, params IExtendedInputGesture[] inputGestures)
			: base(commandName, commandOwnerType, executeMethod, canExecuteMethod, CanExecuteTrigger.Automatic, inputGestures)
		{
		}
	}

	/// <summary>
	/// Non-generic form taking an object parameter. Every overload forwards to the generic
	/// five-argument constructor, so the Automatic trigger applies here too.
	/// </summary>
	public class UIDelegateCommand : UIDelegateCommand<object>
	{
		/// <remarks>
		/// Le mode par défaut est Automatic. Il est conseillé de le changer si l'on souhaite un fonctionnement différent. Par exemple pour les commandes qui généreront des programmes p4devcs
		/// </remarks>
		public UIDelegateCommand(Action<object> executeMethod, params IExtendedInputGesture[] inputGestures)
			: base(string.Empty, null, executeMethod, null, inputGestures)
		{
		}
		/// <remarks>
		/// Le mode par défaut est Automatic. Il est conseillé de le changer si l'on souhaite un fonctionnement différent. Par exemple pour les commandes qui généreront des programmes p4devcs
		/// </remarks>
		public UIDelegateCommand(string commandName, Type commandOwnerType, Action<object> executeMethod, params IExtendedInputGesture[] inputGestures)
			: base(commandName, commandOwnerType, executeMethod, null, inputGestures)
		{
		}
		/// <remarks>
		/// Le mode par défaut est Automatic. Il est conseillé de le changer si l'on souhaite un fonctionnement différent. Par exemple pour les commandes qui généreront des programmes p4devcs
		/// </remarks>
		public UIDelegateCommand(Action<object> executeMethod, Func<object, bool> canExecuteMethod, params IExtendedInputGesture[] inputGestures)
			: base(string.Empty, null, executeMethod, canExecuteMethod, inputGestures)
		{
		}
		/// <remarks>
		/// Le mode par défaut est Automatic. Il est conseillé de le changer si l'on souhaite un fonctionnement différent. Par exemple pour les commandes qui généreront des programmes p4devcs
		/// </remarks>
		public UIDelegateCommand(string commandName, Type commandOwnerType, Action<object> executeMethod, Func<object, bool> canExecuteMethod, params IExtendedInputGesture[] inputGestures)
			: base(commandName, commandOwnerType, executeMethod, canExecuteMethod, inputGestures)
		{
		}
	}
}
