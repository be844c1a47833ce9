// A stand-in for Mono's old SQLite client (Mono.Data.SqliteClient), which no registry serves here.
// It hands the work on to Microsoft.Data.Sqlite and bridges only the two differences that the
// game's scripts meet: Mono's "URI=file:PATH" connection string, and readers that are never closed.
using System.Data;
using System.Data.Common;

namespace Mono.Data.SqliteClient
{
    public class SqliteConnection : Microsoft.Data.Sqlite.SqliteConnection
    {
        public SqliteConnection(string connectionString)
            : base("Data Source=" + connectionString.Replace("URI=file:", ""))
        {
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqliteCommand { Connection = this };
        }
    }

    /// <summary>
    /// Mono's client reads every row before ExecuteReader returns, so the scripts never close a
    /// reader; Microsoft.Data.Sqlite refuses a new CommandText while one is open. The previous
    /// reader is therefore disposed when CommandText changes.
    /// </summary>
    public class SqliteCommand : Microsoft.Data.Sqlite.SqliteCommand
    {
        DbDataReader reader;

        public override string CommandText
        {
            get { return base.CommandText; }
            set
            {
                reader?.Dispose();
                base.CommandText = value;
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return reader = base.ExecuteDbDataReader(behavior);
        }
    }
}
