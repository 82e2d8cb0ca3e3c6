using System;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing
{
	/// <summary>
	/// Représente la vue de <see cref="SowToFarrow"/> sur sevrages.
	/// </summary>
	public class SowToFarrowView : EntityViewBase<SowToFarrow>
	{
		#region Membres statiques

		/// <summary>
		/// Référence à une contexte contenant un élément de type <see cref="SowToFarrow"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<SowToFarrow, SowToFarrowView> SowToFarrowViewInstance = new EntityInstanceProperty<SowToFarrow, SowToFarrowView>();

		/// <summary>
		/// Description de la propriété <see cref="Id" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowToFarrow, SowToFarrowView, System.Guid> IdProperty =
			new EntityValueProperty<SowToFarrow, SowToFarrowView, System.Guid>("Id");

		/// <summary>
		/// Description de la propriété <see cref="RegisterNo" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowToFarrow, SowToFarrowView, string> RegisterNoProperty =
			new EntityValueProperty<SowToFarrow, SowToFarrowView, string>("RegisterNo");

		/// <summary>
		/// Description de la propriété <see cref="AdditionalNo" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowToFarrow, SowToFarrowView, string> AdditionalNoProperty =
			new EntityValueProperty<SowToFarrow, SowToFarrowView, string>("AdditionalNo");

		/// <summary>
		/// Description de la propriété <see cref="EarTagNo" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowToFarrow, SowToFarrowView, string> EarTagNoProperty =
			new EntityValueProperty<SowToFarrow, SowToFarrowView, string>("EarTagNo");

		/// <summary>
		/// Description de la propriété <see cref="EntryDate" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowToFarrow, SowToFarrowView, System.Nullable<System.DateTime>> EntryDateProperty =
			new EntityValueProperty<SowToFarrow, SowToFarrowView, System.Nullable<System.DateTime>>("EntryDate");

		/// <summary>
		/// Description de la propriété <see cref="EntryParity" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowToFarrow, SowToFarrowView, System.Nullable<int>> EntryParityProperty =
			new EntityValueProperty<SowToFarrow, SowToFarrowView, System.Nullable<int>>("EntryParity");

		/// <summary>
		/// Description de la propriété <see cref="OutputDate" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowToFarrow, SowToFarrowView, System.Nullable<System.DateTime>> OutputDateProperty =
			new EntityValueProperty<SowToFarrow, SowToFarrowView, System.Nullable<System.DateTime>>("OutputDate");

		/// <summary>
		/// Description de la propriété <see cref="LastEventLastParityDate" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowToFarrow, SowToFarrowView, System.Nullable<System.DateTime>> LastEventLastParityDateProperty =
			new EntityValueProperty<SowToFarrow, SowToFarrowView, System.Nullable<System.DateTime>>("LastEventLastParityDate");

		/// <summary>
		/// Description de la propriété <see cref="LastEventLastParityKind" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowToFarrow, SowToFarrowView, Lanlavik.Porc.Core.Breeding.BreedingEventKind> LastEventLastParityKindProperty =
			new EntityValueProperty<SowToFarrow, SowToFarrowView, Lanlavik.Porc.Core.Breeding.BreedingEventKind>("LastEventLastParityKind");

		/// <summary>
		/// Description de la propriété <see cref="LastEventLastParityNature" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowToFarrow, SowToFarrowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> LastEventLastParityNatureProperty =
			new EntityValueProperty<SowToFarrow, SowToFarrowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("LastEventLastParityNature");

		/// <summary>
		/// Description de la propriété <see cref="LastEventLastParityParity" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowToFarrow, SowToFarrowView, System.Nullable<int>> LastEventLastParityParityProperty =
			new EntityValueProperty<SowToFarrow, SowToFarrowView, System.Nullable<int>>("LastEventLastParityParity");

		/// <summary>
		/// Description de la propriété <see cref="LastEventLastParityBatchId" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowToFarrow, SowToFarrowView, System.Nullable<System.Guid>> LastEventLastParityBatchIdProperty =
			new EntityValueProperty<SowToFarrow, SowToFarrowView, System.Nullable<System.Guid>>("LastEventLastParityBatchId");

		/// <summary>
		/// Description de la propriété <see cref="LocalizationId" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowToFarrow, SowToFarrowView, System.Nullable<System.Guid>> LocalizationIdProperty =
			new EntityValueProperty<SowToFarrow, SowToFarrowView, System.Nullable<System.Guid>>("LocalizationId");

		#endregion

		#region Membres d'instance
		#region Propriétés
		/// <summary>
		/// Obtient le dernier événement de mise bas sur sevrages.
		/// </summary>
		public string LastEventKindDisplay
		{
			get
			{
				if (!this.EntryDate.HasValue)
				{
					return null;
				}

				return BreederRule.GetLastEventKindLabel(
					this.EntryDate.Value,
					this.LastEventLastParityDate,
					this.LastEventLastParityKind,
					this.LastEventLastParityNature,
					this.OutputDate,
					null);
			}
		}

		/// <summary>
		/// Obtient la parité du dernier événement de mise bas sur sevrages.
		/// </summary>
		public string LastEventParityDisplay
		{
			get
			{
				return SowRule.GetParityLabel(this.EntryParity.GetValueOrDefault(0), this.LastEventLastParityParity, true);
			}
		}

		/// <summary>
		/// Obtient la date du dernier événement de mise bas sur sevrages.
		/// </summary>
		public DateTime? LastEventDateDisplay
		{
			get
			{
				if (!this.EntryDate.HasValue)
				{
					return null;
				}

				return BreederRule.GetLastEventDate(this.EntryDate.Value, this.LastEventLastParityDate, this.OutputDate);
			}
		}

		/// <summary>
		/// Obtient une chaîne utilisable pour le tri qui corresponds au n° de bague.
		/// </summary>
		/// <value>
		/// Un objet <see cref="System.String"/> représentant la chaine, ou <see langword="null"/>.
		/// </value>
		public string RegisterNoForSort
		{
			get
			{
				return BreederRule.RegisterNoForSort(this.RegisterNo);
			}
		}

		/// <summary>
		/// Obtient la parité qui doit servir au tri.
		/// </summary>
		/// <value>
		/// Un objet <see cref="Nullable"/> de type <see cref="int"/> représentant la parité si la truie est revenue en maternité, ou <see langword="null"/>.
		/// </value>
		public int? ParityForSort
		{
			get
			{
				return GuidHelper.IsNullOrEmpty(this.Id) ? null : SowRule.GetParityForSort(this.EntryParity, this.LastEventLastParityParity, true);
			}
		}

		/// <summary>
		/// Obtient ou définit la référence du métier sur la truie.
		/// </summary>
		/// <value>
		/// Un objet <see cref="System.Guid"/> représentant la référence de la truie.
		/// </value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id
		{
			get
			{
				return GetValue(IdProperty);
			}
			set
			{
				SetValue(IdProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit le numéro de bague.
		/// </summary>
		/// <value>
		/// Un objet <see cref="System.String"/> représentant la bague de la truie.
		/// </value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string RegisterNo
		{
			get
			{
				return GetValue(RegisterNoProperty);
			}
			set
			{
				SetValue(RegisterNoProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit le numéro additionnel.
		/// </summary>
		/// <value>
		/// Un objet <see cref="System.String"/> représentant le numéro additionnel de la truie.
		/// </value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNo
		{
			get
			{
				return GetValue(AdditionalNoProperty);
			}
			set
			{
				SetValue(AdditionalNoProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit le numéro de boucle.
		/// </summary>
		/// <value>
		/// Un objet <see cref="System.String"/> représentant le numéro de boucle de la truie.
		/// </value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string EarTagNo
		{
			get
			{
				return GetValue(EarTagNoProperty);
			}
			set
			{
				SetValue(EarTagNoProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la date d'entrée de la truie en maternité.
		/// </summary>
		/// <value>
		/// Un objet <see cref="System.Nullable&lt;System.DateTime&gt;"/> représentant la date d'entrée de la truie.
		/// </value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> EntryDate
		{
			get
			{
				return GetValue(EntryDateProperty);
			}
			set
			{
				SetValue(EntryDateProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la parité à l'entrée de la truie en maternité.
		/// </summary>
		/// <value>
		/// Un objet <see cref="System.Nullable&lt;System.Int32&gt;"/> représentant la parité à l'entrée de la truie.
		/// </value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> EntryParity
		{
			get
			{
				return GetValue(EntryParityProperty);
			}
			set
			{
				SetValue(EntryParityProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la date de sortie de la truie en maternité.
		/// </summary>
		/// <value>
		/// Un objet <see cref="System.Nullable&lt;System.DateTime&gt;"/> représentant la date de sortie de la truie.
		/// </value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> OutputDate
		{
			get
			{
				return GetValue(OutputDateProperty);
			}
			set
			{
				SetValue(OutputDateProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la date du dernier état.
		/// </summary>
		/// <remarks>
		/// La parité doit être exprimée en fonction de la parité d'entrée de la truie.
		/// </remarks>
		/// <value>
		/// Un objet <see cref="DateTime"/>, ou
		/// <see langword="null"/> si la truie n'a pas de dernier état dans le cycle de mise bas.
		/// </value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> LastEventLastParityDate
		{
			get
			{
				return GetValue(LastEventLastParityDateProperty);
			}
			set
			{
				SetValue(LastEventLastParityDateProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit le dernier état.
		/// </summary>
		/// <remarks>
		/// La parité doit être exprimée en fonction de la parité d'entrée de la truie.
		/// </remarks>
		/// <value>
		/// Un type <see cref="BreedingEventKind"/> représentant le dernier état.
		/// </value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.BreedingEventKind LastEventLastParityKind
		{
			get
			{
				return GetValue(LastEventLastParityKindProperty);
			}
			set
			{
				SetValue(LastEventLastParityKindProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la nature du dernier état.
		/// </summary>
		/// <value>
		/// Un type <see cref="BreedingEventNature"/> ou <see langword="null"/>.
		/// </value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> LastEventLastParityNature
		{
			get
			{
				return GetValue(LastEventLastParityNatureProperty);
			}
			set
			{
				SetValue(LastEventLastParityNatureProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la parité du dernier état.
		/// </summary>
		/// <remarks>
		/// La parité doit être exprimée en fonction de la parité d'entrée de la truie.
		/// </remarks>
		/// <value>
		/// Un objet <see cref="System.Int32"/>, ou
		/// <see langword="null"/> si la truie n'a pas de dernier état dans le cycle de mise bas.
		/// </value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> LastEventLastParityParity
		{
			get
			{
				return GetValue(LastEventLastParityParityProperty);
			}
			set
			{
				SetValue(LastEventLastParityParityProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la référence de la bande de la truie pour le dernier état.
		/// </summary>
		/// <remarks>
		/// La parité doit être exprimée en fonction de la parité d'entrée de la truie.
		/// </remarks>
		/// <value>
		/// Un objet <see cref="System.Nullable&lt;System.Guid&gt;"/> représentant la référence, ou
		/// <see langword="null"/> si la truie n'a pas de dernier état dans le cycle de mise bas.
		/// </value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> LastEventLastParityBatchId
		{
			get
			{
				return GetValue(LastEventLastParityBatchIdProperty);
			}
			set
			{
				SetValue(LastEventLastParityBatchIdProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la référence de la localisation de la truie.
		/// </summary>
		/// <value>
		/// Un objet <see cref="System.Nullable&lt;System.Guid&gt;"/> représentant la référence.
		/// </value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> LocalizationId
		{
			get
			{
				return GetValue(LocalizationIdProperty);
			}
			set
			{
				SetValue(LocalizationIdProperty, value);
			}
		}
		#endregion
		#endregion
	}
}
