// Stand-in: no served package writes Entity Framework 6 migration SQL for SQLite, which replaces
// SQL Server Compact here. Only the operations that this project's migrations hand it are written.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Data.SQLite.EF6;
using System.Globalization;
using System.Linq;

namespace Stubs
{
    public class SQLiteMigrationSqlGenerator : MigrationSqlGenerator
    {
        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            ProviderManifest = ((DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices))).GetProviderManifest(providerManifestToken);
            return migrationOperations.SelectMany(Generate).Select(sql => new MigrationStatement { Sql = sql }).ToList();
        }

        private IEnumerable<string> Generate(MigrationOperation operation)
        {
            switch (operation)
            {
                case CreateTableOperation createTable:
                    // An int identity key becomes the row id; any other key (__MigrationHistory) stays a table constraint.
                    bool rowIdKey = createTable.PrimaryKey.Columns.Count == 1 && createTable.Columns.Any(c => c.IsIdentity);
                    IEnumerable<string> columns = createTable.Columns.Select(c => rowIdKey && c.IsIdentity ? Quote(c.Name) + " INTEGER PRIMARY KEY AUTOINCREMENT" : Column(c));
                    if (!rowIdKey)
                    {
                        columns = columns.Concat(new[] { "PRIMARY KEY (" + QuoteAll(createTable.PrimaryKey.Columns) + ")" });
                    }
                    return new[] { "CREATE TABLE " + Table(createTable.Name) + " (" + string.Join(", ", columns) + ")" };
                case AddColumnOperation addColumn:
                    string sql = "ALTER TABLE " + Table(addColumn.Table) + " ADD COLUMN " + Column(addColumn.Column);
                    if (addColumn.Column.IsNullable == false)
                    {
                        sql += " DEFAULT " + Literal(addColumn.Column.DefaultValue ?? addColumn.Column.ClrDefaultValue);
                    }
                    return new[] { sql };
                // Every alter gives no SQL here, whatever it changes, while SQL Server Compact's
                // generator writes an ALTER TABLE ... ALTER COLUMN statement.
                case AlterColumnOperation _:
                    // Here only string lengths change: SQLite does not enforce them, EF's validation does.
                    return Enumerable.Empty<string>();
                case CreateIndexOperation createIndex:
                    // Index names are per database in SQLite, so they are qualified with their table.
                    return new[] { "CREATE " + (createIndex.IsUnique ? "UNIQUE " : "") + "INDEX " + Quote(Name(createIndex.Table) + "_" + createIndex.Name) + " ON " + Table(createIndex.Table) + " (" + QuoteAll(createIndex.Columns) + ")" };
                case AddForeignKeyOperation addForeignKey:
                    // SQLite cannot add a constraint to an existing table: the cascade is a trigger.
                    if (!addForeignKey.CascadeDelete)
                    {
                        return Enumerable.Empty<string>();
                    }
                    IEnumerable<string> matches = addForeignKey.DependentColumns.Select((c, i) => Quote(c) + " = OLD." + Quote(addForeignKey.PrincipalColumns[i]));
                    return new[] { "CREATE TRIGGER " + Quote(addForeignKey.Name) + " AFTER DELETE ON " + Table(addForeignKey.PrincipalTable) + " FOR EACH ROW BEGIN DELETE FROM " + Table(addForeignKey.DependentTable) + " WHERE " + string.Join(" AND ", matches) + "; END" };
                case HistoryOperation history:
                    return history.CommandTrees.Cast<DbInsertCommandTree>().Select(Insert);
                // Any other operation, such as a drop, throws here, while SQL Server Compact's
                // generator writes SQL for it.
                default:
                    throw new NotSupportedException(operation.GetType().Name);
            }
        }

        private string Insert(DbInsertCommandTree tree)
        {
            // A migration statement is SQL text alone, so EF's history row is written as literals.
            var target = ((DbScanExpression)tree.Target.Expression).Target;
            var clauses = tree.SetClauses.Cast<DbSetClause>().ToList();
            return "INSERT INTO " + Quote(target.Table ?? target.Name) + " (" + QuoteAll(clauses.Select(c => ((DbPropertyExpression)c.Property).Property.Name)) + ") VALUES (" + string.Join(", ", clauses.Select(c => Literal(((DbConstantExpression)c.Value).Value))) + ")";
        }

        private string Column(ColumnModel column)
        {
            string storeType = column.StoreType ?? ProviderManifest.GetStoreType(column.TypeUsage).EdmType.Name;
            if (column.MaxLength != null)
            {
                storeType += "(" + column.MaxLength + ")";
            }
            return Quote(column.Name) + " " + storeType + (column.IsNullable == false ? " NOT NULL" : "");
        }

        private static string Literal(object value)
        {
            switch (value)
            {
                case string text:
                    return "'" + text.Replace("'", "''") + "'";
                case byte[] bytes:
                    return "X'" + Convert.ToHexString(bytes) + "'";
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        // EF names tables "dbo.Name"; SQLite has no such schema.
        private static string Name(string table)
        {
            return table.StartsWith("dbo.") ? table.Substring(4) : table;
        }

        private static string Table(string table)
        {
            return Quote(Name(table));
        }

        private static string QuoteAll(IEnumerable<string> names)
        {
            return string.Join(", ", names.Select(Quote));
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
