using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Preferences;

namespace Lanlavik.Porc.Core.Common
{
	[DataContract]
	public class UserPreferenceFarmGroup
	{
		#region Onglet 'Divers'
		/// <summary>
		/// Lancement automatique des écrans en PO6 (Ex : Ecran 'Accueil de l'élevage' si animaux)
		/// </summary>
		[DataMember]
		[Preference(Preference.FormAutomaticLaunch)]
		public int FormAutomaticLaunchValue { get; set; }

		/// <summary>
		/// Typed view over the stored int; only FormAutomaticLaunchValue is serialized, so the enum
		/// value lives in that integer.
		/// </summary>
		public FormAutomaticLaunch FormAutomaticLaunch
		{
			set
			{
				FormAutomaticLaunchValue = value.GetNumericValue();
			}
			get
			{
				return EnumHelper.GetValueOfEnum<FormAutomaticLaunch>(FormAutomaticLaunchValue);
			}
		}
		#endregion Onglet 'Divers'

	}
}
