using System.Data.SQLite;
using Xunit;
using WELSATRA.Migration;

namespace WELSATRA.Tests
{
    [Collection("database")]
    public class DatabaseTests
    {
        [Fact]
        public void CreateAndMigrateUpMakeTheSchemaOnceOnly()
        {
            Database.Fresh();
            DbManager.CreateDatabase("welsatraConnectionString");
            DbManager.MigrateUp("welsatraConnectionString");

            using (var connection = new SQLiteConnection("Data Source=" + Database.File))
            {
                connection.Open();
                var command = new SQLiteCommand("SELECT group_concat(name) FROM (SELECT name FROM sqlite_master WHERE type IN ('table', 'index') AND name NOT LIKE 'sqlite%' ORDER BY name)", connection);
                Assert.Equal("Account,FK_Account,Log,UC_Version,VersionInfo", command.ExecuteScalar());
                command.CommandText = "SELECT count(*) FROM pragma_table_info('Account') WHERE name = 'SmtpEnableSsl'";
                Assert.Equal(1L, command.ExecuteScalar());
                command.CommandText = "SELECT group_concat(Version) FROM VersionInfo";
                Assert.Equal("1,2,3", command.ExecuteScalar());
                command.CommandText = "SELECT [table] FROM pragma_foreign_key_list('Log')";
                Assert.Equal("Account", command.ExecuteScalar());
            }
        }
    }
}
