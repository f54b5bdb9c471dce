/*
 * Extension methods that shorten FluentMigrator table definitions by applying the project's column
 * conventions. They cover integer identity primary keys, required or nullable integer reference
 * columns, and nullable timestamp columns. Each returns the builder so further columns can be
 * chained.
 */
using FluentMigrator.Builders.Create.Table;

namespace WELSATRA.Migration
{
    internal static class MigrationExtensions
    {
        /// <summary>
        /// Produces a non-null Int32 column that is the table's primary key and gets its values
        /// from an identity counter.
        /// </summary>
        public static ICreateTableColumnOptionOrWithColumnSyntax WithColumnPK(this ICreateTableWithColumnSyntax tableWithColumnSyntax, string columnName)
        {
            return tableWithColumnSyntax
                .WithColumn(columnName).AsInt32().NotNullable().PrimaryKey().Identity();
        }

        /// <summary>
        /// Only the column is declared here; the foreign key constraint has to be created
        /// separately, as the version 1 migration does with Create.ForeignKey.
        /// </summary>
        public static ICreateTableColumnOptionOrWithColumnSyntax WithColumnFK(this ICreateTableWithColumnSyntax tableWithColumnSyntax, string columnName)
        {
            return tableWithColumnSyntax
                .WithColumn(columnName).AsInt32().NotNullable();
        }

        /// <summary>
        /// Nullable, so a row may have no referenced record.
        /// </summary>
        public static ICreateTableColumnOptionOrWithColumnSyntax WithColumnFKOptional(this ICreateTableWithColumnSyntax tableWithColumnSyntax, string columnName)
        {
            return tableWithColumnSyntax
                .WithColumn(columnName).AsInt32().Nullable();
        }

        /// <summary>
        /// Both timestamps are nullable, so inserts need not supply them; nothing here sets their
        /// values.
        /// </summary>
        public static ICreateTableColumnOptionOrWithColumnSyntax WithColumnsAddedUpdated(this ICreateTableWithColumnSyntax tableWithColumnSyntax)
        {
            return tableWithColumnSyntax
                .WithColumn("AddedOn").AsDateTime().Nullable()
                .WithColumn("UpdatedOn").AsDateTime().Nullable();
        }

        /// <summary>
        /// Adds the same two columns as WithColumnsAddedUpdated, plus a nullable DeletedOn.
        /// </summary>
        public static ICreateTableColumnOptionOrWithColumnSyntax WithColumnsAddedUpdatedDeleted(this ICreateTableWithColumnSyntax tableWithColumnSyntax)
        {
            return tableWithColumnSyntax
                .WithColumn("AddedOn").AsDateTime().Nullable()
                .WithColumn("UpdatedOn").AsDateTime().Nullable()
                .WithColumn("DeletedOn").AsDateTime().Nullable();
        }
    }
}
