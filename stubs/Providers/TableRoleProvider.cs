// Stand-in for the SQL role provider: it works over the ASPNETDB tables aspnet_Roles and
// aspnet_UsersInRoles (with aspnet_Users for the user names) with plain parameterized statements,
// where the SQL provider calls stored procedures that this database does not have. The roles
// themselves are fixed rows of aspnet_Roles. Only what the pages and the role manager use is
// implemented; the rest throws NotSupportedException.

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration.Provider;
using System.Data.SqlClient;
using System.Web.Security;

namespace StubProviders
{
    public class TableRoleProvider : RoleProvider
    {
        const string FromUsersInRoles =
            "FROM [aspnet_UsersInRoles] ur " +
            "INNER JOIN [aspnet_Users] u ON u.[UserId] = ur.[UserId] " +
            "INNER JOIN [aspnet_Roles] r ON r.[RoleId] = ur.[RoleId] ";

        string connectionString;
        string applicationName;

        public override void Initialize(string name, NameValueCollection config)
        {
            if (config == null)
                throw new ArgumentNullException("config");
            base.Initialize(string.IsNullOrEmpty(name) ? "TableRoleProvider" : name, config);
            connectionString = Sql.ConnectionString(config);
            applicationName = Sql.String(config, "applicationName", "/");
        }

        public override string ApplicationName
        {
            get { return applicationName; }
            set { applicationName = value; }
        }

        public override bool IsUserInRole(string username, string roleName)
        {
            using (SqlConnection connection = Sql.Open(connectionString))
                return Sql.Count(connection,
                    "SELECT COUNT(*) " + FromUsersInRoles + "WHERE u.[UserName] = @UserName AND r.[RoleName] = @RoleName",
                    "@UserName", username ?? "", "@RoleName", roleName ?? "") > 0;
        }

        public override string[] GetRolesForUser(string username)
        {
            using (SqlConnection connection = Sql.Open(connectionString))
                return Names(Sql.Rows(connection,
                    "SELECT r.[RoleName] " + FromUsersInRoles + "WHERE u.[UserName] = @UserName ORDER BY r.[RoleName]",
                    "@UserName", username ?? ""));
        }

        public override string[] GetUsersInRole(string roleName)
        {
            using (SqlConnection connection = Sql.Open(connectionString))
                return Names(Sql.Rows(connection,
                    "SELECT u.[UserName] " + FromUsersInRoles + "WHERE r.[RoleName] = @RoleName ORDER BY u.[UserName]",
                    "@RoleName", roleName ?? ""));
        }

        public override bool RoleExists(string roleName)
        {
            using (SqlConnection connection = Sql.Open(connectionString))
                return Sql.Count(connection, "SELECT COUNT(*) FROM [aspnet_Roles] WHERE [RoleName] = @RoleName",
                                 "@RoleName", roleName ?? "") > 0;
        }

        /// <summary>
        /// All or nothing: an unknown user or role, or a user already in one of the roles, throws
        /// ProviderException and adds nobody.
        /// </summary>
        public override void AddUsersToRoles(string[] usernames, string[] roleNames)
        {
            using (SqlConnection connection = Sql.Open(connectionString))
            {
                Guid[] userIds = UserIds(connection, usernames);
                Guid[] roleIds = RoleIds(connection, roleNames);
                for (int u = 0; u < userIds.Length; u++)
                    for (int r = 0; r < roleIds.Length; r++)
                        if (InRole(connection, userIds[u], roleIds[r]))
                            throw new ProviderException("The user '" + usernames[u] + "' is already in role '" + roleNames[r] + "'.");
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    foreach (Guid userId in userIds)
                        foreach (Guid roleId in roleIds)
                            Sql.Execute(connection, transaction,
                                "INSERT INTO [aspnet_UsersInRoles] ([UserId], [RoleId]) VALUES (@UserId, @RoleId)",
                                "@UserId", userId, "@RoleId", roleId);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// All or nothing: an unknown user or role, or a user not in one of the roles, throws
        /// ProviderException and removes nobody.
        /// </summary>
        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames)
        {
            using (SqlConnection connection = Sql.Open(connectionString))
            {
                Guid[] userIds = UserIds(connection, usernames);
                Guid[] roleIds = RoleIds(connection, roleNames);
                for (int u = 0; u < userIds.Length; u++)
                    for (int r = 0; r < roleIds.Length; r++)
                        if (!InRole(connection, userIds[u], roleIds[r]))
                            throw new ProviderException("The user '" + usernames[u] + "' is not in role '" + roleNames[r] + "'.");
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    foreach (Guid userId in userIds)
                        foreach (Guid roleId in roleIds)
                            Sql.Execute(connection, transaction,
                                "DELETE FROM [aspnet_UsersInRoles] WHERE [UserId] = @UserId AND [RoleId] = @RoleId",
                                "@UserId", userId, "@RoleId", roleId);
                    transaction.Commit();
                }
            }
        }

        // Nothing in the application calls these.

        public override string[] GetAllRoles() { throw new NotSupportedException(); }
        public override void CreateRole(string roleName) { throw new NotSupportedException(); }
        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole) { throw new NotSupportedException(); }
        public override string[] FindUsersInRole(string roleName, string usernameToMatch) { throw new NotSupportedException(); }

        // Helpers.

        static string[] Names(List<object[]> rows)
        {
            string[] names = new string[rows.Count];
            for (int i = 0; i < rows.Count; i++)
                names[i] = (string)rows[i][0];
            return names;
        }

        static bool InRole(SqlConnection connection, Guid userId, Guid roleId)
        {
            return Sql.Count(connection,
                "SELECT COUNT(*) FROM [aspnet_UsersInRoles] WHERE [UserId] = @UserId AND [RoleId] = @RoleId",
                "@UserId", userId, "@RoleId", roleId) > 0;
        }

        static Guid[] UserIds(SqlConnection connection, string[] usernames)
        {
            return Ids(connection, "SELECT [UserId] FROM [aspnet_Users] WHERE [UserName] = @Name", usernames, "user");
        }

        static Guid[] RoleIds(SqlConnection connection, string[] roleNames)
        {
            return Ids(connection, "SELECT [RoleId] FROM [aspnet_Roles] WHERE [RoleName] = @Name", roleNames, "role");
        }

        static Guid[] Ids(SqlConnection connection, string query, string[] names, string what)
        {
            if (names == null)
                throw new ArgumentNullException(what + " names");
            Guid[] ids = new Guid[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                List<object[]> rows = Sql.Rows(connection, query, "@Name", names[i] ?? "");
                if (rows.Count == 0)
                    throw new ProviderException("The " + what + " '" + names[i] + "' was not found.");
                ids[i] = Sql.ToGuid(rows[0][0]);
            }
            return ids;
        }
    }
}
