using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Input;

namespace Lanlavik.Data
{
	/// <summary>
	/// KeyGestureHelper used to solve Key gesture shortcuts issues with XtraGrid in WPF
	/// </summary>
	internal static class KeyGestureHelper
	{
		/// <summary>
		/// Stores the _input bindings
		/// </summary>
		private static HybridDictionary _inputBindings;

		/// <summary>
		/// Gets the input bindings
		/// </summary>
		/// <value>The input bindings</value>
		internal static HybridDictionary InputBindings
		{
			get
			{
				if (_inputBindings == null)
				{
					// This reads a private CommandManager field through reflection. It throws if
					// the field is missing in the running WPF version.
					_inputBindings = typeof(CommandManager).GetField("_classInputBindings", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null) as HybridDictionary;
				}

				return _inputBindings;
			}
		}

		/// <summary>
		/// Stores the _command bindings
		/// </summary>
		private static HybridDictionary _commandBindings;

		/// <summary>
		/// Gets the _command bindings
		/// </summary>
		/// <value>The _command bindings</value>
		internal static HybridDictionary CommandBindings
		{
			get
			{
				if (_commandBindings == null)
				{
					_commandBindings = typeof(CommandManager).GetField("_classCommandBindings", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null) as HybridDictionary;
				}

				return _commandBindings;
			}
		}

		/// <summary>
		/// Initializes the default key gesture.
		/// </summary>
		/// <param name="typeControl">The type control.</param>
		/// <param name="keyGestures">The key gestures.</param>
		internal static void InitializeDefaultKeyGesture(Type typeControl, params KeyGesture[] keyGestures)
		{
			// This throws if typeControl has no class input bindings, because InputBindings then
			// returns null.
			System.Collections.Generic.List<InputBinding> innerInputList = typeof(InputBindingCollection).GetField("_innerBindingList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(InputBindings[typeControl]) as System.Collections.Generic.List<InputBinding>;

			// Remove InputBindings.
			System.Collections.Generic.List<int> indexInputBindingToRemove = new System.Collections.Generic.List<int>();
			int nbKeyGesture = keyGestures.Count();
			// The scan stops as soon as one match per gesture has been found (y), so each gesture
			// removes at most one input binding.
			for (int i = 0, y = 0; i < innerInputList.Count && y < nbKeyGesture; i++)
			{
				// Input bindings without a KeyGesture (for example mouse gestures) are skipped.
				KeyGesture inputBinding = innerInputList[i].Gesture as KeyGesture;
				if (inputBinding == null) continue;
				foreach (var keyGesture in keyGestures)
				{
					if (inputBinding.Modifiers == keyGesture.Modifiers && inputBinding.Key == keyGesture.Key)
					{
						indexInputBindingToRemove.Add(i);
						y++;
						break;
					}
				}
			}
			// Indices are removed from highest to lowest, so the earlier indices stay valid. For
			// example, removing 2 and then 5 would shift index 5 to 4.
			indexInputBindingToRemove.Sort();
			indexInputBindingToRemove.Reverse();
			foreach (int index in indexInputBindingToRemove)
			{
				innerInputList.RemoveAt(index);
			}

			// Remove CommandBindings.
			DictionaryEntry[] commandBindings = new DictionaryEntry[CommandBindings.Count];
			_commandBindings.CopyTo(commandBindings, 0);
			foreach (DictionaryEntry entry in commandBindings)
			{
				if ((Type)entry.Key == typeControl)
				{
					IList innerCommandBindings = typeof(CommandBindingCollection).GetField("_innerCBList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(entry.Value) as IList;
					foreach (CommandBinding command in innerCommandBindings)
					{
						RoutedCommand uiCommand = command.Command as RoutedCommand;
						if (uiCommand == null) continue;
						// Removing a gesture from a RoutedCommand changes that command
						// everywhere it is used, not just for typeControl.
						InputGestureCollection inputGestures = uiCommand.InputGestures;
						// The loop runs backwards so that RemoveAt does not skip the element after
						// a removed one.
						for (int i = inputGestures.Count - 1; i >= 0; i--)
						{
							KeyGesture inputBinding = inputGestures[i] as KeyGesture;
							if (inputBinding == null) continue;
							foreach (var keyGesture in keyGestures)
							{
								if (inputBinding.Modifiers == keyGesture.Modifiers && inputBinding.Key == keyGesture.Key)
								{
									inputGestures.RemoveAt(i);
									break;
								}
							}
						}
					}
					// Only the first entry for typeControl is processed.
					break;
				}
			}
		}

		/// <summary>
		/// Defaults the key gesture.
		/// </summary>
		internal static void DefaultKeyGesture()
		{
			// This builds a tab-separated dump of every class key binding, with type, modifiers,
			// key, display text and command. The text is not used or returned.
			DictionaryEntry[] inputBindings = new DictionaryEntry[InputBindings.Count];
			InputBindings.CopyTo(inputBindings, 0);
			StringBuilder sb = new StringBuilder();

			foreach (DictionaryEntry entry in inputBindings)
			{
				IList innerInputList = typeof(InputBindingCollection).GetField("_innerBindingList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(entry.Value) as IList;

				foreach (InputBinding inputBinding in innerInputList)
				{
					KeyGesture keyGesture = inputBinding.Gesture as KeyGesture;
					if (keyGesture != null)
					{
						sb.AppendLine((entry.Key as Type).Name + "\t" + keyGesture.Modifiers + "\t" + keyGesture.Key + "\t" + keyGesture.DisplayString + "\t" + (inputBinding.Command as RoutedCommand).Name);
					}
				}
			}
		}
	}
}
