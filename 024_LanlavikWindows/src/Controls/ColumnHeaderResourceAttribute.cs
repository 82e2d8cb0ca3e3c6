using System;
using Lanlavik.Resources;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// Describes the resource name to use in order to find the column's header of an Lanlavik.Controls.DataGrid.
	/// <para>Attribute is intended to be applied to property only</para>
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	[Serializable]
	public sealed class ColumnHeaderResourceAttribute : Attribute
	{
		/// <summary>
		/// Used when the single-argument constructor is called.
		/// </summary>
		private ResourcesSource _headerResourceSource = ResourcesSource.ApplicationResources;

		/// <summary>
		/// Constructor using a resource name to find the column header of an Lanlavik.Controls.DataGrid.
		/// </summary>
		/// <param name="headerResource">A value describing the resource to use to find a column's header.</param>
		public ColumnHeaderResourceAttribute(string headerResource)
		{
			// Stored as given, with no check for null or empty.
			HeaderResource = headerResource;
		}

		/// <summary>
		/// Constructor using a resource name and an HeaderResourceSource to find the column header of an Lanlavik.Controls.DataGrid.
		/// </summary>
		/// <param name="headerResource">A value describing the resource to use to find the column's header.</param>
		/// <param name="headerResourcesSource">A value describing the resource dictionary in which to find the column header resources.</param>
		public ColumnHeaderResourceAttribute(string headerResource, ResourcesSource headerResourcesSource)
			: this(headerResource)
		{
			// Overrides the AskedAssembly default.
			HeaderResourceSource = headerResourcesSource;
		}

		/// <summary>
		/// Resource key
		/// </summary>
		public string HeaderResource
		{
			get;
			set;
		}
		/// <summary>
		/// Resources source
		/// </summary>
		public ResourcesSource HeaderResourceSource
		{
			get
			{
				return _headerResourceSource;
			}
			set
			{
				_headerResourceSource = value;
			}
		}
	}
}
