/*
 * Builds a T-SQL batch that looks up a column's default constraint in sys.default_constraints and
 * drops it only when one exists, then hands the batch to the caller-supplied executor.
 */
using System.Data.Entity.Migrations;
using System;

namespace Lanritra.Data.Migrations
{
	public static class MigrationExtensions
	{
		public static void DropDefaultConstraint(this DbMigration @this, string tableName, string columnName, Action<string, bool, object> executeSQL)
		{
			// A hyphen-free GUID makes the variable names unique, so several such batches in one
			// script never redeclare a variable.
			var constraint_ = string.Format("@constraint_{0}", Guid.NewGuid().ToString("N"));
			// Single quotes are doubled so the names fit inside the SQL literals.
			var specification_drop_constraint = string.Format(@"
				DECLARE {0} nvarchar(258)
				DECLARE {0}_table nvarchar(520)
				SELECT {0} = QUOTENAME(name), {0}_table = QUOTENAME(OBJECT_SCHEMA_NAME(parent_object_id)) + '.' + QUOTENAME(OBJECT_NAME(parent_object_id))
				FROM sys.default_constraints
				WHERE parent_object_id = object_id(N'{1}')
				AND col_name(parent_object_id, parent_column_id) = '{2}';
				IF {0} IS NOT NULL
					EXECUTE('ALTER TABLE ' + {0}_table + ' DROP CONSTRAINT ' + {0})", constraint_, tableName?.Replace("'", "''"), columnName?.Replace("'", "''"));
			executeSQL(specification_drop_constraint, false, null);
		}
	}
}
