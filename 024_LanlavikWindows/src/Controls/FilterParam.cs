using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Data.Expressions;
using Expression = Lanlavik.Data.Expressions.Expression;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// Class defining a advanced filter parameter.
	/// </summary>
	public class ParamBase:DependencyObject
	{
		public ParamBase()
		{
			
		}
		
		/// <summary>
		/// Gets or sets the path of the property on which the filter will apply.
		/// </summary>
		public string Path { get; set; }
	}

	/// <summary>
	/// Base for filter parameters. Virtual members here accept everything or do nothing until a
	/// subclass overrides them.
	/// </summary>
	public class FilterParamBase : ParamBase, INotifyPropertyChanged
	{
		/// <summary>
		/// FilterElement is a dependency property, so its changes are not raised through
		/// PropertyChanged.
		/// </summary>
		public static readonly DependencyProperty FilterElementProperty = DependencyProperty.Register("FilterElement", typeof(FilterElement), typeof(FilterParamBase), new PropertyMetadata(null));

		/// <summary>
		/// List of potential values used for filtering.
		/// </summary>
		public ObservableCollection<FilterParamElement> DataList
		{
			get
			{
				// Created lazily on first access and never replaced, so the default view in
				// DataListCollectionView stays tied to this instance.
				if (_dataList == null)
				{
					_dataList = new ObservableCollection<FilterParamElement>();
				}
				return _dataList;
			}
		}

		/// <summary>
		/// Define if the filter param element has violations
		/// </summary>
		private  bool _hasViolation;

		/// <summary>
		/// Property controling if filter param has violations
		/// </summary>
		public bool HasViolation
		{
			get
			{
				return _hasViolation;
			}
			set
			{
				// PropertyChanged is raised on every set, even when the value is unchanged.
				_hasViolation = value;
				RaisePropertyChanged("HasViolation");
			}
		}

		/// <summary>
		/// Gets or sets the parent of this instance.
		/// </summary>
		protected internal ExtendedDataGridColumnParam Parent { get; set; }
		internal IConvertedValueColumn ConvertedValueColumn { get; set; }
		
		#region Methods
		
		internal FieldType FieldType { get; set; }
		/// <summary>
		/// GetDefaultView returns one shared view per collection, so sorting or filtering it
		/// affects every binding to DataList.
		/// </summary>
		protected System.ComponentModel.ICollectionView DataListCollectionView { get { return CollectionViewSource.GetDefaultView(DataList); } }

		public virtual void SetDataList(IList<FilterParamElement> dataList)
		{

		}

		/// <summary>
		/// Performs own validation
		/// </summary>
		protected internal virtual bool Validate()
		{
			return true;
		}

		/// <summary>
		/// Clears all violations caused by errors of own validation
		/// </summary>
		protected internal virtual void ClearViolations()
		{
			HasViolation = false;
		}

		/// <summary>
		/// Sets the path of the property on which the filter will apply.
		/// </summary>
		/// <param name="path"></param>
		public void SetPath(string path)
		{
			// FilterFields are only built here, so assigning Path directly leaves them null.
			// FieldType is read now, so set it before calling this.
			Path = path;
			_filterFields = new List<FilterField>();
			_filterFields.Add (new FilterField() { Id = path, Path = path, FieldType = this.FieldType });
		}

		/// <summary>
		/// Can be overriden to create specific filter element for a param.
		/// </summary>
		public virtual void CreateFilterElement()
		{
			FilterElement = new FilterElement();

			FilterElement.Filter = new Filter();
			FilterElement.Filter.Criterion = Criterion.EqualTo;
			// Matches the FilterField id created by SetPath, so call SetPath first.
			FilterElement.Filter.FilterFieldId = Path;
			FilterElement.Filter.Value = "a";
		}

		/// <summary>
		/// Returns null when no FilterElement is set.
		/// </summary>
		internal virtual Predicate<object> GetFilterPredicate()
		{
			Predicate<object> result = null;

			if (FilterElement != null)
			{
				Expression expression = ExpressionHelper.BuildExpression(this.FilterElement, _filterFields);

				// For converted-value columns, property values are read through
				// FunctionForConvertedValueColumn instead of the raw property.
				if (this.ConvertedValueColumn != null)
				{
					SearchPropertyExpressionFunctionParameters spInf = new SearchPropertyExpressionFunctionParameters();
					spInf.ConvertedValueColumn = this.ConvertedValueColumn;

					result = ExpressionManager.GetPredicate<object>(expression, FunctionForConvertedValueColumn, spInf);
				}
				else
				{
					result = ExpressionManager.GetPredicate<object>(expression);
				}
			}

			return result;
		}

		private object FunctionForConvertedValueColumn(ExpressionFunctionParametersBase args)
		{
			object result = null;

			SearchPropertyExpressionFunctionParameters searchPropInf = args as SearchPropertyExpressionFunctionParameters;
			if (searchPropInf != null)
			{
				// Filtering compares against the converted value without formatting. Other
				// parameter types yield null.
				result = searchPropInf.ConvertedValueColumn.GetConvertedValueWithoutFormat(searchPropInf.Property);
			}

			return result;
		}

		internal virtual void OnShow()
		{ }

		internal virtual void OnClose(DialogResult dialogResult)
		{ }

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the filter element corresponding to this instance.
		/// </summary>
		public FilterElement FilterElement
		{
			get
			{
				return (FilterElement)GetValue(FilterElementProperty);
			}
			set
			{
				SetValue(FilterElementProperty, value);
			}
		}
		ObservableCollection<FilterParamElement> _dataList;
		IList<FilterField> _filterFields;
		#endregion
		#region Events

		public event PropertyChangedEventHandler PropertyChanged;
		protected void RaisePropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
	}
}
