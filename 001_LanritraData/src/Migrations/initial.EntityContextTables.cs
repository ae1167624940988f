/*
 * Creates the first schema: 22 tables covering permissions, licences with their messages and
 * replies, SMS and message logs, and the W_ access, configuration, log and manager tables. Up
 * builds each table with a single-column primary key and declares no foreign keys or indexes, so
 * no dependency fixes the table order inside Up. Strings default to Unicode nvarchar, unicode:
 * false makes them varchar, and a string without maxLength is stored as (max). Down drops every
 * table Up created, in reverse order, and their data goes with them.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class initial : DbMigration
    {
        /// <summary>
        /// Runs when the database is migrated up to this migration; each CreateTable fails if a
        /// table of that name already exists, and no existing data is read or converted.
        /// </summary>
        public override void Up()
        {
            // UserId is not an identity column, so inserts must supply it and a repeated UserId
            // violates the key; UserName and Password have no length limit here.
            CreateTable(
                "dbo.Permission",
                c => new
                    {
                        UserId = c.Int(nullable: false),
                        UserName = c.String(nullable: false),
                        Password = c.String(nullable: false),
                        Role = c.Int(nullable: false),
                        Permissions = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.UserId);
            
            // UserId is an identity generated by the database on insert, unlike Permission.UserId;
            // the table starts with an uncapped UserName and an int Role.
            CreateTable(
                "dbo.PermissionUser",
                c => new
                    {
                        UserId = c.Int(nullable: false, identity: true),
                        UserName = c.String(nullable: false),
                        Role = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.UserId);
            
            // LicenceLogId is the identity key; SvnName is an nvarchar capped at 128 characters,
            // Ini and ExtData are varchar(max) holding non-Unicode text of any length, and the int
            // columns are all non-null.
            CreateTable(
                "dbo.LicenceLog",
                c => new
                    {
                        LicenceLogId = c.Int(nullable: false, identity: true),
                        SvnName = c.String(nullable: false, maxLength: 128),
                        SerialNo = c.Int(nullable: false),
                        ApplicationDate = c.Int(nullable: false),
                        State = c.Int(nullable: false),
                        Htdm = c.Int(nullable: false),
                        Kdsl = c.Int(nullable: false),
                        Dldm = c.Int(nullable: false),
                        Dz = c.Int(nullable: false),
                        Jc = c.Int(nullable: false),
                        YearLimit = c.Int(nullable: false),
                        Ini = c.String(nullable: false, unicode: false),
                        ExtData = c.String(nullable: false, unicode: false),
                    })
                .PrimaryKey(t => t.LicenceLogId);
            
            // Same columns as LicenceLog, including an identity key that is also named
            // LicenceLogId, but in its own table with its own numbering.
            CreateTable(
                "dbo.LicenceNo",
                c => new
                    {
                        LicenceLogId = c.Int(nullable: false, identity: true),
                        SvnName = c.String(nullable: false, maxLength: 128),
                        SerialNo = c.Int(nullable: false),
                        ApplicationDate = c.Int(nullable: false),
                        State = c.Int(nullable: false),
                        Htdm = c.Int(nullable: false),
                        Kdsl = c.Int(nullable: false),
                        Dldm = c.Int(nullable: false),
                        Dz = c.Int(nullable: false),
                        Jc = c.Int(nullable: false),
                        YearLimit = c.Int(nullable: false),
                        Ini = c.String(nullable: false, unicode: false),
                        ExtData = c.String(nullable: false, unicode: false),
                    })
                .PrimaryKey(t => t.LicenceLogId);
            
            // Every Dealer string has a cap, so a 9-character PostCode or a 129-character
            // ContactName is rejected by the database; Address allows up to 1024 characters.
            CreateTable(
                "dbo.Dealer",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        PermissionUserId = c.Int(nullable: false),
                        CreateDate = c.DateTimeOffset(nullable: false, precision: 7),
                        UpdateDate = c.DateTimeOffset(nullable: false, precision: 7),
                        Name = c.String(nullable: false, maxLength: 512),
                        Address = c.String(nullable: false, maxLength: 1024),
                        PostCode = c.String(nullable: false, maxLength: 8),
                        ContactName = c.String(nullable: false, maxLength: 128),
                        ContactPhone = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.Id);
            
            // Id is the key but not an identity, so each insert must carry an Id chosen by the
            // caller, and reusing one fails; LicenceNoId is a plain non-null int that no foreign
            // key checks against LicenceNo.
            CreateTable(
                "dbo.LicenceMessage",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        LicenceNoId = c.Int(nullable: false),
                        SendTime = c.DateTimeOffset(nullable: false, precision: 7),
                        ConfirmTime = c.DateTimeOffset(nullable: false, precision: 7),
                        MsgHtdm = c.Int(nullable: false),
                        MsgKdsl = c.Int(nullable: false),
                        MsgDz = c.Int(nullable: false),
                        MsgJc = c.Int(nullable: false),
                        MsgTel = c.Int(nullable: false),
                        MsgMobile = c.Int(nullable: false),
                        MsgBz = c.Int(nullable: false),
                        MsgXscw = c.Int(nullable: false),
                        Message = c.String(nullable: false),
                        Reply = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Same layout and non-identity Id key as LicenceMessage; its rows are not linked to
            // that table by any constraint.
            CreateTable(
                "dbo.LicenceMessageLog",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        LicenceNoId = c.Int(nullable: false),
                        SendTime = c.DateTimeOffset(nullable: false, precision: 7),
                        ConfirmTime = c.DateTimeOffset(nullable: false, precision: 7),
                        MsgHtdm = c.Int(nullable: false),
                        MsgKdsl = c.Int(nullable: false),
                        MsgDz = c.Int(nullable: false),
                        MsgJc = c.Int(nullable: false),
                        MsgTel = c.Int(nullable: false),
                        MsgMobile = c.Int(nullable: false),
                        MsgBz = c.Int(nullable: false),
                        MsgXscw = c.Int(nullable: false),
                        Message = c.String(nullable: false),
                        Reply = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // A third table with the LicenceMessage layout; its Id is likewise supplied on insert
            // and must be unique within this table only.
            CreateTable(
                "dbo.LicenceMessageNo",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        LicenceNoId = c.Int(nullable: false),
                        SendTime = c.DateTimeOffset(nullable: false, precision: 7),
                        ConfirmTime = c.DateTimeOffset(nullable: false, precision: 7),
                        MsgHtdm = c.Int(nullable: false),
                        MsgKdsl = c.Int(nullable: false),
                        MsgDz = c.Int(nullable: false),
                        MsgJc = c.Int(nullable: false),
                        MsgTel = c.Int(nullable: false),
                        MsgMobile = c.Int(nullable: false),
                        MsgBz = c.Int(nullable: false),
                        MsgXscw = c.Int(nullable: false),
                        Message = c.String(nullable: false),
                        Reply = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Keyed by a non-identity Id that the caller provides; LicenceNoId sits among the data
            // columns as a plain int, and the columns from Scjy to Other are non-null ints.
            CreateTable(
                "dbo.LicenceReplayLog",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        SendTime = c.DateTimeOffset(nullable: false, precision: 7),
                        ConfirmTime = c.DateTimeOffset(nullable: false, precision: 7),
                        LicenceNoId = c.Int(nullable: false),
                        Htdm = c.Int(nullable: false),
                        Kdsl = c.Int(nullable: false),
                        Dz = c.Int(nullable: false),
                        Jc = c.Int(nullable: false),
                        Scjy = c.Int(nullable: false),
                        Xsjy = c.Int(nullable: false),
                        Spjy = c.Int(nullable: false),
                        Wjjy = c.Int(nullable: false),
                        Yljy = c.Int(nullable: false),
                        Other = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Identical in layout and key to LicenceReplayLog, so its Id too is chosen by the
            // caller.
            CreateTable(
                "dbo.LicenceReplayNo",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        SendTime = c.DateTimeOffset(nullable: false, precision: 7),
                        ConfirmTime = c.DateTimeOffset(nullable: false, precision: 7),
                        LicenceNoId = c.Int(nullable: false),
                        Htdm = c.Int(nullable: false),
                        Kdsl = c.Int(nullable: false),
                        Dz = c.Int(nullable: false),
                        Jc = c.Int(nullable: false),
                        Scjy = c.Int(nullable: false),
                        Xsjy = c.Int(nullable: false),
                        Spjy = c.Int(nullable: false),
                        Wjjy = c.Int(nullable: false),
                        Yljy = c.Int(nullable: false),
                        Other = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Id is an identity here, unlike in the message and replay tables, so the database
            // numbers each inserted row; Reply and Message are nvarchar(max), and XdNo is a plain
            // int.
            CreateTable(
                "dbo.LicenceXdMessage",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ReceiveTime = c.DateTimeOffset(nullable: false, precision: 7),
                        HandleTime = c.DateTimeOffset(nullable: false, precision: 7),
                        XdNo = c.Int(nullable: false),
                        Reply = c.String(nullable: false),
                        Message = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Every string column here, Password, Rule and Remark included, is a non-null
            // nvarchar(max), so Unicode text of any length is accepted, and the database itself
            // still allows empty strings; SpServerPort and WaitMax are plain ints.
            CreateTable(
                "dbo.MessageLog",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        SendTime = c.DateTimeOffset(nullable: false, precision: 7),
                        ConfirmTime = c.DateTimeOffset(nullable: false, precision: 7),
                        MsgLogType = c.Int(nullable: false),
                        FileName = c.String(nullable: false),
                        Message = c.String(nullable: false),
                        SpServerName = c.String(nullable: false),
                        SpServerPort = c.Int(nullable: false),
                        WaitMax = c.Int(nullable: false),
                        FileForCode = c.String(nullable: false),
                        UserName = c.String(nullable: false),
                        Password = c.String(nullable: false),
                        TelNo = c.String(nullable: false),
                        RuleIdentifier = c.String(nullable: false),
                        Title = c.String(nullable: false),
                        UserCode = c.String(nullable: false),
                        SndCode = c.String(nullable: false),
                        FileType = c.String(nullable: false),
                        Fee = c.String(nullable: false),
                        Rule = c.String(nullable: false),
                        Remark = c.String(nullable: false),
                        MsgState = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // The SMS columns carry hard caps of 20 characters for SmsObjectName and SmsPhone, 70
            // for SmsContent and 100 for HandleMessage, so a 71-character SmsContent cannot be
            // inserted.
            CreateTable(
                "dbo.SmsLog",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        SmsType = c.String(nullable: false),
                        SendTime = c.DateTimeOffset(nullable: false, precision: 7),
                        AckTime = c.DateTimeOffset(nullable: false, precision: 7),
                        ApiSuccessCount = c.Int(nullable: false),
                        ApiFailCount = c.Int(nullable: false),
                        SmsObjectName = c.String(nullable: false, maxLength: 20),
                        SmsPhone = c.String(nullable: false, maxLength: 20),
                        SmsContent = c.String(nullable: false, maxLength: 70),
                        HandleMessage = c.String(nullable: false, maxLength: 100),
                    })
                .PrimaryKey(t => t.Id);
            
            // Holds only id, ip (up to 64 characters) and note (up to 512) here; nothing stops the
            // same ip being stored in several rows.
            CreateTable(
                "dbo.W_Access_Host",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        ip = c.String(nullable: false, maxLength: 64),
                        note = c.String(nullable: false, maxLength: 512),
                    })
                .PrimaryKey(t => t.id);
            
            // The key is the ip string itself, at most 64 characters, so each address has one row
            // and a repeated ip is rejected; session_id is a non-null string of up to 64
            // characters.
            CreateTable(
                "dbo.W_Access_Host_Count",
                c => new
                    {
                        ip = c.String(nullable: false, maxLength: 64),
                        sum_count = c.Int(nullable: false),
                        session_id = c.String(nullable: false, maxLength: 64),
                    })
                .PrimaryKey(t => t.ip);
            
            // password is varchar(max), and username is a 64-character nvarchar without a unique
            // constraint; the identity id is the only key, and the int date and count columns have
            // no default.
            CreateTable(
                "dbo.W_Access_User",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        username = c.String(nullable: false, maxLength: 64),
                        password = c.String(nullable: false, unicode: false),
                        state = c.Int(nullable: false),
                        note = c.String(nullable: false, maxLength: 512),
                        create_date = c.Int(nullable: false),
                        start_date = c.Int(nullable: false),
                        end_date = c.Int(nullable: false),
                        longin_num = c.Int(nullable: false),
                        pass_wrong_num = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            // username is varchar(max) with no cap, while session_id, last_site_login and
            // last_site_title are capped at 64 characters and last_site at 256; a username may
            // appear in several rows because the key is the identity id.
            CreateTable(
                "dbo.W_Access_User_Count",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        username = c.String(nullable: false, unicode: false),
                        sum_count = c.Int(nullable: false),
                        stime = c.Int(nullable: false),
                        etime = c.Int(nullable: false),
                        last_count = c.Int(nullable: false),
                        session_id = c.String(nullable: false, maxLength: 64),
                        last_site_login = c.String(nullable: false, maxLength: 64),
                        last_site_title = c.String(nullable: false, maxLength: 64),
                        last_site = c.String(nullable: false, maxLength: 256),
                        last_login_time = c.Int(nullable: false),
                        last_count_time = c.Int(nullable: false),
                        pass_wrong_count = c.Int(nullable: false),
                        wrong_pass_flag = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            // type is the only column in this migration created without nullable: false, so it
            // alone accepts NULL; title is capped at 128 characters.
            CreateTable(
                "dbo.W_Config_Md5",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        title = c.String(nullable: false, maxLength: 128),
                        type = c.String(unicode: false),
                        status = c.Int(nullable: false),
                        file = c.String(nullable: false, unicode: false),
                    })
                .PrimaryKey(t => t.id);
            
            // Just an identity id and the int listpage; nothing limits the table to one row.
            CreateTable(
                "dbo.W_Config_Page",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        listpage = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            // sessionid is varchar(max); handle is capped at 128 characters, username, realname
            // and site at 64, and note at 1024, while result and stime are ints.
            CreateTable(
                "dbo.W_Log",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        sessionid = c.String(nullable: false, unicode: false),
                        handle = c.String(nullable: false, maxLength: 128),
                        username = c.String(nullable: false, maxLength: 64),
                        realname = c.String(nullable: false, maxLength: 64),
                        note = c.String(nullable: false, maxLength: 1024),
                        result = c.Int(nullable: false),
                        site = c.String(nullable: false, maxLength: 64),
                        stime = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            // role is a 64-character string without a unique constraint, so two roles with the
            // same name can coexist; level, type and state are ints with no range constraint.
            CreateTable(
                "dbo.W_Manager_Role",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        role = c.String(nullable: false, maxLength: 64),
                        level = c.Int(nullable: false),
                        type = c.Int(nullable: false),
                        state = c.Int(nullable: false),
                        describe = c.String(nullable: false, maxLength: 512),
                    })
                .PrimaryKey(t => t.id);
            
            // Keyed by the username string rather than a number, so user names are unique and
            // supplied by the caller; every other string is capped at 64 or 512 characters.
            CreateTable(
                "dbo.W_Manager_User",
                c => new
                    {
                        username = c.String(nullable: false, maxLength: 64),
                        password = c.String(nullable: false, maxLength: 64),
                        realname = c.String(nullable: false, maxLength: 64),
                        dept = c.String(nullable: false, maxLength: 64),
                        role = c.String(nullable: false, maxLength: 64),
                        state = c.Int(nullable: false),
                        remark = c.String(nullable: false, maxLength: 512),
                        registor = c.String(nullable: false, maxLength: 64),
                        create_time = c.Int(nullable: false),
                        create_date = c.Int(nullable: false),
                        login_num = c.Int(nullable: false),
                        user_level = c.Int(nullable: false),
                        type = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.username);
            
        }
        
        /// <summary>
        /// Runs on rollback past this migration and reverses Up by dropping the tables in the
        /// opposite order of creation; each DropTable fails if its table is missing, and all rows
        /// in the dropped tables are lost.
        /// </summary>
        public override void Down()
        {
            DropTable("dbo.W_Manager_User");
            DropTable("dbo.W_Manager_Role");
            DropTable("dbo.W_Log");
            DropTable("dbo.W_Config_Page");
            DropTable("dbo.W_Config_Md5");
            DropTable("dbo.W_Access_User_Count");
            DropTable("dbo.W_Access_User");
            DropTable("dbo.W_Access_Host_Count");
            DropTable("dbo.W_Access_Host");
            DropTable("dbo.SmsLog");
            DropTable("dbo.MessageLog");
            DropTable("dbo.LicenceXdMessage");
            DropTable("dbo.LicenceReplayNo");
            DropTable("dbo.LicenceReplayLog");
            DropTable("dbo.LicenceMessageNo");
            DropTable("dbo.LicenceMessageLog");
            DropTable("dbo.LicenceMessage");
            DropTable("dbo.Dealer");
            DropTable("dbo.LicenceNo");
            DropTable("dbo.LicenceLog");
            DropTable("dbo.PermissionUser");
            DropTable("dbo.Permission");
        }
    }
}
