// Stand-in for WebMatrix.WebData's SimpleRoleProvider, which no package registry serves here.
// Written from its callers (Lanritra.Data: Migrations/Configuration's seed, through System.Web.Security.Roles):
// roles live in webpages_Roles, their users in webpages_UsersInRoles by the user ids that WebSecurity finds,
// over WebSecurity's connection.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Web.Security;

namespace WebMatrix.WebData
{
    public class SimpleRoleProvider : RoleProvider
    {
        public override string ApplicationName { get; set; }

        public override bool RoleExists(string roleName)
        {
            return Convert.ToInt32(WebSecurity.Execute(cmd => cmd.ExecuteScalar(), "SELECT COUNT(*) FROM dbo.webpages_Roles WHERE RoleName = @p0", roleName)) > 0;
        }

        public override void CreateRole(string roleName)
        {
            WebSecurity.Execute(cmd => cmd.ExecuteNonQuery(), "INSERT INTO dbo.webpages_Roles (RoleName) VALUES (@p0)", roleName);
        }

        public override string[] GetRolesForUser(string username)
        {
            return (string[]) WebSecurity.Execute(cmd =>
                {
                    var roles = new List<string>();
                    using (DbDataReader reader = cmd.ExecuteReader())
                        while (reader.Read())
                            roles.Add(reader.GetString(0));
                    return roles.ToArray();
                },
                "SELECT r.RoleName FROM dbo.webpages_UsersInRoles ur INNER JOIN dbo.webpages_Roles r ON r.RoleId = ur.RoleId WHERE ur.UserId = @p0",
                WebSecurity.GetUserId(username));
        }

        public override void AddUsersToRoles(string[] usernames, string[] roleNames)
        {
            foreach (string username in usernames)
                foreach (string roleName in roleNames)
                    WebSecurity.Execute(cmd => cmd.ExecuteNonQuery(),
                        "INSERT INTO dbo.webpages_UsersInRoles (UserId, RoleId) SELECT @p0, RoleId FROM dbo.webpages_Roles WHERE RoleName = @p1",
                        WebSecurity.GetUserId(username), roleName);
        }

        /// <summary>
        /// These six members throw NotSupportedException in this stub, whereas WebMatrix's
        /// SimpleRoleProvider answers them from its role tables; only RoleExists, CreateRole,
        /// GetRolesForUser and AddUsersToRoles work here.
        /// </summary>
        public override bool IsUserInRole(string username, string roleName) { throw new NotSupportedException(); }

        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole) { throw new NotSupportedException(); }

        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames) { throw new NotSupportedException(); }

        public override string[] GetUsersInRole(string roleName) { throw new NotSupportedException(); }

        public override string[] GetAllRoles() { throw new NotSupportedException(); }

        public override string[] FindUsersInRole(string roleName, string usernameToMatch) { throw new NotSupportedException(); }
    }
}
