// Stand-in for the data module's database service: creates, opens and tests the database of a new setup,
// a real SQLite file (Microsoft.Data.Sqlite on the system's libsqlite3) or a real PostgreSQL/PostGIS server (Npgsql).
using System;
using System.Data.Common;
using System.IO;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.ProjectNodeData.ProjectCommon;
using Microsoft.Data.Sqlite;
using Npgsql;

namespace Shell
{
    public class DatabaseService : IDataSourcePostGIS
    {
        private const int ConnectTimeoutSeconds = 5;

        static DatabaseService()
        {
            // The system's SQLite library ("sqlite3", which Mono maps to libsqlite3.so.0).
            SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_sqlite3());
        }

        /// <summary>
        /// SQLite: a new database can be made in the folder, or the existing file is an SQLite database.
        /// PostGIS: the server accepts the user (to the named database, or the server's maintenance database for a new one).
        /// </summary>
        public bool TestConnection(ProjectModuleSelectionData settings)
        {
            return Try(() =>
            {
                if (settings.DatabaseType == DatabaseType.SQLite)
                {
                    if (settings.CreateNewDatabase)
                    {
                        string folder = Path.GetDirectoryName(Path.GetFullPath(settings.FilePath));
                        if (!Directory.Exists(folder))
                        {
                            throw new DirectoryNotFoundException("No folder " + folder);
                        }
                        return;
                    }
                    using (SqliteConnection connection = OpenSqlite(settings.FilePath, SqliteOpenMode.ReadOnly))
                    {
                    }
                    return;
                }
                using (NpgsqlConnection connection = OpenPostgres(settings, settings.CreateNewDatabase ? "postgres" : settings.DatabaseName))
                {
                }
            });
        }

        /// <summary>
        /// SQLite: makes the file anew (an existing one is replaced). PostGIS: creates the database on the server
        /// (an existing one of that name is used) and the PostGIS extension where the server has it.
        /// </summary>
        public bool CreateDatabase(ProjectModuleSelectionData settings)
        {
            return Try(() =>
            {
                if (settings.DatabaseType == DatabaseType.SQLite)
                {
                    string path = Path.GetFullPath(settings.FilePath);
                    if (File.Exists(path))
                    {
                        SqliteConnection.ClearAllPools();
                        File.Delete(path);
                    }
                    using (SqliteConnection connection = OpenSqlite(path, SqliteOpenMode.ReadWriteCreate))
                    {
                        Execute(connection, "CREATE TABLE m_ProjectInfo (Name TEXT PRIMARY KEY, Value TEXT)");
                        Execute(connection, "INSERT INTO m_ProjectInfo VALUES ('Created', '" + DateTime.UtcNow.ToString("o") + "')");
                    }
                    return;
                }
                using (NpgsqlConnection server = OpenPostgres(settings, "postgres"))
                {
                    string name = settings.DatabaseName.Replace("'", "''");
                    object exists = Scalar(server, "SELECT 1 FROM pg_database WHERE datname = '" + name + "'");
                    if (exists == null)
                    {
                        Execute(server, "CREATE DATABASE \"" + settings.DatabaseName.Replace("\"", "\"\"") + "\"");
                    }
                }
                using (NpgsqlConnection database = OpenPostgres(settings, settings.DatabaseName))
                {
                    if (Scalar(database, "SELECT 1 FROM pg_available_extensions WHERE name = 'postgis'") != null)
                    {
                        Execute(database, "CREATE EXTENSION IF NOT EXISTS postgis");
                    }
                }
            });
        }

        /// <summary>
        /// SQLite: the existing file opens as an SQLite database. PostGIS: the named database on the server opens.
        /// </summary>
        public bool OpenDatabase(ProjectModuleSelectionData settings)
        {
            return Try(() =>
            {
                if (settings.DatabaseType == DatabaseType.SQLite)
                {
                    using (SqliteConnection connection = OpenSqlite(settings.FilePath, SqliteOpenMode.ReadWrite))
                    {
                    }
                    return;
                }
                using (NpgsqlConnection connection = OpenPostgres(settings, settings.DatabaseName))
                {
                    Scalar(connection, "SELECT version()");
                }
            });
        }

        private static bool Try(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the file and reads its schema, which fails for a file that is not an SQLite database.
        /// </summary>
        private static SqliteConnection OpenSqlite(string path, SqliteOpenMode mode)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentException("No database file given.");
            }
            var builder = new SqliteConnectionStringBuilder { DataSource = Path.GetFullPath(path), Mode = mode, Pooling = false };
            var connection = new SqliteConnection(builder.ConnectionString);
            try
            {
                connection.Open();
                Scalar(connection, "SELECT count(*) FROM sqlite_master");
                return connection;
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }

        private static NpgsqlConnection OpenPostgres(ProjectModuleSelectionData settings, string database)
        {
            var builder = new NpgsqlConnectionStringBuilder
            {
                Host = string.IsNullOrWhiteSpace(settings.ServerName) ? "localhost" : settings.ServerName,
                Port = int.Parse(string.IsNullOrWhiteSpace(settings.Port) ? "5432" : settings.Port),
                Username = settings.UserName,
                Password = settings.Password,
                Database = database,
                Timeout = ConnectTimeoutSeconds,
                Pooling = false
            };
            var connection = new NpgsqlConnection(builder.ConnectionString);
            try
            {
                connection.Open();
                return connection;
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }

        private static void Execute(DbConnection connection, string sql)
        {
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        private static object Scalar(DbConnection connection, string sql)
        {
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }
    }
}
