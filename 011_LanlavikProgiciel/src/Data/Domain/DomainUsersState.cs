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
		SingleUserWithoutPass = 2
	}
}
