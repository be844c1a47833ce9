// A stand-in for Mono's old SQLite client (Mono.Data.SqliteClient), which no registry serves here.
// It hands the work on to Microsoft.Data.Sqlite and bridges the one difference that the game's
// scripts meet: Mono's "URI=file:PATH" connection string.
namespace Mono.Data.SqliteClient
{
    public class SqliteConnection : Microsoft.Data.Sqlite.SqliteConnection
    {
        public SqliteConnection(string connectionString)
            : base("Data Source=" + connectionString.Replace("URI=file:", ""))
        {
        }
    }
}
