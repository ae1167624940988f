/*
 * Maps each database table of the program to a plain entity class for Entity Framework, with data
 * annotations setting the key, the SQL column type and the length limits. [Key] marks the primary
 * key, and DatabaseGeneratedOption.Identity lets the database assign it on insert.
 * [Column(TypeName = "VARCHAR")] stores a string without Unicode and NVARCHAR with it, and
 * [StringLength] caps the length during validation. Rows refer to each other only through plain
 * integer or string values such as PermissionUserId or role. No navigation property or foreign key
 * ties the classes together, so nothing here stops an id that points at no row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.SqlClient;

namespace Lanritra.Data.Entities
{
    /// <summary>
    /// Holds one licence entry: the text SvnName, a run of required integers and the two free-text
    /// payloads Ini and ExtData. Every property is required, so Ini and ExtData need non-empty
    /// strings to pass validation before a save.
    /// </summary>
    public class LicenceLog
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// VARCHAR keeps SvnName non-Unicode, so characters the database code page cannot represent
        /// are not stored as entered.
        /// </summary>
        [Column(TypeName = "VARCHAR")]
        [Required]
        public string SvnName { get; set; }
        /// <summary>
        /// [Required] on an int checks nothing, because an int is never null, so an unset SerialNo
        /// is saved as 0 rather than rejected; the same holds for every int and bool marked
        /// [Required] below.
        /// </summary>
        [Required]
        public int SerialNo { get; set; }
        [Required]
        public int ApplicationDate { get; set; }
        [Required]
        public int State { get; set; }
        [Required]
        public int Htdm { get; set; }
        [Required]
        public int Kdsl { get; set; }
        [Required]
        public int Dldm { get; set; }
        [Required]
        public int Dz { get; set; }
        [Required]
        public int Jc { get; set; }
        [Required]
        public int YearLimit { get; set; }
        /// <summary>
        /// Ini has no Column attribute, so it maps to a Unicode string column with no length cap.
        /// </summary>
        [Required]
        public string Ini { get; set; }
        [Required]
        public string ExtData { get; set; }
    }

    /// <summary>
    /// Carries exactly the same properties as LicenceLog but maps to its own table; a property
    /// added to one class is not reflected in the other.
    /// </summary>
    public class LicenceNo
    {
        [Key]
        public int Id { get; set; }
        [Column(TypeName = "VARCHAR")]
        [Required]
        public string SvnName { get; set; }
        [Required]
        public int SerialNo { get; set; }
        [Required]
        public int ApplicationDate { get; set; }
        [Required]
        public int State { get; set; }
        [Required]
        public int Htdm { get; set; }
        [Required]
        public int Kdsl { get; set; }
        [Required]
        public int Dldm { get; set; }
        [Required]
        public int Dz { get; set; }
        [Required]
        public int Jc { get; set; }
        [Required]
        public int YearLimit { get; set; }
        [Required]
        public string Ini { get; set; }
        [Required]
        public string ExtData { get; set; }
    }

    /// <summary>
    /// Id is the primary key, while LicenceMessageId is an ordinary int with no unique constraint
    /// here, so several rows may share one LicenceMessageId.
    /// </summary>
    public class LicenceMessage
    {
        [Key]
        public int Id { get; set; }
        [Required]
        public int LicenceMessageId { get; set; }
        [Required]
        public DateTimeOffset SendTime { get; set; }
        /// <summary>
        /// ConfirmTime is a non-nullable DateTimeOffset, so every row carries a value; left unset
        /// it holds default(DateTimeOffset) rather than null.
        /// </summary>
        [Required]
        public DateTimeOffset ConfirmTime { get; set; }
        /// <summary>
        /// The Msg* integers carry no range attribute, so any int, negatives included, passes
        /// validation.
        /// </summary>
        [Required]
        public int MsgHtdm { get; set; }
        [Required]
        public int MsgKdsl { get; set; }
        [Required]
        public int MsgDz { get; set; }
        [Required]
        public int MsgJc { get; set; }
        [Required]
        public int MsgTel { get; set; }
        [Required]
        public int MsgMobile { get; set; }
        [Required]
        public int MsgBz { get; set; }
        [Required]
        public int MsgXscw { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string Message { get; set; }
        /// <summary>
        /// Reply is required, so a non-empty string must be set before any save.
        /// </summary>
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string Reply { get; set; }
    }

    /// <summary>
    /// Same shape as LicenceMessage, stored in a separate table with its own Id key.
    /// </summary>
    public class LicenceMessageLog
    {
        [Key]
        public int Id { get; set; }
        [Required]
        public int LicenceMessageId { get; set; }
        [Required]
        public DateTimeOffset SendTime { get; set; }
        [Required]
        public DateTimeOffset ConfirmTime { get; set; }
        [Required]
        public int MsgHtdm { get; set; }
        [Required]
        public int MsgKdsl { get; set; }
        [Required]
        public int MsgDz { get; set; }
        [Required]
        public int MsgJc { get; set; }
        [Required]
        public int MsgTel { get; set; }
        [Required]
        public int MsgMobile { get; set; }
        [Required]
        public int MsgBz { get; set; }
        [Required]
        public int MsgXscw { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string Message { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string Reply { get; set; }
    }

    /// <summary>
    /// A third copy of the LicenceMessage shape in its own table; the three classes share no base
    /// type, so a new column has to be added to each separately.
    /// </summary>
    public class LicenceMessageNo
    {
        [Key]
        public int Id { get; set; }
        [Required]
        public int LicenceMessageId { get; set; }
        [Required]
        public DateTimeOffset SendTime { get; set; }
        [Required]
        public DateTimeOffset ConfirmTime { get; set; }
        [Required]
        public int MsgHtdm { get; set; }
        [Required]
        public int MsgKdsl { get; set; }
        [Required]
        public int MsgDz { get; set; }
        [Required]
        public int MsgJc { get; set; }
        [Required]
        public int MsgTel { get; set; }
        [Required]
        public int MsgMobile { get; set; }
        [Required]
        public int MsgBz { get; set; }
        [Required]
        public int MsgXscw { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string Message { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string Reply { get; set; }
    }

    /// <summary>
    /// Keyed by LicenceMessageId alone, so the table holds at most one row per message id;
    /// inserting a second row with an id already present fails with a primary-key violation.
    /// </summary>
    public class LicenceReplayLog
    {
        [Key]
        public int LicenceMessageId { get; set; }
        [Required]
        public DateTimeOffset SendTime { get; set; }
        [Required]
        public DateTimeOffset ConfirmTime { get; set; }
        [Required]
        public int Htdm { get; set; }
        [Required]
        public int Kdsl { get; set; }
        [Required]
        public int Dz { get; set; }
        [Required]
        public int Jc { get; set; }
        [Required]
        public int Scjy { get; set; }
        [Required]
        public int Xsjy { get; set; }
        [Required]
        public int Spjy { get; set; }
        [Required]
        public int Wjjy { get; set; }
        [Required]
        public int Yljy { get; set; }
        [Required]
        public int Other { get; set; }
    }

    /// <summary>
    /// Same columns and the same one-row-per-LicenceMessageId rule as LicenceReplayLog, in a
    /// separate table.
    /// </summary>
    public class LicenceReplayNo
    {
        [Key]
        public int LicenceMessageId { get; set; }
        [Required]
        public DateTimeOffset SendTime { get; set; }
        [Required]
        public DateTimeOffset ConfirmTime { get; set; }
        [Required]
        public int Htdm { get; set; }
        [Required]
        public int Kdsl { get; set; }
        [Required]
        public int Dz { get; set; }
        [Required]
        public int Jc { get; set; }
        [Required]
        public int Scjy { get; set; }
        [Required]
        public int Xsjy { get; set; }
        [Required]
        public int Spjy { get; set; }
        [Required]
        public int Wjjy { get; set; }
        [Required]
        public int Yljy { get; set; }
        [Required]
        public int Other { get; set; }
    }

    /// <summary>
    /// Keyed by LicenceMessageId; Reply and Message are both required VARCHAR, so each needs a
    /// non-empty value and is stored without Unicode.
    /// </summary>
    public class LicenceXdMessage
    {
        [Key]
        public int LicenceMessageId { get; set; }
        [Required]
        public DateTimeOffset ReceiveTime { get; set; }
        [Required]
        public DateTimeOffset HandleTime { get; set; }
        [Required]
        public int XdNo { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string Reply { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string Message { get; set; }
    }

    /// <summary>
    /// Every string here is a required VARCHAR with no length attribute, so each one, Remark and
    /// Fee included, must be non-empty to save. SpServerPort and WaitMax are plain ints with no
    /// range check, so a port of 0 or 70000 is accepted.
    /// </summary>
    public class MessageLog
    {
        [Key]
        public int Id { get; set; }
        [Required]
        public DateTimeOffset SendTime { get; set; }
        [Required]
        public DateTimeOffset ConfirmTime { get; set; }
        [Required]
        public int MsgLogType { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string FileName { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string Message { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string SpServerName { get; set; }
        [Required]
        public int SpServerPort { get; set; }
        [Required]
        public int WaitMax { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string FileForCode { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string UserName { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string Password { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string TelNo { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string RuleIdentifier { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string Title { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string UserCode { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string SndCode { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string FileType { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string Fee { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string Rule { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string Remark { get; set; }
        [Required]
        public int MsgState { get; set; }
    }

    /// <summary>
    /// Length limits are enforced by validation before the database is reached: a 71-character
    /// SmsContent or a 21-character SmsPhone fails the save.
    /// </summary>
    public class SmsLog
    {
        [Key]
        public int Id { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string SmsType { get; set; }
        [Required]
        public DateTimeOffset SendTime { get; set; }
        [Required]
        public DateTimeOffset AckTime { get; set; }
        [Required]
        public int ApiSuccessCount { get; set; }
        [Required]
        public int ApiFailCount { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(20)]
        public string SmsObjectName { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(20)]
        public string SmsPhone { get; set; }
        /// <summary>
        /// NVARCHAR keeps the content Unicode, and the limit of 70 counts characters, not bytes.
        /// </summary>
        [Required]
        [Column(TypeName = "NVARCHAR")]
        [StringLength(70)]
        public string SmsContent { get; set; }
        [Required]
        [Column(TypeName = "NVARCHAR")]
        [StringLength(100)]
        public string HandleMessage { get; set; }
    }

    /// <summary>
    /// id is assigned by the database on insert; ip carries no unique constraint, so the same
    /// address may appear in several rows.
    /// </summary>
    public class W_Access_Host
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int id { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(64)]
        public string ip { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(512)]
        public string note { get; set; }
        [Required]
        public int state { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(64)]
        public string user { get; set; }
        [Required]
        public int addtime { get; set; }
    }

    /// <summary>
    /// ip is itself the primary key, so the table holds one row per address and a second insert for
    /// the same ip fails; the counts for an address therefore live in a single row.
    /// </summary>
    public class W_Access_Host_Count
    {
        [Key]
        [Column(TypeName = "VARCHAR")]
        [StringLength(64)]
        public string ip { get; set; }
        [Required]
        public int sum_count { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(64)]
        public string session_id { get; set; }
    }

    /// <summary>
    /// username is limited to 64 characters but is not the key and has no unique constraint;
    /// password is NVARCHAR with no length cap.
    /// </summary>
    public class W_Access_User
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int id { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(64)]
        public string username { get; set; }
        [Required]
        [Column(TypeName = "NVARCHAR")]
        public string password { get; set; }
        [Required]
        public int state { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(512)]
        public string note { get; set; }
        [Required]
        public int create_date { get; set; }
        [Required]
        public int start_date { get; set; }
        [Required]
        public int end_date { get; set; }
        [Required]
        public int longin_num { get; set; }
        [Required]
        public int pass_wrong_num { get; set; }
    }

    /// <summary>
    /// Keyed by an identity id rather than by username, so several rows may exist for one username;
    /// username itself is VARCHAR with no length limit, unlike the 64-character limit in
    /// W_Access_User.
    /// </summary>
    public class W_Access_User_Count
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int id { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string username { get; set; }
        [Required]
        public int sum_count { get; set; }
        [Required]
        public int stime { get; set; }
        [Required]
        public int etime { get; set; }
        [Required]
        public int last_count { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(64)]
        public string session_id { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(64)]
        public string last_site_login { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(64)]
        public string last_site_title { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(256)]
        public string last_site { get; set; }
        [Required]
        public int last_login_time { get; set; }
        [Required]
        public int last_count_time { get; set; }
        [Required]
        public int pass_wrong_count { get; set; }
        [Required]
        public int wrong_pass_flag { get; set; }
    }

    /// <summary>
    /// title is capped at 128 characters, while type and file are VARCHAR with no length limit, and
    /// all four non-key fields are required.
    /// </summary>
    public class W_Config_Md5
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int id { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(128)]
        public string title { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string type { get; set; }
        [Required]
        public int status { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string file { get; set; }
    }

    /// <summary>
    /// Holds a single required integer, listpage, besides the identity key.
    /// </summary>
    public class W_Config_Page
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int id { get; set; }
        [Required]
        public int listpage { get; set; }
    }

    /// <summary>
    /// Only realname and note are NVARCHAR, so only they keep Unicode; note accepts up to 1024
    /// characters, and the other strings are VARCHAR.
    /// </summary>
    public class W_Log
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int id { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        public string sessionid { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(128)]
        public string handle { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(64)]
        public string username { get; set; }
        [Required]
        [Column(TypeName = "NVARCHAR")]
        [StringLength(64)]
        public string realname { get; set; }
        [Required]
        [Column(TypeName = "NVARCHAR")]
        [StringLength(1024)]
        public string note { get; set; }
        [Required]
        public int result { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(64)]
        public string site { get; set; }
        [Required]
        public int stime { get; set; }
    }

    /// <summary>
    /// Roles are identified by an identity id, but role is a separate 64-character string with no
    /// unique constraint here.
    /// </summary>
    public class W_Manager_Role
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int id { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(64)]
        public string role { get; set; }

        [Required]
        public int level { get; set; }
        [Required]
        public int type { get; set; }
        [Required]
        public int state { get; set; }

        [Required]
        [Column(TypeName = "NVARCHAR")]
        [StringLength(512)]
        public string describe { get; set; }
    }

    /// <summary>
    /// username is the string primary key, so each user name exists once and a second insert with
    /// it fails; role is a plain string, tied to W_Manager_Role only by matching values.
    /// </summary>
    public class W_Manager_User
    {
        [Key]
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(64)]
        public string username { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(64)]
        public string password { get; set; }
        [Required]
        [Column(TypeName = "NVARCHAR")]
        [StringLength(64)]
        public string realname { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(64)]
        public string dept { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(64)]
        public string role { get; set; }
        [Required]
        public int state { get; set; }
        [Required]
        [Column(TypeName = "NVARCHAR")]
        [StringLength(512)]
        public string remark { get; set; }
        [Required]
        [Column(TypeName = "VARCHAR")]
        [StringLength(64)]
        public string registor { get; set; }
        [Required]
        public int create_time { get; set; }
        [Required]
        public int create_date { get; set; }
        [Required]
        public int login_num { get; set; }
        [Required]
        public int user_level { get; set; }
        [Required]
        public int type { get; set; }
    }

    /// <summary>
    /// UserId is the key without a DatabaseGenerated attribute, and the initial migration creates
    /// it as a non-identity column, so an insert has to supply its own UserId and a duplicate one
    /// is rejected.
    /// </summary>
    public class Permission
    {
        [Key]
        public int UserId { get; set; }

        [Required]
        public string UserName { get; set; }

        [Required]
        public string Password { get; set; }

        [Required]
        public int UserLeave { get; set; }

        [Required]
        public int Role { get; set; }

        [Required]
        public int Permissions { get; set; }

        [Required]
        public string AllRemark { get; set; }

        [Required]
        public int Status { get; set; }

        [Required]
        public string CpCode { get; set; }

        [Required]
        public string Email { get; set; }

        [Required]
        public string Mobile { get; set; }

        /// <summary>
        /// Deleted and IsCpEncrypt are bools, so [Required] never fails on them; an object built
        /// without setting them saves false.
        /// </summary>
        [Required]
        public bool Deleted { get; set; }

        [Required]
        public bool IsCpEncrypt { get; set; }
    }

    /// <summary>
    /// UserId is generated by the database; UserName is limited to 256 characters, while Password
    /// has no length limit.
    /// </summary>
    public class PermissionUser
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int UserId { get; set; }

        [Required]
        [StringLength(256)]
        public string UserName { get; set; }

        [Required]
        public string Password { get; set; }

        [Required]
        public int Type { get; set; }
    }

    /// <summary>
    /// PermissionUserId is a plain int, not a foreign key, so a dealer row may name a
    /// PermissionUser id that does not exist. Nothing here fills CreateDate and UpdateDate, so they
    /// stay default(DateTimeOffset) if unset.
    /// </summary>
    public class Dealer
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        [Required]
        public int PermissionUserId { get; set; }

        [Required]
        public DateTimeOffset CreateDate { get; set; }

        [Required]
        public DateTimeOffset UpdateDate { get; set; }

        [Required]
        public string Name { get; set; }

        [Required]
        public string Address { get; set; }

        [Required]
        public string PostCode { get; set; }

        [Required]
        public string ContactName { get; set; }

        [Required]
        public string ContactPhone { get; set; }
    }

    /// <summary>
    /// Holds integer counters keyed by an identity Id; PermissionUserId is not unique, so one user
    /// may have several rows.
    /// </summary>
    public class Educe
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        [Required]
        public int PermissionUserId { get; set; }

        [Required]
        public DateTimeOffset CreateDate { get; set; }

        [Required]
        public DateTimeOffset UpdateDate { get; set; }

        [Required]
        public int JcCount { get; set; }

        [Required]
        public int DzCount { get; set; }

        [Required]
        public int DldmCount { get; set; }

        [Required]
        public int CpDataCount { get; set; }

        [Required]
        public int GysDataCount { get; set; }

        [Required]
        public int ExcelCount { get; set; }

        [Required]
        public int TxtCount { get; set; }
    }

    /// <summary>
    /// Pairs a success count and an error count for each of Jc, Dz and Dldm in every row; the
    /// counts are independent ints, and nothing here ties them to the Educe counters.
    /// </summary>
    public class UploadLog
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        [Required]
        public int PermissionUserId { get; set; }

        [Required]
        public DateTimeOffset CreateDate { get; set; }

        [Required]
        public DateTimeOffset UpdateDate { get; set; }

        [Required]
        public int JcSuccessCount { get; set; }

        [Required]
        public int JcErrorCount { get; set; }

        [Required]
        public int DzSuccessCount { get; set; }

        [Required]
        public int DzErrorCount { get; set; }

        [Required]
        public int DldmSuccessCount { get; set; }

        [Required]
        public int DldmErrorCount { get; set; }
    }
}
