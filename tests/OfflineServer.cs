using System.Reflection;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Microsoft.SqlServer.Management.Smo;
using SQLServerDDLExtract;
using Index = Microsoft.SqlServer.Management.Smo.Index;

/// <summary>
/// Stands in for SQL Server, which does not run here: a server in SMO's own offline (design) mode,
/// its objects made with SMO's constructors. It goes into DDLExtract's private theServer field,
/// where DBConnect would leave a live server. Every DDLExtract method but the 3-argument TableDDL
/// disconnects before it returns, so a test puts it in again before each call.
/// </summary>
internal static class OfflineServer
{
    internal const string BackupDirectory = "/var/opt/mssql/backup";

    /// <summary>
    /// Version 16 holds the database Library: file groups PRIMARY and ARCHIVE, tables dbo.Authors
    /// and dbo.Books with primary keys, the foreign key FK_Books_Authors and the index
    /// IX_Books_Title, the data type dbo.Isbn and the role Readers. SMO refuses most offline
    /// objects on a version 9 server, so there the database stands alone.
    /// </summary>
    internal static DDLExtract Into(DDLExtract extract, int majorVersion = 16)
    {
        Server server = new Server(new ServerConnection { ServerVersion = new ServerVersion(majorVersion, 0), TrueName = "OFFLINE" });
        (server as ISfcHasConnection).ConnectionContext.Mode = SfcConnectionContextMode.Offline;
        ((IAlienObject)server).SetPropertyValue("BackupDirectory", typeof(string), BackupDirectory);
        Database db = new Database(server, "Library") { RecoveryModel = RecoveryModel.Full };
        server.Databases.Add(db);
        if (majorVersion > 9)
        {
            db.FileGroups.Add(new FileGroup(db, "PRIMARY"));
            db.FileGroups.Add(new FileGroup(db, "ARCHIVE"));
            Table(db, "Authors");
            Table books = Table(db, "Books");
            books.Columns.Add(new Column(books, "AuthorId", DataType.Int));
            books.Columns.Add(new Column(books, "Title", DataType.NVarChar(200)));
            ForeignKey fk = new ForeignKey(books, "FK_Books_Authors") { ReferencedTable = "Authors", ReferencedTableSchema = "dbo" };
            fk.Columns.Add(new ForeignKeyColumn(fk, "AuthorId", "Id"));
            books.ForeignKeys.Add(fk);
            Index title = new Index(books, "IX_Books_Title") { IndexKeyType = IndexKeyType.None };
            title.IndexedColumns.Add(new IndexedColumn(title, "Title"));
            books.Indexes.Add(title);
            db.UserDefinedDataTypes.Add(new UserDefinedDataType(db, "Isbn", "dbo") { SystemType = "nvarchar", Length = 13 });
            db.Roles.Add(new DatabaseRole(db, "Readers"));
        }
        typeof(DDLExtract).GetField("theServer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(extract, server);
        return extract;
    }

    private static Table Table(Database db, string name)
    {
        Table table = new Table(db, name, "dbo");
        table.Columns.Add(new Column(table, "Id", DataType.Int) { Nullable = false });
        Index pk = new Index(table, "PK_" + name) { IndexKeyType = IndexKeyType.DriPrimaryKey };
        pk.IndexedColumns.Add(new IndexedColumn(pk, "Id"));
        table.Indexes.Add(pk);
        db.Tables.Add(table);
        return table;
    }
}
