namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit
{
	using Lanlavik.Porc.Core.Breeding.Preferences;
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Contient les valeurs par défaut de la page LoadingAnimalCareerInitPage
	/// </summary>
	[DataContract]
	public class DefaultValueAnimalCareerInit
	{
		#region properties

		/// <summary>Getter/Setter de BreedId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? BreedId { get; set; }

		/// <summary>Getter/Setter de BirthDate<para>Propriété publique persistante de type <see cref="DateTime?"/></para></summary>
		[DataMember]
		public DateTime? BirthDate { get; set; }

		/// <summary>Getter/Setter de EntryDate<para>Propriété publique persistante de type <see cref="DateTime?"/></para></summary>
		[DataMember]
		public DateTime? EntryDate { get; set; }

		/// <summary>Getter/Setter de BirthThirdId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? BirthThirdId { get; set; }

		/// <summary>Getter/Setter de CoveringTypeId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? CoveringTypeId { get; set; }

		/// <summary>Getter/Setter de LivebornNumber<para>Propriété publique persistante de type <see cref="Int32?"/></para></summary>
		[DataMember]
		public int? LivebornNumber { get; set; }

		/// <summary>Getter/Setter de AdditionalNoCountryCode<para>Propriété publique persistante de type <see cref="String"/></para></summary>
		[DataMember]
		public string AdditionalNoCountryCode { get; set; }

		/// <summary>Getter/Setter de AdditionalNoFirstField<para>Propriété publique persistante de type <see cref="String"/></para></summary>
		[DataMember]
		public string AdditionalNoFirstField { get; set; }

		/// <summary>Getter/Setter de AdditionalNoSecondField<para>Propriété publique persistante de type <see cref="String"/></para></summary>
		[DataMember]
		public string AdditionalNoSecondField { get; set; }

		/// <summary>Getter/Setter de IsRegisterNoInAdditionalNo<para>Propriété publique persistante de type <see cref="Boolean"/></para></summary>
		[DataMember]
		public bool IsRegisterNoInAdditionalNo { get; set; }

		/// <summary>Getter/Setter de IsInputFarrowingDate<para>Propriété publique persistante de type <see cref="Boolean"/></para></summary>
		[DataMember]
		public bool IsInputFarrowingDate { get; set; }

		/// <summary>Getter/Setter de IsInputStillbornNumber<para>Propriété publique persistante de type <see cref="Boolean"/></para></summary>
		[DataMember]
		public bool IsInputStillbornNumber { get; set; }

		/// <summary>Getter/Setter de IsInputWeaningDate<para>Propriété publique persistante de type <see cref="Boolean"/></para></summary>
		[DataMember]
		public bool IsInputWeaningDate { get; set; }

		/// <summary>Getter/Setter de AdoptedRemovedDeadInputMode<para>Propriété publique persistante de type <see cref="AdoptedRemovedDeadInputMode"/></para></summary>
		[DataMember]
		public AdoptedRemovedDeadInputMode AdoptedRemovedDeadInputMode { get; set; }

		#endregion

		#region constructors

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="DefaultValueAnimalCareerInit"/>
		/// </summary>
		public DefaultValueAnimalCareerInit()
		{
			// The page defaults to asking for farrowing and weaning dates, while the stillborn
			// number stays off because it keeps the bool default of false.
			this.IsInputFarrowingDate = true;
			// Setting these flags here only affects objects created with new. A deserialized
			// instance skips the constructor and takes the transmitted values. A false sent by the
			// other side therefore stays false.
			this.IsInputWeaningDate = true;
			// Without this line the mode would be the enum's zero value, which may not be
			// InputDead. It must be set explicitly because nothing else in this class chooses a
			// mode. Like the flags above, this default is not applied to instances rebuilt by the
			// WCF serializer.
			this.AdoptedRemovedDeadInputMode = Preferences.AdoptedRemovedDeadInputMode.InputDead;
		}

		#endregion
	}
}
