/*
 * Checks that creating and migrating twice, as the shared Database setup does, leaves exactly one
 * copy of the schema.
 */
using Xunit;

namespace WELSATRA.Tests
{
    [Collection("database")]
    public class DatabaseTests
    {
        [Fact]
        public void CreateAndMigrateUpMakeTheSchemaOnceOnly()
        {
            Database.Fresh();
            Assert.Equal("Account,FK_Account,Log,UC_Version,VersionInfo", Database.Query("SELECT group_concat(name) FROM (SELECT name FROM sqlite_master WHERE type IN ('table', 'index') AND name NOT LIKE 'sqlite%' ORDER BY name)"));
            Assert.Equal(1L, Database.Query("SELECT count(*) FROM pragma_table_info('Account') WHERE name = 'SmtpEnableSsl'"));
            // Three versions, each listed once, show that the second MigrateUp applied nothing
            // again.
            Assert.Equal("1,2,3", Database.Query("SELECT group_concat(Version) FROM VersionInfo"));
            Assert.Equal("Account", Database.Query("SELECT [table] FROM pragma_foreign_key_list('Log')"));
        }
    }
}
