/*
 * Version 1 migration that creates the base schema. Its Account table holds a URL, search text,
 * timing values and SMTP and e-mail settings. Its Log table holds rows that each reference one
 * Account through a foreign key.
 */
using FluentMigrator;

namespace WELSATRA.Migration.v2_0
{
    [Migration(1)]
    public class Step1 : FluentMigrator.Migration
    {
        public override void Up()
        {
            Create.Table("Account")
                .WithColumnPK("AccountPK")
                .WithColumn("Description").AsString(100).Nullable()
                .WithColumn("URL").AsString(250).Nullable()
                .WithColumn("SearchFor").AsString(250).Nullable()
                .WithColumn("TimeoutAfterSeconds").AsInt16().NotNullable()
                .WithColumn("PurgeLogAfterDays").AsInt16().NotNullable()
                .WithColumn("Inactive").AsBoolean().NotNullable()
                .WithColumn("SmtpServer").AsString(100).Nullable()
                .WithColumn("SmtpPort").AsInt32().NotNullable()
                .WithColumn("SmtpUserName").AsString(100).Nullable()
                .WithColumn("SmtpPassword").AsString(100).Nullable()
                .WithColumn("EmailFrom").AsString(100).Nullable()
                .WithColumn("EmailTo").AsString(250).Nullable()
                .WithColumn("EmailBcc").AsString(250).Nullable()
                .WithColumn("EmailCc").AsString(250).Nullable()
                .WithColumn("EmailSubject").AsString(250).Nullable()
                .WithColumn("SendNotificationSuccess").AsBoolean().NotNullable()
                .WithColumn("CheckEverySeconds").AsInt32().NotNullable()
                .WithColumn("RetryAfterSeconds").AsInt32().NotNullable()
                .WithColumnsAddedUpdated()
                ;

            // Log declares its own nullable AddedOn instead of using WithColumnsAddedUpdated, so
            // it has no UpdatedOn; Results is given int.MaxValue as its length.
            Create.Table("Log")
                .WithColumnPK("LogPK")
                .WithColumnFK("AccountFK")
                .WithColumn("AddedOn").AsDateTime().Nullable()
                .WithColumn("LogType").AsInt16().Nullable()
                .WithColumn("Results").AsString(int.MaxValue).Nullable()
                ;

            // AccountFK is non-null, so every Log row must reference an existing Account.
            Create.ForeignKey("FK_Log_Account")
                .FromTable("Log").ForeignColumn("AccountFK")
                .ToTable("Account").PrimaryColumn("AccountPK")
                ;
        }

        public override void Down()
        {
            // The constraint is dropped first so that removing Account is not held back by Log's
            // reference to it.
            Delete.ForeignKey("FK_Log_Account").OnTable("Log");
            Delete.Table("Account");
            Delete.Table("Log");
        }
    }
}
