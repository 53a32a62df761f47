// Stand-in for the SQL membership provider: it works over the ASPNETDB tables aspnet_Users and
// aspnet_Membership with plain parameterized statements, where the SQL provider calls stored
// procedures that this database does not have. Passwords are kept hashed: PasswordSalt is Base64
// of 16 random bytes, Password is Base64(SHA256(salt bytes followed by the password in UTF-16)).
// Only what the pages and the login controls use is implemented; the rest throws
// NotSupportedException.

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration.Provider;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Security;

namespace StubProviders
{
    public class TableMembershipProvider : MembershipProvider
    {
        const string SelectUser =
            "SELECT u.[UserId], u.[UserName], m.[Email], m.[CreateDate], m.[Password], m.[PasswordSalt] " +
            "FROM [aspnet_Users] u INNER JOIN [aspnet_Membership] m ON m.[UserId] = u.[UserId] ";

        static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();

        string connectionString;
        string applicationName;
        int minRequiredPasswordLength;
        int minRequiredNonAlphanumericCharacters;
        string passwordStrengthRegularExpression;
        bool requiresQuestionAndAnswer;
        bool requiresUniqueEmail;
        bool enablePasswordReset;
        bool enablePasswordRetrieval;
        int maxInvalidPasswordAttempts;
        int passwordAttemptWindow;

        public override void Initialize(string name, NameValueCollection config)
        {
            if (config == null)
                throw new ArgumentNullException("config");
            base.Initialize(string.IsNullOrEmpty(name) ? "TableMembershipProvider" : name, config);

            connectionString = Sql.ConnectionString(config);
            applicationName = Sql.String(config, "applicationName", "/");
            minRequiredPasswordLength = Sql.Int(config, "minRequiredPasswordLength", 7);
            minRequiredNonAlphanumericCharacters = Sql.Int(config, "minRequiredNonalphanumericCharacters", 1);
            passwordStrengthRegularExpression = Sql.String(config, "passwordStrengthRegularExpression", "");
            // No question or answer is stored, so none is asked for unless the configuration says so.
            requiresQuestionAndAnswer = Sql.Bool(config, "requiresQuestionAndAnswer", false);
            requiresUniqueEmail = Sql.Bool(config, "requiresUniqueEmail", true);
            enablePasswordReset = Sql.Bool(config, "enablePasswordReset", true);
            enablePasswordRetrieval = Sql.Bool(config, "enablePasswordRetrieval", false);
            // Reported only: no failed attempt is counted and nobody is locked out.
            maxInvalidPasswordAttempts = Sql.Int(config, "maxInvalidPasswordAttempts", 5);
            passwordAttemptWindow = Sql.Int(config, "passwordAttemptWindow", 10);

            if (enablePasswordRetrieval)
                throw new ProviderException("Hashed passwords cannot be retrieved: set enablePasswordRetrieval to false.");
        }

        public override string ApplicationName
        {
            get { return applicationName; }
            set { applicationName = value; }
        }

        public override bool EnablePasswordReset { get { return enablePasswordReset; } }
        public override bool EnablePasswordRetrieval { get { return enablePasswordRetrieval; } }
        public override bool RequiresQuestionAndAnswer { get { return requiresQuestionAndAnswer; } }
        public override bool RequiresUniqueEmail { get { return requiresUniqueEmail; } }
        public override int MinRequiredPasswordLength { get { return minRequiredPasswordLength; } }
        public override int MinRequiredNonAlphanumericCharacters { get { return minRequiredNonAlphanumericCharacters; } }
        public override string PasswordStrengthRegularExpression { get { return passwordStrengthRegularExpression; } }
        public override MembershipPasswordFormat PasswordFormat { get { return MembershipPasswordFormat.Hashed; } }
        public override int MaxInvalidPasswordAttempts { get { return maxInvalidPasswordAttempts; } }
        public override int PasswordAttemptWindow { get { return passwordAttemptWindow; } }

        public override MembershipUser CreateUser(string username, string password, string email,
            string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey,
            out MembershipCreateStatus status)
        {
            status = MembershipCreateStatus.Success;
            if (string.IsNullOrEmpty(username) || username.Length > 256 || username.Contains(","))
                status = MembershipCreateStatus.InvalidUserName;
            else if (!IsValidPassword(username, password, true))
                status = MembershipCreateStatus.InvalidPassword;
            else if (requiresUniqueEmail && string.IsNullOrEmpty(email))
                status = MembershipCreateStatus.InvalidEmail;
            else if (requiresQuestionAndAnswer && string.IsNullOrEmpty(passwordQuestion))
                status = MembershipCreateStatus.InvalidQuestion;
            else if (requiresQuestionAndAnswer && string.IsNullOrEmpty(passwordAnswer))
                status = MembershipCreateStatus.InvalidAnswer;
            else if (providerUserKey != null && !(providerUserKey is Guid))
                status = MembershipCreateStatus.InvalidProviderUserKey;
            if (status != MembershipCreateStatus.Success)
                return null;

            Guid userId = providerUserKey == null ? Guid.NewGuid() : (Guid)providerUserKey;
            using (SqlConnection connection = Sql.Open(connectionString))
            {
                if (Sql.Count(connection, "SELECT COUNT(*) FROM [aspnet_Users] WHERE [UserName] = @UserName",
                              "@UserName", username) > 0)
                    status = MembershipCreateStatus.DuplicateUserName;
                else if (requiresUniqueEmail &&
                         Sql.Count(connection, "SELECT COUNT(*) FROM [aspnet_Membership] WHERE [Email] = @Email",
                                   "@Email", email) > 0)
                    status = MembershipCreateStatus.DuplicateEmail;
                else if (Sql.Count(connection, "SELECT COUNT(*) FROM [aspnet_Users] WHERE [UserId] = @UserId",
                                   "@UserId", userId) > 0)
                    status = MembershipCreateStatus.DuplicateProviderUserKey;
                if (status != MembershipCreateStatus.Success)
                    return null;

                string salt = NewSalt();
                // Whole seconds, so the value read back is the value written.
                DateTime now = DateTime.UtcNow;
                now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    Sql.Execute(connection, transaction,
                        "INSERT INTO [aspnet_Users] ([UserId], [UserName]) VALUES (@UserId, @UserName)",
                        "@UserId", userId, "@UserName", username);
                    Sql.Execute(connection, transaction,
                        "INSERT INTO [aspnet_Membership] ([UserId], [Email], [Password], [PasswordSalt], [CreateDate]) " +
                        "VALUES (@UserId, @Email, @Password, @PasswordSalt, @CreateDate)",
                        "@UserId", userId, "@Email", email, "@Password", Hash(password, salt),
                        "@PasswordSalt", salt, "@CreateDate", now);
                    transaction.Commit();
                }
                return NewUser(userId, username, email, now);
            }
        }

        public override bool ValidateUser(string username, string password)
        {
            if (string.IsNullOrEmpty(username) || password == null)
                return false;
            using (SqlConnection connection = Sql.Open(connectionString))
            {
                object[] row = FindUser(connection, username);
                return row != null && Hash(password, (string)row[5]) == (string)row[4];
            }
        }

        public override MembershipUser GetUser(string username, bool userIsOnline)
        {
            if (string.IsNullOrEmpty(username))
                return null;
            using (SqlConnection connection = Sql.Open(connectionString))
                return ToUser(FindUser(connection, username));
        }

        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords)
        {
            List<object[]> rows;
            using (SqlConnection connection = Sql.Open(connectionString))
                rows = Sql.Rows(connection, SelectUser + "ORDER BY u.[UserName]");
            totalRecords = rows.Count;
            MembershipUserCollection users = new MembershipUserCollection();
            long first = (long)pageIndex * pageSize;
            for (long i = first; i < rows.Count && i < first + pageSize; i++)
                users.Add(ToUser(rows[(int)i]));
            return users;
        }

        /// <summary>False when the old password is wrong or the new one breaks the rules.</summary>
        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            if (string.IsNullOrEmpty(username) || oldPassword == null)
                return false;
            using (SqlConnection connection = Sql.Open(connectionString))
            {
                object[] row = FindUser(connection, username);
                if (row == null || Hash(oldPassword, (string)row[5]) != (string)row[4])
                    return false;
                if (!IsValidPassword(username, newPassword, false))
                    return false;
                SetPassword(connection, Sql.ToGuid(row[0]), newPassword);
                return true;
            }
        }

        /// <summary>
        /// Stores a newly generated password that meets the rules and returns it (the password
        /// recovery control mails it). No answer is checked: none is stored.
        /// </summary>
        public override string ResetPassword(string username, string answer)
        {
            if (!enablePasswordReset)
                throw new NotSupportedException("Password reset is not enabled.");
            using (SqlConnection connection = Sql.Open(connectionString))
            {
                object[] row = FindUser(connection, username ?? "");
                if (row == null)
                    throw new ProviderException("The user '" + username + "' was not found.");
                string password = GeneratePassword();
                SetPassword(connection, Sql.ToGuid(row[0]), password);
                return password;
            }
        }

        /// <summary>
        /// Deletes the membership row; with deleteAllRelatedData also the user's role memberships
        /// and the aspnet_Users row (rows of other tables that name the user must be gone first).
        /// </summary>
        public override bool DeleteUser(string username, bool deleteAllRelatedData)
        {
            using (SqlConnection connection = Sql.Open(connectionString))
            {
                List<object[]> ids = Sql.Rows(connection,
                    "SELECT [UserId] FROM [aspnet_Users] WHERE [UserName] = @UserName", "@UserName", username ?? "");
                if (ids.Count == 0)
                    return false;
                Guid userId = Sql.ToGuid(ids[0][0]);
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    int deleted = Sql.Execute(connection, transaction,
                        "DELETE FROM [aspnet_Membership] WHERE [UserId] = @UserId", "@UserId", userId);
                    if (deleteAllRelatedData)
                    {
                        Sql.Execute(connection, transaction,
                            "DELETE FROM [aspnet_UsersInRoles] WHERE [UserId] = @UserId", "@UserId", userId);
                        deleted += Sql.Execute(connection, transaction,
                            "DELETE FROM [aspnet_Users] WHERE [UserId] = @UserId", "@UserId", userId);
                    }
                    transaction.Commit();
                    return deleted > 0;
                }
            }
        }

        // Nothing in the application calls these.

        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) { throw new NotSupportedException(); }
        public override string GetUserNameByEmail(string email) { throw new NotSupportedException(); }
        public override void UpdateUser(MembershipUser user) { throw new NotSupportedException(); }
        public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
        public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
        public override bool ChangePasswordQuestionAndAnswer(string username, string password,
            string newPasswordQuestion, string newPasswordAnswer) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex,
            int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex,
            int pageSize, out int totalRecords) { throw new NotSupportedException(); }

        // Helpers.

        /// <summary>The row of SelectUser for that user name, or null.</summary>
        static object[] FindUser(SqlConnection connection, string username)
        {
            List<object[]> rows = Sql.Rows(connection, SelectUser + "WHERE u.[UserName] = @UserName",
                                           "@UserName", username);
            return rows.Count == 0 ? null : rows[0];
        }

        MembershipUser ToUser(object[] row)
        {
            if (row == null)
                return null;
            DateTime created = DateTime.SpecifyKind(Convert.ToDateTime(row[3]), DateTimeKind.Utc);
            return NewUser(Sql.ToGuid(row[0]), (string)row[1], row[2] as string, created);
        }

        MembershipUser NewUser(Guid userId, string username, string email, DateTime created)
        {
            DateTime never = new DateTime(1754, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return new MembershipUser(Name, username, userId, email, null, null, true, false,
                                      created, created, created, created, never);
        }

        void SetPassword(SqlConnection connection, Guid userId, string password)
        {
            string salt = NewSalt();
            Sql.Execute(connection, null,
                "UPDATE [aspnet_Membership] SET [Password] = @Password, [PasswordSalt] = @PasswordSalt WHERE [UserId] = @UserId",
                "@Password", Hash(password, salt), "@PasswordSalt", salt, "@UserId", userId);
        }

        bool IsValidPassword(string username, string password, bool isNewUser)
        {
            if (string.IsNullOrEmpty(password) || password.Length < minRequiredPasswordLength)
                return false;
            int nonAlphanumeric = 0;
            foreach (char c in password)
                if (!char.IsLetterOrDigit(c))
                    nonAlphanumeric++;
            if (nonAlphanumeric < minRequiredNonAlphanumericCharacters)
                return false;
            if (passwordStrengthRegularExpression.Length > 0 &&
                !Regex.IsMatch(password, passwordStrengthRegularExpression))
                return false;
            ValidatePasswordEventArgs args = new ValidatePasswordEventArgs(username, password, isNewUser);
            OnValidatingPassword(args);
            return !args.Cancel;
        }

        /// <summary>A random password of at least 10 characters that meets the rules.</summary>
        string GeneratePassword()
        {
            const string alphanumeric = "abcdefghijkmnpqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            const string symbols = "!#$%*+-=?@_";
            int length = Math.Max(Math.Max(minRequiredPasswordLength, 10), minRequiredNonAlphanumericCharacters + 4);
            for (int attempt = 0; attempt < 1000; attempt++)
            {
                char[] chars = new char[length];
                for (int i = 0; i < length; i++)
                    chars[i] = i < minRequiredNonAlphanumericCharacters
                             ? symbols[RandomBelow(symbols.Length)]
                             : alphanumeric[RandomBelow(alphanumeric.Length)];
                for (int i = length - 1; i > 0; i--)
                {
                    int j = RandomBelow(i + 1);
                    char c = chars[i]; chars[i] = chars[j]; chars[j] = c;
                }
                string password = new string(chars);
                if (passwordStrengthRegularExpression.Length == 0 ||
                    Regex.IsMatch(password, passwordStrengthRegularExpression))
                    return password;
            }
            throw new ProviderException("No password matching passwordStrengthRegularExpression could be generated.");
        }

        static int RandomBelow(int n)
        {
            byte[] bytes = new byte[4];
            lock (random)
                random.GetBytes(bytes);
            return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)n);
        }

        static string NewSalt()
        {
            byte[] salt = new byte[16];
            lock (random)
                random.GetBytes(salt);
            return Convert.ToBase64String(salt);
        }

        static string Hash(string password, string salt)
        {
            byte[] saltBytes = Convert.FromBase64String(salt);
            byte[] passwordBytes = Encoding.Unicode.GetBytes(password);
            byte[] all = new byte[saltBytes.Length + passwordBytes.Length];
            Buffer.BlockCopy(saltBytes, 0, all, 0, saltBytes.Length);
            Buffer.BlockCopy(passwordBytes, 0, all, saltBytes.Length, passwordBytes.Length);
            using (SHA256 sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(all));
        }
    }
}
