/*
 * Seeds an in-memory user directory with fixed test data as soon as it is constructed. Five
 * domains are registered first, then eight users. Each user except the first takes its Domain from
 * GetDomain with one of the ids registered above, so the domain registrations must stay ahead of
 * the user registrations. The first user, tools_admin, has no domain, and its password is produced
 * by PasswordHelper.CryptPassword from UserDirectoryManager.ToolRootPassword. The other users
 * carry literal passwords, and the last one carries a null password.
 */
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Security;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Data.Authentication
{
	/// <summary>
	/// Represents UserDirectory simulation
	/// </summary>
	public class MockUserDirectory : MemoryUserDirectory
	{
		#region Constructor
		/// <summary>
		/// Create a new instance of MockUserDirectory
		/// </summary>
		[SuppressMessage( "Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors" )]
		public MockUserDirectory()
		{
			// Domains registering
			RegisterDomain( new DomainDescription { Id = 1, Name = "UnDomaine" } );
			// The object initializers list Name before Id here, but initializer order does not
			// change the result, so this entry is built the same way as the one above it.
			RegisterDomain( new DomainDescription { Name = "PremierDomaine", Id = 2 } );
			RegisterDomain( new DomainDescription { Name = "SecondDomaine", Id = 3 } );
			RegisterDomain( new DomainDescription { Name = "TroisiemeDomaine", Id = 4 } );
			// Ids do not need to be contiguous. User12345 below looks up this domain by the id
			// 12345.
			RegisterDomain( new DomainDescription { Name = "Domaine12345", Id = 12345 } );

			// Users registering
			RegisterUser( new User( new Guid( "{E7B9CF0B-EFD6-471f-85DA-6DC472153BAE}" ), "tools_admin" )
			{
				IsRoot = true,
				FirstName = "Outils",
				LastName = "Outils",
				Email = "",
				Domain = null,
				Password = PasswordHelper.CryptPassword( UserDirectoryManager.ToolRootPassword )
			} );

			// From here on, passwords are assigned exactly as written, with no CryptPassword call.
			// This user and User2 are marked IsRoot while belonging to a domain.
			RegisterUser( new User( new Guid( "{E7B9CF0B-EFD6-471f-85DA-6DC472153BAC}" ), "User1" )
			{
				IsRoot = true,
				FirstName = "Bon",
				LastName = "Scott",
				Email = "user1@mail.example",
				Domain = GetDomain( 2, out _ ),
				Password = "password1"
			} );
			// Email is not set, so it keeps whatever default the User type gives it. This differs
			// from User1 and tools_admin, which set it explicitly.
			RegisterUser( new User( new Guid( "{C76C7AF9-6CED-4eb9-A3DB-D0D9BED155D9}" ), "User2" )
			{
				IsRoot = true,
				FirstName = "Jimmy",
				LastName = "Page",
				Domain = GetDomain( 1, out _ ),
				Password = "password2"
			} );
			RegisterUser( new User( new Guid( "{A3493B14-5CB0-42cb-9670-61CDDA46FB4C}" ), "User3" )
			{
				IsRoot = false,
				FirstName = "Robert",
				LastName = "Plant",
				Domain = GetDomain( 3, out _ ),
				Password = "password3"
			} );
			RegisterUser( new User( new Guid( "{B4A2E460-C3E2-409f-956E-505C8BB85A49}" ), "User4" )
			{
				IsRoot = false,
				FirstName = "John",
				LastName = "Lennon",
				Domain = GetDomain( 4, out _ ),
				Password = "password4"
			} );
			RegisterUser( new User( new Guid( "{1E502867-C64F-401e-AED8-1A6CDBDF5F84}" ), "User5" )
			{
				IsRoot = false,
				FirstName = "Ozzy",
				LastName = "Osbourne",
				Domain = GetDomain( 4, out _ ),
				Password = "password5"
			} );
			RegisterUser( new User( new Guid( "{E30520B3-6721-46c9-99C0-8820B0AA0905}" ), "User6" )
			{
				IsRoot = false,
				FirstName = "Mick",
				LastName = "Jagger",
				Domain = GetDomain( 4, out _ ),
				Password = "password6"
			} );
			RegisterUser( new User( new Guid( "{BA0C9AAF-1327-3F06-B49C-349B4BE8F740}" ), "User12345" )
			{
				IsRoot = false,
				FirstName = "Louis",
				LastName = "Bertignac",
				Domain = GetDomain( 12345, out _ ),
				Password = "password12345"
			} );
			// This user is registered with a null Password. Domain 3 is shared with User3.
			RegisterUser( new User( new Guid( "{229e6e70-35a6-4805-9821-2857373227c3}" ), "User7" )
			{
				IsRoot = false,
				FirstName = "Jimi",
				LastName = "Hendrix",
				Domain = GetDomain( 3, out _ ),
				Password = null
			} );
		}
		#endregion
	}
}
