// System.Data.SQLite, the ADO.NET provider 7 files use (`using System.Data.SQLite;`), is the provider Debian's
// Mono.Data.Sqlite was forked from: the same classes with SQLite* renamed Sqlite*. Its names point at them here.
global using SQLiteConnection = Mono.Data.Sqlite.SqliteConnection;
global using SQLiteCommand = Mono.Data.Sqlite.SqliteCommand;
global using SQLiteDataReader = Mono.Data.Sqlite.SqliteDataReader;
global using SQLiteParameter = Mono.Data.Sqlite.SqliteParameter;
global using SQLiteException = Mono.Data.Sqlite.SqliteException;
global using SQLiteDataAdapter = Mono.Data.Sqlite.SqliteDataAdapter;
global using SQLiteTransaction = Mono.Data.Sqlite.SqliteTransaction;
global using SQLiteFactory = Mono.Data.Sqlite.SqliteFactory;

namespace System.Data.SQLite
{
    /// <summary>The namespace the files import; its classes are the names above.</summary>
    internal static class SQLiteProvider
    {
    }
}
