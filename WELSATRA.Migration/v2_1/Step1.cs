/*
 * Version 2 adds a required SmtpEnableSsl flag to Account.
 */
using FluentMigrator;

namespace WELSATRA.Migration.v2_1
{
    [Migration(2)]
    public class Step1 : FluentMigrator.Migration
    {
        public override void Up()
        {
            // The default of 0 gives existing rows false.
            Alter.Table("Account").AddColumn("SmtpEnableSsl").AsBoolean().NotNullable().WithDefaultValue(0);
        }

        public override void Down()
        {
            Delete.Column("SmtpEnableSsl").FromTable("Account");
        }
    }
}
