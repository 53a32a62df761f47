// The few database helpers that the two providers share: the connection string named in the
// provider's configuration, and parameterized commands through System.Data.SqlClient.

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Provider;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace StubProviders
{
    internal static class Sql
    {
        /// <summary>The connection string named by the attribute connectionStringName.</summary>
        internal static string ConnectionString(NameValueCollection config)
        {
            string name = config["connectionStringName"];
            if (string.IsNullOrEmpty(name))
                throw new ProviderException("The attribute connectionStringName is missing or empty.");
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null || string.IsNullOrEmpty(settings.ConnectionString))
                throw new ProviderException("There is no connection string named '" + name + "'.");
            return settings.ConnectionString;
        }

        internal static string String(NameValueCollection config, string key, string otherwise)
        {
            string value = config[key];
            return value == null ? otherwise : value;
        }

        internal static int Int(NameValueCollection config, string key, int otherwise)
        {
            string value = config[key];
            return string.IsNullOrEmpty(value) ? otherwise : int.Parse(value, CultureInfo.InvariantCulture);
        }

        internal static bool Bool(NameValueCollection config, string key, bool otherwise)
        {
            string value = config[key];
            return string.IsNullOrEmpty(value) ? otherwise : bool.Parse(value);
        }

        internal static SqlConnection Open(string connectionString)
        {
            SqlConnection connection = new SqlConnection(connectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// A command with its parameters given as name, value, name, value...; a Guid goes as
        /// UniqueIdentifier, a DateTime as DateTime, anything else as NVarChar.
        /// </summary>
        static SqlCommand Command(SqlConnection connection, SqlTransaction transaction, string text, object[] args)
        {
            SqlCommand command = new SqlCommand(text, connection, transaction);
            for (int i = 0; i < args.Length; i += 2)
            {
                object value = args[i + 1];
                SqlDbType type = value is Guid ? SqlDbType.UniqueIdentifier
                               : value is DateTime ? SqlDbType.DateTime
                               : SqlDbType.NVarChar;
                SqlParameter parameter = new SqlParameter((string)args[i], type);
                if (type == SqlDbType.NVarChar)
                    parameter.Size = 4000;
                parameter.Value = value ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>Every row of a query, each as an array of its column values.</summary>
        internal static List<object[]> Rows(SqlConnection connection, string text, params object[] args)
        {
            List<object[]> rows = new List<object[]>();
            using (SqlCommand command = Command(connection, null, text, args))
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            }
            return rows;
        }

        internal static int Count(SqlConnection connection, string text, params object[] args)
        {
            using (SqlCommand command = Command(connection, null, text, args))
                return Convert.ToInt32(command.ExecuteScalar(), CultureInfo.InvariantCulture);
        }

        /// <summary>Runs an INSERT, UPDATE or DELETE and returns the number of rows it touched.</summary>
        internal static int Execute(SqlConnection connection, SqlTransaction transaction, string text, params object[] args)
        {
            using (SqlCommand command = Command(connection, transaction, text, args))
                return command.ExecuteNonQuery();
        }

        /// <summary>A UserId or RoleId as read back, whether it comes as a Guid or as its text.</summary>
        internal static Guid ToGuid(object value)
        {
            return value is Guid ? (Guid)value : new Guid(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }
}
