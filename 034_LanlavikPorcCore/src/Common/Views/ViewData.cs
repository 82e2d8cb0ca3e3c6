using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data.FormatState;

namespace Lanlavik.Porc.Core.Common.Views
{
	/// <summary>
	/// Données de la vue, permettant de garantir qu'elle soit toujours présente à la même page, avec les mêmes contraintes de filtres, de tri...
	/// </summary>
	[DataContract]
	[KnownType(typeof (Porc.Common.FormatStates.FilterLogCommandFormatState) )]
    // ReSharper disable once InconsistentNaming
	public class ViewData
	{
		/// <summary>
		/// Only runs for objects built in code; DataContract deserialization skips constructors, so
		/// Values can be null when the message omits it.
		/// </summary>
		public ViewData()
		{
			Values = new Dictionary<string, string>();
		}

		/// <summary>
		/// Formats de libellés à appliquer quand on envoie la vue à la tablette (P.E.: GridWithFilter, GridDetails...)
		/// </summary>
		[DataMember]
		public MainFormatState FormatState { get; set; }

		/// <summary>
		/// Free-form key/value state of the view; keys are compared with the dictionary's default
		/// ordinal comparer.
		/// </summary>
		[DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public Dictionary<string, string> Values { get; set; }
	}
}
