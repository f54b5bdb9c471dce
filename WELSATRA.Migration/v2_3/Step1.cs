/*
 * Version 3 adds a non-clustered ascending index on Log.AccountFK, and Down removes it by name.
 */
using System;
using System.Linq;
using FluentMigrator;

namespace WELSATRA.Migration.v2_3
{
    [Migration(3)]
    public class Step1 : FluentMigrator.Migration
    {
        public override void Up()
        {
            // This index is named FK_Account, apart from the FK_Log_Account constraint.
            Create.Index("FK_Account").OnTable("Log").OnColumn("AccountFK").Ascending().WithOptions().NonClustered();
        }

        public override void Down()
        {
            Delete.Index("FK_Account").OnTable("Log");
        }
    }
}
