/*
 * Manages users and domains over two data-access classes, PODomainDirectoryDal and
 * POUserDirectoryDal. Each public operation starts a new BusinessResult and runs local checks
 * (login length, password length, domain name). It then checks existence through the data layer
 * and calls the writing method only while the result is still a success. Errors from each
 * data-layer result are merged into that same BusinessResult. Lookups return null on error
 * (GetDomains returns an empty list instead), so callers must inspect br rather than only the
 * return value. Authentication resolves the domain by id or by name, loads the user by login and
 * compares the password through PasswordHelper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Authentication;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Common.UserDirectories
{
    public class POUserDirectory : UserDirectoryBase
    {
        /// <summary>
        /// Returns true; the lookups here are scoped by a domain id, which authentication may leave
        /// null.
        /// </summary>
        public override Boolean AreDomainsSupported
        { get { return true; } }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "On crée une nouvelle instance de br")]
        public override User AuthenticateUser(AuthenticationInfo authenticationUserInfo, out BusinessResult br)
        {
            if (authenticationUserInfo == null) throw new ArgumentNullException("authenticationUserInfo");
            br = new BusinessResult();
            // A null login stops at once with UserLogOnNotFound, before any database call; an
            // empty login is not caught here and goes on to LoadUser.
            if (authenticationUserInfo.UserLogin == null)
            {
                br.AddError(FrameworkBusinessErrorKinds.DomainRef.UserLogOnNotFound, null);
                return null;
            }

            // Created up front so the final check and return can read brt even when LoadUser is
            // skipped because an earlier step failed.
            BusinessResult<User> brt = new BusinessResult<User>();

            Nullable<Int32> domainId = authenticationUserInfo.DomainId;
            String userLoginName = authenticationUserInfo.UserLogin;

            // -1 counts as "no domain id", the same as null, so the domain name is used instead;
            // for example DomainId -1 with a DomainName looks the domain up by name.
            if (domainId == -1) domainId = null;
            if (domainId != null)
            {
                BusinessResult<Boolean> brc = PODomainDirectoryDal.ExistDomainId(domainId.Value);
                br.Merge(brc);
                // DomainIdNotFound is added only when the existence query itself succeeded; a
                // failed query already carries its own error in br.
                if (domainId != null && !brc.Value && br.IsSuccess) br.AddError(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, null);
            }

            // Recherche du domaine s'il n'a pas été fourni
            if (br.IsSuccess && domainId == null)
            {
                // When neither a usable id nor a domain name is given, domainId stays null and
                // LoadUser is called with a null domain.
                String domainName = authenticationUserInfo.DomainName;
                if (!String.IsNullOrEmpty(domainName))
                {
                    BusinessResult<DomainDescription> brd = PODomainDirectoryDal.LoadDomain(domainName);
                    br.Merge(brd);
                    // brd.Value is read only after success, because a failed LoadDomain gives no
                    // usable description.
                    if (br.IsSuccess) domainId = brd.Value.Id;
                }
            }

            // Recherche de l'utilisateur
            if (br.IsSuccess)
            {
                brt = POUserDirectoryDal.LoadUser(userLoginName, domainId);
                br.Merge(brt);
            }

            // Authentification
            if (br.IsSuccess && brt.Value != null && !Lanlavik.Security.PasswordHelper.CheckPassword(authenticationUserInfo.UserPass, brt.Value.Password))
            {
                // WrongPassword is added only when a user was loaded; if LoadUser succeeds with a
                // null Value, no error is added and null is returned with a successful br.
                br.AddError(FrameworkBusinessErrorKinds.DomainRef.WrongPassword, null);
            }

            // Any error, including a wrong password, clears the user, so a caller never receives a
            // loaded user after a failed authentication.
            if (!br.IsSuccess) brt.Value = null;
            return brt.Value;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "3", Justification = "On crée une nouvelle instance de br")]
        public override void ChangePassword(Guid userId, String oldPassword, String newPassword, out BusinessResult br)
        {
            #region Vérification préalable
            br = new BusinessResult();
            // The new password is validated first (at least 8 characters), so an invalid one never
            // reaches the database.
            CheckPassword(newPassword, br);
            #endregion

            if (br.IsSuccess)
            {
                // GetUser assigns a new br; nothing is lost because this branch runs only while
                // the previous result was a success.
                User user = GetUser(userId, out br);
                // The old password must match the stored value before the change is written.
                if (br.IsSuccess && !Lanlavik.Security.PasswordHelper.CheckPassword(oldPassword, user.Password)) br.AddError(FrameworkBusinessErrorKinds.DomainRef.WrongOldPassword, null);

                if (br.IsSuccess)
                {
                    br.Merge(POUserDirectoryDal.ChangePassword(userId, newPassword));
                }
            }
        }

        public override void CreateDomain(DomainDescription domainInfo, out BusinessResult br)
        {
            if (domainInfo == null) throw new ArgumentNullException("domainInfo");
            br = new BusinessResult();
            // Only an empty name is rejected here; no duplicate check is made before AddDomain.
            CheckDomainName(domainInfo.Name, br);
            if (br.IsSuccess) br.Merge(PODomainDirectoryDal.AddDomain(domainInfo));
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "On crée une nouvelle instance de br")]
        public override Guid CreateUser(User userInfo, out BusinessResult br)
        {
            #region Vérification préalable
            if (userInfo == null) throw new ArgumentNullException("userInfo");

            br = new BusinessResult();
            CheckLogin(userInfo.Login, br);

            if (br.IsSuccess)
            {
                BusinessResult<Boolean> domainIdExist = new BusinessResult<Boolean>();
                if (userInfo.Domain != null)
                {
                    domainIdExist = PODomainDirectoryDal.ExistDomainId(userInfo.Domain.Id);
                    br.Merge(domainIdExist);
                }
                // A user needs an existing domain unless IsRoot is set: IsRoot false with no
                // Domain gives DomainIdNotFound, IsRoot true with no Domain is accepted. If the
                // existence query itself failed, br already holds that error and none is added.
                if ((userInfo.Domain == null && !userInfo.IsRoot) || (userInfo.Domain != null && !domainIdExist.Value && br.IsSuccess)) br.AddError(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, null);

                // An id is generated only when the caller left it empty, so a caller-supplied id
                // is kept and can be read back from userInfo.
                if (userInfo.Id.IsNullOrEmpty()) userInfo.Id = Guid.NewGuid();
            }
            #endregion

            if (br.IsSuccess)
            {
                br.Merge(POUserDirectoryDal.AddUser(userInfo));
            }
            // Guid.Empty is the failure value; a caller must check br to tell it apart from a real
            // id.
            if (br.IsSuccess) return userInfo.Id;
            return Guid.Empty;
        }

        private static void CheckLogin(String login, BusinessResult br)
        {
            // A login must have 1 to 20 characters; a 21-character login is rejected, and
            // whitespace or any other characters are accepted.
            Int32 maxLogin = 20;
            if (String.IsNullOrEmpty(login) || (login.Length > maxLogin)) br.AddError(FrameworkBusinessErrorKinds.DomainRef.InvalidLogOn, null);
        }

        private static void CheckPassword(String password, BusinessResult br)
        {
            // Only the length is checked: "abcdefgh" passes, a 7-character password fails, and
            // there is no upper limit or character rule.
            Int32 minLengthPassword = 8;
            if (String.IsNullOrEmpty(password) // Null, empty
                || password.Length < minLengthPassword
                )
                br.AddError(FrameworkBusinessErrorKinds.DomainRef.InvalidPassword, null);
        }

        private static void CheckDomainName(String name, BusinessResult br)
        {
            // Only null or empty is rejected; a name made only of spaces passes.
            if (String.IsNullOrEmpty(name)) br.AddError(FrameworkBusinessErrorKinds.DomainRef.InvalidDomainName, null);
        }

        public override void CreateUserDirectoryAdmin(User userDirectoryAdmin, out BusinessResult br)
        {
            br = new BusinessResult();
            // CreateUser assigns br itself and its returned id is dropped, but
            // userDirectoryAdmin.Id is set if it was empty.
            CreateUser(userDirectoryAdmin, out br);
        }

        /// <summary>
        /// GetDomain assigns br, so it must run before any error is added; a null domain is
        /// reported as DomainIdNotFound.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "On crée une nouvelle instance de br")]
        public override void DeleteDomain(Int32 domainId, out BusinessResult br)
        {
            // Recherche si le domaine existe
            if (GetDomain(domainId, out br) == null) br.AddError(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, null);
            br.Merge(PODomainDirectoryDal.DeleteDomain(domainId));
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "On crée une nouvelle instance de br")]
        public override void DeleteUser(Guid userId, out BusinessResult br)
        {
            #region Vérification préalable
            br = new BusinessResult();
            // Existence is checked first so that an unknown id is reported as UserIdNotFound
            // before any delete call.
            BusinessResult<Boolean> userExist = POUserDirectoryDal.ExistUserId(userId);
            br.Merge(userExist);
            if (br.IsSuccess && !userExist.Value) br.AddError(FrameworkBusinessErrorKinds.DomainRef.UserIdNotFound, null);
            #endregion

            if (br.IsSuccess)
            {
                br.Merge(POUserDirectoryDal.DeleteUser(userId));
            }
        }

        public override DomainDescription GetDomain(Int32 domainId, out BusinessResult br)
        {
            br = new BusinessResult();
            BusinessResult<DomainDescription> brd = PODomainDirectoryDal.LoadDomain(domainId);
            br.Merge(brd);
            // On error the description is replaced by null so callers get no partial object.
            if (!br.IsSuccess) brd.Value = null;
            return brd.Value;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "On crée une nouvelle instance de br")]
        public override IEnumerable<DomainDescription> GetDomains(out BusinessResult br)
        {
            br = new BusinessResult();
            BusinessResult<List<DomainDescription>> brt = PODomainDirectoryDal.LoadDomains();
            br.Merge(brt);
            // An empty table counts as an error: zero domains returns an empty list together with
            // DomainsNotFound. On any error an empty list, not null, is returned.
            if (br.IsSuccess && brt.Value.Count == 0) br.AddError(FrameworkBusinessErrorKinds.DomainRef.DomainsNotFound, null);
            if (!br.IsSuccess) brt.Value = new List<DomainDescription>();
            return brt.Value;
        }

        public override User GetUser(Guid userId, out BusinessResult br)
        {
            br = new BusinessResult();
            BusinessResult<User> brt = POUserDirectoryDal.LoadUser(userId);
            br.Merge(brt);
            if (!br.IsSuccess) brt.Value = null;
            return brt.Value;
        }

        public override User GetUser(Int32 domainId, String userLogin, out BusinessResult br)
        {
            br = new BusinessResult();
            // Same login-within-domain lookup as authentication, but the domain id here is a
            // required integer rather than a nullable one.
            BusinessResult<User> brt = POUserDirectoryDal.LoadUser(userLogin, domainId);
            br.Merge(brt);
            if (!br.IsSuccess) brt.Value = null;
            return brt.Value;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "On crée une nouvelle instance de br")]
        public override IEnumerable<User> GetUsers(Int32 domainId, User filterUserInfo, out BusinessResult br)
        {
            br = new BusinessResult();
            BusinessResult<Boolean> domainIdExist = PODomainDirectoryDal.ExistDomainId(domainId);
            br.Merge(domainIdExist);
            if (br.IsSuccess && !domainIdExist.Value) br.AddError(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, null);

            BusinessResult<List<User>> brt = POUserDirectoryDal.LoadUsers(domainId);
            br.Merge(brt);
            // Each non-empty filter field must occur inside the user's field, with the two
            // conditions combined; for example a LastName filter "dup" keeps "Dupont". Other
            // filter fields are ignored.
            if (br.IsSuccess && filterUserInfo != null)
                brt.Value = brt.Value.Where(user =>
                (String.IsNullOrEmpty(filterUserInfo.LastName) || Contains(user.LastName, filterUserInfo.LastName))
                && (String.IsNullOrEmpty(filterUserInfo.Login) || Contains(user.Login, filterUserInfo.Login))
                ).ToList();
            // Unlike GetDomains, an error here returns null rather than an empty list.
            if (!br.IsSuccess) brt.Value = null;
            return brt.Value;
        }

        private static Boolean Contains(String source, String search)
        {
            // Both empty counts as a match and only one empty as no match; since the filter calls
            // this only with a non-empty search, a user whose field is empty is always filtered
            // out.
            if (String.IsNullOrEmpty(source) && String.IsNullOrEmpty(search)) return true;
            if (String.IsNullOrEmpty(source) || String.IsNullOrEmpty(search)) return false;
            // IgnoreNonSpace drops diacritics and IgnoreCase drops case, so "e" finds "É"; the
            // current culture is used, so results follow the thread's culture.
            return CultureInfo.CurrentCulture.CompareInfo.IndexOf(source, search, CompareOptions.IgnoreNonSpace | CompareOptions.IgnoreCase) != -1;
        }

        public override IEnumerable<User> GetUsers(Int32 domainId, out BusinessResult br)
        {
            // A null filter returns every user of the domain.
            return GetUsers(domainId, null, out br);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "On crée une nouvelle instance de br")]
        public override Boolean HasDomainUniqueUser(Int32 domainId, out User uniqueUser, out BusinessResult br)
        {
            br = new BusinessResult();
            uniqueUser = null;
            BusinessResult<Boolean> domainIdExist = PODomainDirectoryDal.ExistDomainId(domainId);
            br.Merge(domainIdExist);
            if (br.IsSuccess && !domainIdExist.Value) br.AddError(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, null);

            // A null id from GetUniqueUserId leaves uniqueUser null, so the method answers false
            // without loading anyone.
            BusinessResult<Guid?> brt = POUserDirectoryDal.GetUniqueUserId(domainId);
            br.Merge(brt);
            if (br.IsSuccess)
            {
                if (brt.Value != null)
                {
                    if (brt.Value != null)
                    {
                        // GetUser assigns a new br, which is safe to replace here because this
                        // branch runs only after success.
                        uniqueUser = GetUser(brt.Value.Value, out br);
                    }
                }
            }
            if (!br.IsSuccess) uniqueUser = null;
            // True only when a user was loaded and every step succeeded.
            return uniqueUser != null;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "On crée une nouvelle instance de br")]
        public override void ResetPassword(Guid userId, String newPassword, out BusinessResult br)
        {
            #region Vérification préalable
            br = new BusinessResult();
            CheckPassword(newPassword, br);
            #endregion

            if (br.IsSuccess)
            {
                // Unlike ChangePassword, no old password is checked; the user only has to exist.
                var user = GetUser(userId, out br);
                if (br.IsSuccess)
                {
                    // The id of the loaded user is used, so a failed lookup never reaches the
                    // write.
                    br.Merge(POUserDirectoryDal.ChangePassword(user.Id, newPassword));
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "3", Justification = "On crée une nouvelle instance de br")]
        public override void ResetPassword(Int32 domainId, String userLogin, String newPassword, out BusinessResult br)
        {
            #region Vérification préalable
            br = new BusinessResult();
            CheckPassword(newPassword, br);
            #endregion

            if (br.IsSuccess)
            {
                // The user is resolved by domain and login; a failed lookup leaves br in error and
                // skips the write.
                var user = GetUser(domainId, userLogin, out br);
                if (br.IsSuccess)
                {
                    br.Merge(POUserDirectoryDal.ChangePassword(user.Id, newPassword));
                }
            }
        }

        public override void UpdateDomain(DomainDescription domainInfo, out BusinessResult br)
        {
            if (domainInfo == null) throw new ArgumentNullException("domainInfo");
            br = new BusinessResult();
            // Same name rule as CreateDomain before the update is written.
            CheckDomainName(domainInfo.Name, br);
            if (br.IsSuccess) br.Merge(PODomainDirectoryDal.UpdateDomain(domainInfo));
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "On crée une nouvelle instance de br")]
        public override void UpdateUser(User userInfo, out BusinessResult br)
        {
            if (userInfo == null) throw new ArgumentNullException("userInfo");

            br = new BusinessResult();
            CheckLogin(userInfo.Login, br);
            // Unlike CreateUser, a null Domain is accepted whatever IsRoot is, and no id is
            // generated.
            if (br.IsSuccess && userInfo.Domain != null)
            {
                BusinessResult<Boolean> domainIdExist = PODomainDirectoryDal.ExistDomainId(userInfo.Domain.Id);
                br.Merge(domainIdExist);
                if (br.IsSuccess && !domainIdExist.Value) br.AddError(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, null);
            }
            if (br.IsSuccess)
            {
                br.Merge(POUserDirectoryDal.UpdateUser(userInfo));
            }
        }

        public override BusinessResult<IEnumerable<User>> GetAllUsers()
        {
            // The data-layer result is returned as is, covering all domains, with no error
            // reshaping.
            return POUserDirectoryDal.LoadUsers();
        }

        public override bool IsApplicationAdmin(Guid userId)
        {
            // The domain comes from ServiceContext.Current rather than a parameter, so a current
            // service context must exist; only the Value of the result is read.
            return POUserDirectoryDal.IsApplicationAdmin(ServiceContext.Current.DomainId, userId).Value;
        }
    }
}
