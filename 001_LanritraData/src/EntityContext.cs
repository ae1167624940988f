/*
 * Exposes one DbSet for each entity class in Lanritra.Data.Entities, each the entry point for
 * querying and tracking the rows of its table. Each class appears in exactly one set, including
 * the look-alike pairs such as LicenceLog and LicenceNo.
 */
using System.Data.Entity;
using System.Data.SqlClient;
using Lanritra.Data.Entities;

namespace Lanritra.Data
{
    public partial class EntityContext
    {
        /// <summary>
        /// LicenceLogs and LicenceNos hold classes with identical columns; the set a row is added
        /// to decides its table.
        /// </summary>
        public DbSet<LicenceLog> LicenceLogs { get; set; }
        public DbSet<LicenceNo> LicenceNos { get; set; }
        public DbSet<LicenceMessage> LicenceMessages { get; set; }
        public DbSet<LicenceMessageLog> LicenceMessageLogs { get; set; }
        public DbSet<LicenceMessageNo> LicenceMessageNos { get; set; }
        public DbSet<LicenceReplayLog> LicenceReplayLogs { get; set; }
        public DbSet<LicenceReplayNo> LicenceReplayNos { get; set; }
        public DbSet<LicenceXdMessage> LicenceXdMessages { get; set; }
        public DbSet<MessageLog> MessageLogs { get; set; }
        public DbSet<SmsLog> SmsLogs { get; set; }
        public DbSet<W_Access_Host> W_Access_Hosts { get; set; }
        public DbSet<W_Access_Host_Count> W_Access_Host_Counts { get; set; }
        public DbSet<W_Access_User> W_Access_Users { get; set; }
        public DbSet<W_Access_User_Count> W_Access_User_Counts { get; set; }
        public DbSet<W_Config_Md5> W_Config_Md5s { get; set; }
        public DbSet<W_Config_Page> W_Config_Pages { get; set; }
        public DbSet<W_Log> W_Logs { get; set; }
        public DbSet<W_Manager_Role> W_Manager_Roles { get; set; }
        public DbSet<W_Manager_User> W_Manager_Users { get; set; }
        public DbSet<Permission> Permissions { get; set; }
        public DbSet<PermissionUser> PermissionUsers { get; set; }
        public DbSet<Dealer> Dealers { get; set; }
        /// <summary>
        /// Code reaches the Educe table through the property named Educees; renaming a property
        /// changes that access path, not the table.
        /// </summary>
        public DbSet<Educe> Educees { get; set; }
        public DbSet<UploadLog> UploadLogs { get; set; }
    }
}
