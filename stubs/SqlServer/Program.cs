// A stand-in for SQL Server that speaks TDS and hands statements to MariaDB.
// SQL Server can't be had here; this program listens where SQL Server would, serves the TDS 7.4
// that the application's SqlClient and LINQ to SQL speak, and runs every statement, rewritten
// into MariaDB's dialect, on MariaDB.
//
// Usage: SqlServer [--schema PATH] [--recreate]
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace ObraLio.SqlServerStub;

static class Program
{
    static int Main(string[] args)
    {
        const int port = 1433;
        const string mariaDb = "Server=127.0.0.1;Port=3306;User ID=obralio;Password=obralio;Database=ASPNETDB";
        string schema = Path.Combine("ObraLio", "App_Data", "ASPNETDB.sql");
        bool recreate = false;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--schema" when i + 1 < args.Length: schema = args[++i]; break;
                case "--recreate": recreate = true; break;
                default:
                    Console.Error.WriteLine("usage: SqlServer [--schema PATH] [--recreate]");
                    return 2;
            }
        }

        try
        {
            PrepareDatabase(mariaDb, schema, recreate);
        }
        catch (Exception e) when (e is MySqlException or IOException)
        {
            Console.Error.WriteLine("cannot prepare the database: " + e.Message);
            return 1;
        }

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"listening on 127.0.0.1:{port}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            Task.Run(() => new TdsSession(client, mariaDb).Run());
        }
    }

    /// With recreate, drops and creates the database and applies the schema script; otherwise does so
    /// only when the database is missing or holds no tables.
    static void PrepareDatabase(string mariaDb, string schemaPath, bool recreate)
    {
        var builder = new MySqlConnectionStringBuilder(mariaDb);
        string database = builder.Database;
        builder.Database = "";
        using var server = new MySqlConnection(builder.ConnectionString);
        server.Open();

        using (var check = new MySqlCommand("SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = @db", server))
        {
            check.Parameters.AddWithValue("@db", database);
            if (!recreate && Convert.ToInt64(check.ExecuteScalar()) > 0)
            {
                Console.WriteLine($"database {database} is there; kept as it is");
                return;
            }
        }

        string script = File.ReadAllText(schemaPath);
        Console.WriteLine($"creating database {database} from {schemaPath}");
        Run(server, $"DROP DATABASE IF EXISTS `{database}`");
        Run(server, $"CREATE DATABASE `{database}` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci");
        server.ChangeDatabase(database);
        foreach (string chunk in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            foreach (string stmt in SqlRewriter.Rewrite(chunk, ddl: true))
                Run(server, stmt);
    }

    static void Run(MySqlConnection conn, string sql)
    {
        Console.WriteLine("  -> " + sql.ReplaceLineEndings(" "));
        using var cmd = new MySqlCommand(sql, conn);
        cmd.ExecuteNonQuery();
    }
}
