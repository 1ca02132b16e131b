// System.Data.SQLite, the ADO.NET provider BD's formula export/import (058 BDFormula/*, bdformulaio.cs, ZalveZa.BD.cs)
// uses, is the provider Mono's Mono.Data.Sqlite was forked from: the same classes with SQLite* renamed Sqlite*. The
// names the files use point at them here, as 006 does for its own files.
global using SQLiteConnection = Mono.Data.Sqlite.SqliteConnection;
global using SQLiteCommand = Mono.Data.Sqlite.SqliteCommand;
global using SQLiteDataAdapter = Mono.Data.Sqlite.SqliteDataAdapter;
