// Stand-in for the SQL membership and role providers, which call stored procedures that this
// database does not have: plain parameterized statements over the ASPNETDB tables aspnet_Users,
// aspnet_Membership, aspnet_Roles and aspnet_UsersInRoles. Passwords are kept salted and hashed:
// PasswordSalt is Base64 of 16 random bytes, Password is Base64(SHA256(salt bytes followed by the
// password in UTF-16)). Only the members that the pages and the login controls call do work; the
// others throw NotSupportedException.

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web.Security;

namespace StubProviders
{
    static class Db
    {
        internal static string ConnectionString(NameValueCollection config)
        {
            return ConfigurationManager.ConnectionStrings[config["connectionStringName"]].ConnectionString;
        }

        /// <summary>Runs a statement with its parameters given as name, value, name, value...</summary>
        static T Run<T>(string connectionString, Func<SqlCommand, T> run, string text, object[] args)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(text, connection))
            {
                for (int i = 0; i < args.Length; i += 2)
                    command.Parameters.Add(new SqlParameter((string)args[i], args[i + 1] is Guid ? SqlDbType.UniqueIdentifier
                        : args[i + 1] is DateTime ? SqlDbType.DateTime : SqlDbType.NVarChar) { Value = args[i + 1] ?? DBNull.Value });
                connection.Open();
                return run(command);
            }
        }

        internal static int Execute(string connectionString, string text, params object[] args)
        {
            return Run(connectionString, c => c.ExecuteNonQuery(), text, args);
        }

        internal static List<object[]> Rows(string connectionString, string text, params object[] args)
        {
            return Run(connectionString, c =>
            {
                List<object[]> rows = new List<object[]>();
                using (SqlDataReader reader = c.ExecuteReader())
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                return rows;
            }, text, args);
        }
    }

    public class TableMembershipProvider : MembershipProvider
    {
        const string SelectUser = "SELECT u.[UserId], u.[UserName], m.[Email], m.[CreateDate], m.[Password], m.[PasswordSalt] " +
            "FROM [aspnet_Users] u INNER JOIN [aspnet_Membership] m ON m.[UserId] = u.[UserId] ";

        string connectionString;
        int minRequiredPasswordLength;
        int minRequiredNonAlphanumericCharacters;

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(name, config);
            connectionString = Db.ConnectionString(config);
            minRequiredPasswordLength = int.Parse(config["minRequiredPasswordLength"] ?? "7");
            minRequiredNonAlphanumericCharacters = int.Parse(config["minRequiredNonalphanumericCharacters"] ?? "1");
        }

        /// <summary>
        /// ApplicationName is fixed at "/" and its setter drops the value, so every user and role
        /// shares one application; SqlMembershipProvider keeps the configured name.
        /// </summary>
        public override string ApplicationName { get { return "/"; } set { } }
        public override bool EnablePasswordReset { get { return true; } }
        public override bool EnablePasswordRetrieval { get { return false; } }
        /// <summary>
        /// RequiresQuestionAndAnswer and RequiresUniqueEmail are false whatever the configuration
        /// says, where SqlMembershipProvider defaults both to true; CreateUser neither stores a
        /// question and answer nor checks that an email is unique.
        /// </summary>
        public override bool RequiresQuestionAndAnswer { get { return false; } }
        public override bool RequiresUniqueEmail { get { return false; } }
        public override int MinRequiredPasswordLength { get { return minRequiredPasswordLength; } }
        public override int MinRequiredNonAlphanumericCharacters { get { return minRequiredNonAlphanumericCharacters; } }
        public override string PasswordStrengthRegularExpression { get { return ""; } }
        public override MembershipPasswordFormat PasswordFormat { get { return MembershipPasswordFormat.Hashed; } }
        /// <summary>
        /// Failed attempts are never counted and the limit is int.MaxValue, so no user is ever
        /// locked out; SqlMembershipProvider defaults to 5 attempts within 10 minutes.
        /// </summary>
        public override int MaxInvalidPasswordAttempts { get { return int.MaxValue; } }
        public override int PasswordAttemptWindow { get { return 0; } }

        /// <summary>
        /// passwordQuestion, passwordAnswer, isApproved and providerUserKey are ignored: every new
        /// user gets a fresh Guid and is returned as approved and not locked out.
        /// </summary>
        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion,
            string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            if (!IsValidPassword(password))
                status = MembershipCreateStatus.InvalidPassword;
            else if (GetUser(username, false) != null)
                status = MembershipCreateStatus.DuplicateUserName;
            else
            {
                Guid userId = Guid.NewGuid();
                Db.Execute(connectionString, "INSERT INTO [aspnet_Users] ([UserId], [UserName]) VALUES (@UserId, @UserName)",
                    "@UserId", userId, "@UserName", username);
                string salt = NewSalt();
                Db.Execute(connectionString, "INSERT INTO [aspnet_Membership] ([UserId], [Email], [Password], [PasswordSalt], [CreateDate]) " +
                    "VALUES (@UserId, @Email, @Password, @PasswordSalt, @CreateDate)", "@UserId", userId, "@Email", email,
                    "@Password", Hash(password, salt), "@PasswordSalt", salt, "@CreateDate", DateTime.UtcNow);
                status = MembershipCreateStatus.Success;
                return GetUser(username, false);
            }
            return null;
        }

        /// <summary>
        /// Unlike SqlMembershipProvider, this checks neither approval nor lockout, and it records
        /// neither the login nor a failed attempt.
        /// </summary>
        public override bool ValidateUser(string username, string password)
        {
            object[] row = FindUser(username);
            return row != null && Hash(password, (string)row[5]) == (string)row[4];
        }

        public override MembershipUser GetUser(string username, bool userIsOnline)
        {
            return ToUser(FindUser(username));
        }

        /// <summary>
        /// pageIndex and pageSize are ignored: every user comes back in one collection, and
        /// totalRecords is its count rather than a page count.
        /// </summary>
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords)
        {
            MembershipUserCollection users = new MembershipUserCollection();
            foreach (object[] row in Db.Rows(connectionString, SelectUser + "ORDER BY u.[UserName]"))
                users.Add(ToUser(row));
            totalRecords = users.Count;
            return users;
        }

        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            // A new password that breaks the length or non-alphanumeric rule gives false here,
            // where SqlMembershipProvider throws ArgumentException.
            if (!ValidateUser(username, oldPassword) || !IsValidPassword(newPassword))
                return false;
            SetPassword(username, newPassword);
            return true;
        }

        /// <summary>Stores a new random password and returns it; the password recovery control mails it.</summary>
        public override string ResetPassword(string username, string answer)
        {
            // Nine random bytes give 12 Base64 characters, and the "!" makes 13, where
            // SqlMembershipProvider generates 14; the answer is never checked.
            byte[] bytes = new byte[9];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            string password = Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_') + "!";
            SetPassword(username, password);
            return password;
        }

        /// <summary>Deletes the user's role rows, his membership row and his user row.</summary>
        public override bool DeleteUser(string username, bool deleteAllRelatedData)
        {
            // deleteAllRelatedData is ignored: role rows are always deleted, and no other related
            // table is touched.
            object[] row = FindUser(username);
            if (row == null)
                return false;
            Db.Execute(connectionString, "DELETE FROM [aspnet_UsersInRoles] WHERE [UserId] = @UserId", "@UserId", row[0]);
            Db.Execute(connectionString, "DELETE FROM [aspnet_Membership] WHERE [UserId] = @UserId", "@UserId", row[0]);
            return Db.Execute(connectionString, "DELETE FROM [aspnet_Users] WHERE [UserId] = @UserId", "@UserId", row[0]) > 0;
        }

        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) { throw new NotSupportedException(); }
        public override string GetUserNameByEmail(string email) { throw new NotSupportedException(); }
        public override void UpdateUser(MembershipUser user) { throw new NotSupportedException(); }
        public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
        public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion,
            string newPasswordAnswer) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize,
            out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize,
            out int totalRecords) { throw new NotSupportedException(); }

        object[] FindUser(string username)
        {
            return Db.Rows(connectionString, SelectUser + "WHERE u.[UserName] = @UserName", "@UserName", username).FirstOrDefault();
        }

        MembershipUser ToUser(object[] row)
        {
            if (row == null)
                return null;
            DateTime created = (DateTime)row[3];
            // Since no activity is stored and userIsOnline is ignored, the login, activity and
            // password-change dates all equal the creation date, the last lockout date is
            // DateTime.MinValue, and the comment and password question are null.
            return new MembershipUser(Name, (string)row[1], row[0], row[2] as string, null, null, true, false,
                created, created, created, created, DateTime.MinValue);
        }

        bool IsValidPassword(string password)
        {
            return password != null && password.Length >= minRequiredPasswordLength
                && password.Count(c => !char.IsLetterOrDigit(c)) >= minRequiredNonAlphanumericCharacters;
        }

        void SetPassword(string username, string password)
        {
            string salt = NewSalt();
            Db.Execute(connectionString, "UPDATE [aspnet_Membership] SET [Password] = @Password, [PasswordSalt] = @PasswordSalt " +
                "WHERE [UserId] = @UserId", "@Password", Hash(password, salt), "@PasswordSalt", salt, "@UserId", FindUser(username)[0]);
        }

        static string NewSalt()
        {
            byte[] salt = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(salt);
            return Convert.ToBase64String(salt);
        }

        static string Hash(string password, string salt)
        {
            using (SHA256 sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Convert.FromBase64String(salt).Concat(Encoding.Unicode.GetBytes(password)).ToArray()));
        }
    }

    public class TableRoleProvider : RoleProvider
    {
        const string FromUsersInRoles = "FROM [aspnet_UsersInRoles] ur INNER JOIN [aspnet_Users] u ON u.[UserId] = ur.[UserId] " +
            "INNER JOIN [aspnet_Roles] r ON r.[RoleId] = ur.[RoleId] ";

        string connectionString;

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(name, config);
            connectionString = Db.ConnectionString(config);
        }

        public override string ApplicationName { get { return "/"; } set { } }

        public override bool IsUserInRole(string username, string roleName)
        {
            return GetRolesForUser(username).Contains(roleName, StringComparer.OrdinalIgnoreCase);
        }

        public override string[] GetRolesForUser(string username)
        {
            return Db.Rows(connectionString, "SELECT r.[RoleName] " + FromUsersInRoles + "WHERE u.[UserName] = @UserName",
                "@UserName", username).Select(r => (string)r[0]).ToArray();
        }

        public override string[] GetUsersInRole(string roleName)
        {
            return Db.Rows(connectionString, "SELECT u.[UserName] " + FromUsersInRoles + "WHERE r.[RoleName] = @RoleName ORDER BY u.[UserName]",
                "@RoleName", roleName).Select(r => (string)r[0]).ToArray();
        }

        /// <summary>A user already in the role makes the insert fail on the table's key, as the pages expect.</summary>
        public override void AddUsersToRoles(string[] usernames, string[] roleNames)
        {
            // A user or role name that is not found matches no row, so nothing is inserted and no
            // error is raised, whereas SqlRoleProvider throws ProviderException for an unknown
            // role.
            foreach (string username in usernames)
                foreach (string roleName in roleNames)
                    Db.Execute(connectionString, "INSERT INTO [aspnet_UsersInRoles] ([UserId], [RoleId]) " +
                        "SELECT u.[UserId], r.[RoleId] FROM [aspnet_Users] u, [aspnet_Roles] r WHERE u.[UserName] = @UserName AND r.[RoleName] = @RoleName",
                        "@UserName", username, "@RoleName", roleName);
        }

        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames)
        {
            // A pair that is not found, or a user who is not in the role, is passed over silently;
            // SqlRoleProvider throws ProviderException in that case.
            foreach (string username in usernames)
                foreach (string roleName in roleNames)
                    Db.Execute(connectionString, "DELETE FROM [aspnet_UsersInRoles] WHERE [UserId] IN (SELECT [UserId] FROM [aspnet_Users] " +
                        "WHERE [UserName] = @UserName) AND [RoleId] IN (SELECT [RoleId] FROM [aspnet_Roles] WHERE [RoleName] = @RoleName)",
                        "@UserName", username, "@RoleName", roleName);
        }

        public override bool RoleExists(string roleName) { throw new NotSupportedException(); }
        public override string[] GetAllRoles() { throw new NotSupportedException(); }
        public override void CreateRole(string roleName) { throw new NotSupportedException(); }
        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole) { throw new NotSupportedException(); }
        public override string[] FindUsersInRole(string roleName, string usernameToMatch) { throw new NotSupportedException(); }
    }
}
