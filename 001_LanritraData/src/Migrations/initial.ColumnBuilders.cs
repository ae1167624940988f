/*
 * Column definitions for tables in an Entity Framework migration, each held by one method of the
 * nested helper. Every method takes the ColumnBuilder it is given and returns an anonymous object,
 * in the shape DbMigration.CreateTable accepts for its columns argument, where each property name
 * is a column name and each value is that column's definition. The methods share no state and need
 * no call order, so each can be used on its own. Some column names recur across methods with
 * different store types, so the type of a column depends on which method defines it.
 */
namespace Lanritra.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    
    public sealed partial class initial : DbMigration
    {
        private sealed partial class jl
        {
            /// <summary>
            /// Id is an identity column, so the database assigns its values on insert. LanguageId
            /// and LanguagePhraseId are the only columns here without nullable: false, so rows may
            /// leave them empty. TransHash is decimal(18,2): at most 16 digits before the point and
            /// 2 after, so 1234.567 is stored rounded to two places.
            /// </summary>
            internal object bdo(ColumnBuilder c) => new 
                       {
                           Id = c.Int(nullable: false, identity: true),
                           Lang = c.String(nullable: false),
                           Code = c.String(nullable: false),
                           VisitorId = c.Int(nullable: false),
                           TransHash = c.Decimal(nullable: false, precision: 18, scale: 2),
                           SubscriberId = c.Int(nullable: false),
                           LanguageId = c.Int(),
                           LanguagePhraseId = c.Int(),
                           AccountId = c.Int(nullable: false),
                       };
            
            /// <summary>
            /// Like the columns above, but adds a required LastModified date and has no nullable
            /// columns. Every column here must get a value on insert except the identity Id.
            /// </summary>
            internal object bdp(ColumnBuilder c) => new 
                       {
                           Id = c.Int(nullable: false, identity: true),
                           Lang = c.String(nullable: false),
                           Code = c.String(nullable: false),
                           LastModified = c.DateTime(nullable: false),
                           TransHash = c.Decimal(nullable: false, precision: 18, scale: 2),
                           VisitorId = c.Int(nullable: false),
                           SubscriberId = c.Int(nullable: false),
                           AccountId = c.Int(nullable: false),
                       };
            
            /// <summary>
            /// Lang and Code are integers here, not strings, so rows built from this shape store
            /// numeric values in those two columns.
            /// </summary>
            internal object bdq(ColumnBuilder c) => new 
                       {
                           Id = c.Int(nullable: false, identity: true),
                           Lang = c.Int(nullable: false),
                           Code = c.Int(nullable: false),
                           LastModified = c.DateTime(nullable: false),
                           TransHash = c.Decimal(nullable: false, precision: 18, scale: 2),
                           VisitorId = c.Int(nullable: false),
                           SubscriberId = c.Int(nullable: false),
                       };
            
            /// <summary>
            /// LastModified is a required string here rather than a date. VisitorId omits nullable:
            /// false, so it is the one column here that may be left empty.
            /// </summary>
            internal object bdr(ColumnBuilder c) => new 
                       {
                           Id = c.Int(nullable: false, identity: true),
                           Lang = c.Int(nullable: false),
                           Code = c.String(nullable: false),
                           LastModified = c.String(nullable: false),
                           TransHash = c.Decimal(nullable: false, precision: 18, scale: 2),
                           VisitorId = c.Int(),
                           SubscriberId = c.Int(nullable: false),
                       };
            
            /// <summary>
            /// TransHistoryModified is a DateTimeOffset, so it keeps the offset from UTC along with
            /// the time. TransHash is a required string here instead of a decimal.
            /// </summary>
            internal object bds(ColumnBuilder c) => new 
                       {
                           Id = c.Int(nullable: false, identity: true),
                           Lang = c.String(nullable: false),
                           TransHistoryModified = c.DateTimeOffset(nullable: false),
                           TransHash = c.String(nullable: false),
                           VisitorId = c.Int(nullable: false),
                           SubscriberId = c.Int(nullable: false),
                       };
            
            /// <summary>
            /// Status is a required short. StartId and EndId are required integers.
            /// </summary>
            internal object bdt(ColumnBuilder c) => new 
                       {
                           Id = c.Int(nullable: false, identity: true),
                           Status = c.Short(nullable: false),
                           StartId = c.Int(nullable: false),
                           EndId = c.Int(nullable: false),
                       };
            
            /// <summary>
            /// Status is a string and StartId a date here. This shape has no EndId column.
            /// </summary>
            internal object bdu(ColumnBuilder c) => new 
                       {
                           Id = c.Int(nullable: false, identity: true),
                           Status = c.String(nullable: false),
                           StartId = c.DateTime(nullable: false),
                       };
            
            /// <summary>
            /// Status is a required boolean and StartId a DateTimeOffset. LangFilter is a required
            /// integer.
            /// </summary>
            internal object bdv(ColumnBuilder c) => new 
                       {
                           Id = c.Int(nullable: false, identity: true),
                           Status = c.Boolean(nullable: false),
                           StartId = c.DateTimeOffset(nullable: false),
                           EndId = c.Int(nullable: false),
                           LangFilter = c.Int(nullable: false),
                       };
            
            /// <summary>
            /// EndId omits nullable: false, so it is the only column here that may be left empty.
            /// LangFilter is decimal(18,2), so it holds two places after the point.
            /// </summary>
            internal object bdw(ColumnBuilder c) => new 
                       {
                           Id = c.Int(nullable: false, identity: true),
                           TaskType = c.Int(nullable: false),
                           StartId = c.Short(nullable: false),
                           EndId = c.String(),
                           LangFilter = c.Decimal(nullable: false, precision: 18, scale: 2),
                           SubscriberId = c.Int(nullable: false),
                           AccountId = c.Int(nullable: false),
                           CriteriaId = c.Int(nullable: false),
                           SinkId = c.Int(nullable: false),
                       };
            
            /// <summary>
            /// Defines only an identity Id and a required TaskType string.
            /// </summary>
            internal object bdx(ColumnBuilder c) => new 
                       {
                           Id = c.Int(nullable: false, identity: true),
                           TaskType = c.String(nullable: false),
                       };
            
            /// <summary>
            /// TaskType may be left empty, while Name is a required integer.
            /// </summary>
            internal object bdy(ColumnBuilder c) => new 
                       {
                           Id = c.Int(nullable: false, identity: true),
                           TaskType = c.String(),
                           Name = c.Int(nullable: false),
                       };
            
            /// <summary>
            /// TaskType may be left empty, while Status is a required integer.
            /// </summary>
            internal object bdz(ColumnBuilder c) => new 
                       {
                           Id = c.Int(nullable: false, identity: true),
                           TaskType = c.String(),
                           Status = c.Int(nullable: false),
                       };
            
            /// <summary>
            /// Lang is a fixed-length, non-Unicode string of exactly 2 characters (char(2) on SQL
            /// Server), so a shorter value is padded to 2. Flag1 and Flag2 are required integers.
            /// </summary>
            internal object bea(ColumnBuilder c) => new 
                       {
                           Id = c.Int(nullable: false, identity: true),
                           Name = c.String(nullable: false),
                           Lang = c.String(nullable: false, maxLength: 2, fixedLength: true, unicode: false),
                           Flag1 = c.Int(nullable: false),
                           Flag2 = c.Int(nullable: false),
                       };
            
            /// <summary>
            /// Lang is fixed at 2 characters but does not set unicode: false, so the column is
            /// created as a Unicode type (nchar(2) on SQL Server).
            /// </summary>
            internal object beb(ColumnBuilder c) => new 
                       {
                           Id = c.Int(nullable: false, identity: true),
                           Name = c.String(nullable: false),
                           Lang = c.String(nullable: false, maxLength: 2, fixedLength: true),
                       };
            
            /// <summary>
            /// Id has no identity option here, so inserts must supply the key themselves. Lang is a
            /// fixed-length, non-Unicode string of 3 characters.
            /// </summary>
            internal object bec(ColumnBuilder c) => new 
                       {
                           Id = c.Int(nullable: false),
                           Name = c.String(nullable: false),
                           Lang = c.String(nullable: false, maxLength: 3, fixedLength: true, unicode: false),
                       };
        }
    }
}
