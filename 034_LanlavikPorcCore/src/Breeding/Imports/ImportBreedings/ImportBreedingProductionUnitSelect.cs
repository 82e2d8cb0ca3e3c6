namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
	using Lanlavik.Porc.Core.Company;
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Élement du fichier source permettant de sélectionner les exploitations non définies en paramètres
	/// </summary>
	[DataContract]
	public class ImportBreedingProductionUnitSelect
	{
		#region properties

		/// <summary>
		/// Getter/Setter de SourceCountry<para>Propriété publique de type <see cref="String"/></para>
		/// </summary>
		public string SourceCountry { get; set; }

		/// <summary>
		/// Getter/Setter de SourceSiteCode<para>Propriété publique persistante de type <see cref="string"/></para>
		/// </summary>
		[DataMember]
		public string SourceSiteCode { get; set; }

		/// <summary>
		/// Getter/Setter de SourceSiteName<para>Propriété publique persistante de type <see cref="string"/></para>
		/// </summary>
		[DataMember]
		public string SourceSiteName { get; set; }

		/// <summary>
		/// Getter/Setter de IsGenetic<para>Propriété publique persistante de type <see cref="bool"/></para>
		/// </summary>
		[DataMember]
		public bool IsGenetic { get; set; }

		#region Selection option

		/// <summary>Getter/Setter de FarmId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? FarmId { get; set; }

		/// <summary>Getter/Setter de IdentificationKind<para>Propriété publique persistante de type <see cref="IdentificationKind"/></para></summary>
		[DataMember]
		public IdentificationKind IdentificationKind { get; set; }

		/// <summary>Getter/Setter de ProductionUnitId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? ProductionUnitId { get; set; }

		/// <summary>Getter/Setter de FileName<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string FileName { get; set; }

		/// <summary>Getter/Setter de IsValid<para>Propriété publique persistante de type <see cref="Boolean"/></para></summary>
		[DataMember]
		public bool IsValid { get; set; }

		#endregion

		#region ProductionUnit options

		/// <summary>Getter/Setter de IsMain<para>Propriété publique persistante de type <see cref="Boolean"/></para></summary>
		[DataMember]
		public bool IsMain { get; set; }

		/// <summary>Getter/Setter de Number<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string Number { get; set; }

		/// <summary>Getter/Setter de Name<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string Name { get; set; }

		/// <summary>Getter/Setter de FarmActivity<para>Propriété publique persistante de type <see cref="FarmActivity"/></para></summary>
		[DataMember]
		public FarmActivity FarmActivity { get; set; }

		/// <summary>Getter/Setter de ProductionUnitActivity<para>Propriété publique persistante de type <see cref="ProductionUnitActivity"/></para></summary>
		[DataMember]
		public ProductionUnitActivity ProductionUnitActivity { get; set; }

		/// <summary>Getter/Setter de Specialization<para>Propriété publique persistante de type <see cref="ProductionUnitSpecialization"/></para></summary>
		[DataMember]
		public ProductionUnitSpecialization Specialization { get; set; }

		/// <summary>Getter/Setter de Tel<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string Tel { get; set; }

		/// <summary>Getter/Setter de Fax<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string Fax { get; set; }

		/// <summary>Getter/Setter de EMail<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string EMail { get; set; }

		/// <summary>Getter/Setter de CountryId<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string CountryId { get; set; }

		/// <summary>Getter/Setter de CityName<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string CityName { get; set; }

		/// <summary>Getter/Setter de Address<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string Address { get; set; }

		/// <summary>Getter/Setter de AddressComplement<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string AddressComplement { get; set; }

		/// <summary>Getter/Setter de PostalCode<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string PostalCode { get; set; }

		/// <summary>Getter/Setter de PersonInCharge<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string PersonInCharge { get; set; }

		/// <summary>Getter/Setter de Comment<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string Comment { get; set; }

		#endregion

		/// <summary>
		/// Getter/Setter de Processed<para>Propriété publique persistante de type <see cref="bool"/></para>
		/// </summary>
		[DataMember]
		public bool Processed { get; set; }
		#endregion
	}
}
