/*
 * One selectable entry in a list filter. It pairs the raw data value with its display text and a
 * selection flag, and raises change notification when any of these changes. Two entries count as
 * equal when their text forms match, which is how duplicates are removed when lists are built.
 */
using System;
using System.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Windows.Controls
{
	public class FilterParamElement : INotifyPropertyChanged
	{
		private object _originalValue;
		private string _visualValue = "";
		private bool _isSelected = true;
		private Guid _id = Guid.Empty;

		public FilterParamElement()
		{
			// Every new entry gets a fresh Id, so two equal entries still have different Ids;
			// selection snapshots are keyed by this Id.
			Id = Guid.NewGuid();
		}

		public object OriginalValue
		{
			get { return _originalValue; }
			set
			{
				if (_originalValue != value)
				{
					_originalValue = value;
					RaisePropertyChanged("OriginalValue");
				}
			}
		}

		public string VisualValue
		{
			get { return _visualValue; }
			set
			{
				if (_visualValue != value)
				{
					_visualValue = value;
					RaisePropertyChanged("VisualValue");
				}
			}
		}

		public bool IsSelected
		{
			get { return _isSelected; }
			set
			{
				if (_isSelected != value)
				{
					_isSelected = value;
					RaisePropertyChanged("IsSelected");
				}
			}
		}

		[Key]
		public Guid Id
		{
			get { return _id; }
			set
			{
				if (!GuidHelper.IsEqual(_id, value))
				{
					_id = value;
					RaisePropertyChanged("Id");
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Compares OriginalValue by its ToString text and ignores Id. For example, int 5 and
		/// string "5" with the same VisualValue are equal, and a null OriginalValue matches one
		/// whose text is empty.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as FilterParamElement;
			if (other == null)
			{
				return false;
			}

			string otherOriginal = other.OriginalValue != null ? other.OriginalValue.ToString() : string.Empty;
			string thisOriginal = OriginalValue != null ? OriginalValue.ToString() : string.Empty;
			return thisOriginal == otherOriginal && VisualValue == other.VisualValue;
		}

		/// <summary>
		/// Uses the same text forms as Equals, so entries that are equal hash alike; the result is
		/// the sum of the two string hashes.
		/// </summary>
		public override int GetHashCode()
		{
			int originalHash = 0;
			string originalText = OriginalValue != null ? OriginalValue.ToString() : string.Empty;
			if (originalText != null)
			{
				originalHash = originalText.GetHashCode();
			}

			int visualHash = 0;
			if (VisualValue != null)
			{
				visualHash = VisualValue.GetHashCode();
			}

			return originalHash + visualHash;
		}
	}
}
