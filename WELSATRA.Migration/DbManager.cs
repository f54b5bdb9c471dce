/*
 * Creates, compacts and migrates a SQL Server Compact database file chosen by a named connection
 * string from the application configuration. Each method looks that string up by name.
 * CreateDatabase and CompactDatabase resolve the |DataDirectory| token in its data source against
 * AssemblyInfoHelper.CommonDataPath to find the file on disk. CreateDatabase is the only method
 * here that makes the file, while MigrateUp applies this assembly's migrations to it.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using FluentMigrator.Runner;
using FluentMigrator.Runner.Announcers;
using FluentMigrator.Runner.Initialization;
using FluentMigrator.Runner.Processors;
using FluentMigrator.Runner.Processors.SqlServer;
using WELSATRA.Common;

namespace WELSATRA.Migration
{
    public class DbManager
    {
        /// <summary>
        /// Compacts into a sibling file with a .tmp suffix, then swaps that file in for the
        /// original.
        /// </summary>
        public static void CompactDatabase(string connectionName)
        {
            var connectionStringSettings = ConfigurationManager.ConnectionStrings[connectionName];

            var scsb = new SqlConnectionStringBuilder
            {
                ConnectionString = connectionStringSettings.ConnectionString
            };

            // A data source of |DataDirectory|\x.sdf becomes x.sdf under the common data path.
            string databaseFile = scsb.DataSource.Replace("|DataDirectory|", AssemblyInfoHelper.CommonDataPath);
            // Compact writes to the file named in this edited string, so its data source has to
            // equal databaseFileTemp; for a data source ending in .sdf, x.sdf becomes x.sdf.tmp in
            // both.
            string connectionStringTemp = connectionStringSettings.ConnectionString.Replace(".sdf", ".sdf.tmp");
            string databaseFileTemp = databaseFile + ".tmp";

            // A temp file left over from an earlier run is removed so the compacted copy has no
            // existing file in its way.
            if (File.Exists(databaseFileTemp))
            {
                File.Delete(databaseFileTemp);
            }

            using (var engine = new global::System.Data.SqlServerCe.SqlCeEngine(connectionStringSettings.ConnectionString))
            {
                engine.Compact(connectionStringTemp);
            }

            // The original is deleted only after Compact returns, so if Compact throws, the
            // original stays in place and no swap happens.
            File.Delete(databaseFile);
            File.Move(databaseFileTemp, databaseFile);
        }

        public static void CreateDatabase(string connectionName)
        {
            var connectionStringSettings = ConfigurationManager.ConnectionStrings[connectionName];

            var scsb = new SqlConnectionStringBuilder
            {
                ConnectionString = connectionStringSettings.ConnectionString
            };

            string database = scsb.DataSource.Replace("|DataDirectory|", AssemblyInfoHelper.CommonDataPath);

            // An existing file is left untouched, so calling this again does nothing.
            if (File.Exists(database))
            {
                return;
            }

            using (var engine = new global::System.Data.SqlServerCe.SqlCeEngine(connectionStringSettings.ConnectionString))
            {
                engine.CreateDatabase();
            }
        }

        /// <summary>
        /// Runs the migration classes found in the executing assembly against the named database.
        /// </summary>
        public static void MigrateUp(string connectionName)
        {
            var connectionStringSettings = ConfigurationManager.ConnectionStrings[connectionName];

            // The writer discards every message, so the SQL shown by ShowSql goes nowhere.
            IAnnouncer announcer = new TextWriterAnnouncer(s => { })
            {
                ShowSql = true
            };
            var migrationAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            var runnerContext = new RunnerContext(announcer);
            var options = new ProcessorOptions
            {
                PreviewOnly = false,
                Timeout = 60
            };
            var factory = new SqlServerCeProcessorFactory();
            using (var processor = factory.Create(connectionStringSettings.ConnectionString, announcer, options))
            {
                var runner = new MigrationRunner(migrationAssembly, runnerContext, processor);
                // The argument turns on the runner's automatic transaction management.
                runner.MigrateUp(true);
            }
        }
    }
}
