// Stand-in for WebMatrix.WebData (WebSecurity), which no package registry serves here.
// Written from its callers (Lanritra.Data: ModelContext, Migrations/Configuration, Migrations/MembershipForeignKey):
// users live in the application's own user table, named when the connection is initialized; their accounts
// (password hashes) in webpages_Membership. A plain stand-in: no sign-in, no cookies, no tokens sent anywhere.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.Common;
using System.Linq;
using System.Security.Cryptography;

namespace WebMatrix.WebData
{
    public static class WebSecurity
    {
        private static ConnectionStringSettings _connectionString;
        private static string _userTable, _userIdColumn, _userNameColumn;

        public static void InitializeDatabaseConnection(string connectionStringName, string userTableName, string userIdColumn, string userNameColumn, bool autoCreateTables)
        {
            if (_connectionString != null)
                throw new InvalidOperationException("WebSecurity.InitializeDatabaseConnection can be called only once.");
            _connectionString = ConfigurationManager.ConnectionStrings[connectionStringName];
            _userTable = userTableName;
            _userIdColumn = userIdColumn;
            _userNameColumn = userNameColumn;
            // With autoCreateTables this stub creates only webpages_Membership, whereas
            // WebMatrix's WebSecurity also creates the named user table and the role tables when
            // they are missing.
            if (autoCreateTables)
                Execute(cmd => cmd.ExecuteNonQuery(),
                    "IF OBJECT_ID(N'dbo.webpages_Membership') IS NULL CREATE TABLE dbo.webpages_Membership (" +
                    "UserId int NOT NULL PRIMARY KEY, CreateDate datetime NULL, ConfirmationToken nvarchar(128) NULL, IsConfirmed bit NULL DEFAULT 0, " +
                    "LastPasswordFailureDate datetime NULL, PasswordFailuresSinceLastSuccess int NOT NULL DEFAULT 0, Password nvarchar(128) NOT NULL, " +
                    "PasswordChangedDate datetime NULL, PasswordSalt nvarchar(128) NOT NULL, PasswordVerificationToken nvarchar(128) NULL, " +
                    "PasswordVerificationTokenExpirationDate datetime NULL)");
        }

        /// <summary>The user's id, or -1 when there is no such user.</summary>
        public static int GetUserId(string userName)
        {
            object id = Execute(cmd => cmd.ExecuteScalar(),
                "SELECT [" + _userIdColumn + "] FROM [" + _userTable + "] WHERE [" + _userNameColumn + "] = @p0", userName);
            return id == null || id is DBNull ? -1 : Convert.ToInt32(id);
        }

        public static bool UserExists(string userName)
        {
            return GetUserId(userName) != -1;
        }

        /// <summary>
        /// Adds a user row (the name and the given column values) and its account, confirmed.
        /// </summary>
        public static void CreateUserAndAccount(string userName, string password, object propertyValues = null)
        {
            var values = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>(_userNameColumn, userName) };
            if (propertyValues != null)
                values.AddRange(TypeDescriptor.GetProperties(propertyValues).Cast<PropertyDescriptor>().Select(p => new KeyValuePair<string, object>(p.Name, p.GetValue(propertyValues))));
            Execute(cmd => cmd.ExecuteNonQuery(),
                "INSERT INTO [" + _userTable + "] (" + string.Join(", ", values.Select(kv => "[" + kv.Key + "]")) + ") VALUES (" +
                string.Join(", ", values.Select((kv, i) => "@p" + i)) + ")", values.Select(kv => kv.Value).ToArray());

            Execute(cmd => cmd.ExecuteNonQuery(),
                "INSERT INTO dbo.webpages_Membership (UserId, CreateDate, IsConfirmed, PasswordFailuresSinceLastSuccess, Password, PasswordChangedDate, PasswordSalt) " +
                "VALUES (@p0, @p1, 1, 0, @p2, @p1, N'')",
                GetUserId(userName), DateTime.UtcNow, HashPassword(password));
        }

        private static string HashPassword(string password)
        {
            using (var kdf = new Rfc2898DeriveBytes(password, 16, 1000))
                return Convert.ToBase64String(new byte[] { 0 }.Concat(kdf.Salt).Concat(kdf.GetBytes(32)).ToArray());
        }

        internal static object Execute(Func<DbCommand, object> run, string sql, params object[] args)
        {
            if (_connectionString == null)
                throw new InvalidOperationException("Call WebSecurity.InitializeDatabaseConnection first.");
            DbProviderFactory factory = DbProviderFactories.GetFactory(string.IsNullOrEmpty(_connectionString.ProviderName) ? "System.Data.SqlClient" : _connectionString.ProviderName);
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = _connectionString.ConnectionString;
                connection.Open();
                using (DbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < args.Length; i++)
                    {
                        DbParameter p = cmd.CreateParameter();
                        p.ParameterName = "@p" + i;
                        p.Value = args[i] ?? DBNull.Value;
                        cmd.Parameters.Add(p);
                    }
                    return run(cmd);
                }
            }
        }
    }
}
