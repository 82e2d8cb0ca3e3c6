using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.Domain
{
	[DataContract]
	public enum DomainUsersState
	{
		/// <summary>
		/// EnumMember makes each value part of the data contract, so renaming a member breaks
		/// serialized data.
		/// </summary>
		[EnumMember]
		MultiUser = 0,
		[EnumMember]
		SingleUserWithPass = 1,
		[EnumMember]
		SingleUserWithoutPass = 2,
		[EnumMember]
		FirstSynchro = 3,
		/// <summary>Plus d'un utilisateur (nom des appelants de MultiUser).</summary>
		IsNormal = MultiUser,
		/// <summary>Un seul utilisateur, avec mot de passe (nom des appelants de SingleUserWithPass).</summary>
		IsExCommonBase = SingleUserWithPass,
		/// <summary>Un seul utilisateur, avec mot de passe : il le saisit.</summary>
		SingleUserIn = SingleUserWithPass,
		/// <summary>Aucun utilisateur avec mot de passe : connexion automatique, mot de passe vide.</summary>
		SingleUserOut = SingleUserWithoutPass,
		/// <summary>Etat de départ du décompte : aucun utilisateur avec mot de passe trouvé.</summary>
		UnInitialized = SingleUserWithoutPass,
		ContainsUniqueUser = SingleUserWithPass,
	}
}
