/*
 * Runs DDLExtract against the offline server from OfflineServer.Into instead of a live SQL Server,
 * and checks the scripts and error texts that come back. Nearly every DDLExtract call disconnects
 * before it returns, so most tests call Into again before each call. Statements come back joined
 * by Go, and failures leave their message in LastError. Several failures also show in the result
 * itself: an empty string, "-1" or a leading "Internal Error".
 */
using SQLServerDDLExtract;
using Xunit;

public class DDLExtractTests
{
    /// <summary>
    /// Each statement is expected to end with this separator, so splitting a whole script by it
    /// leaves an empty final piece.
    /// </summary>
    private const string Go = "\r\ngo\r\n";

    [Fact]
    public void ConnectFailureLeavesTheMessage()
    {
        DDLExtract extract = new DDLExtract();
        // A server,port address where the test expects no SQL Server to answer, so the connect
        // attempt fails.
        Assert.False(extract.DBConnect("127.0.0.1,1", "reader", "pw"));
        Assert.False(string.IsNullOrEmpty(extract.LastError));
        // The method and the property are expected to give the same message.
        Assert.Equal(extract.LastError, extract.GetLastError());
    }

    [Fact]
    public void ListingServersFindsNoneHere()
    {
        DDLExtract extract = new DDLExtract();
        // Finding no servers yields an empty string and is not treated as an error.
        Assert.Equal("", extract.GetSqlServers());
        Assert.True(string.IsNullOrEmpty(extract.LastError));
    }

    [Fact]
    public void TableDDLScriptsTheTableAndItsPrimaryKey()
    {
        // The table script is expected to have more than one statement, each ending in Go.
        string[] statements = OfflineServer.Into(new DDLExtract()).TableDDL("Library", "dbo", "Books", true).Split(Go);
        Assert.True(statements.Length > 2);
        Assert.Equal("", statements[^1]);
        Assert.Contains(statements, s => s.StartsWith("CREATE TABLE [dbo].[Books](") && s.Contains("CONSTRAINT [PK_Books] PRIMARY KEY"));
    }

    [Fact]
    public void TableDDLKeepsTheServerUnlessAskedToDrop()
    {
        // The 3-argument TableDDL keeps the server, so this single extract serves the next two
        // calls.
        DDLExtract extract = OfflineServer.Into(new DDLExtract());
        Assert.Contains("CREATE TABLE [dbo].[Authors](", extract.TableDDL("Library", "dbo", "Authors"));
        Assert.Contains("CREATE TABLE [dbo].[Books](", extract.TableDDL("Library", "dbo", "Books", true));
        // The call before passed true and dropped the server, so this call has none and gets the
        // error prefix.
        Assert.StartsWith("Internal Error\r\n\r\n", extract.TableDDL("Library", "dbo", "Books"));
    }

    [Fact]
    public void TableDDLOfAnUnknownTableOrDatabase()
    {
        // An unknown table yields an empty script, but an unknown database yields the error text.
        Assert.Equal("", OfflineServer.Into(new DDLExtract()).TableDDL("Library", "dbo", "Loans", true));
        Assert.StartsWith("Internal Error\r\n\r\n", OfflineServer.Into(new DDLExtract()).TableDDL("Archive", "dbo", "Books", true));
    }

    [Fact]
    public void KeyIndexTypeAndRoleDDL()
    {
        string key = OfflineServer.Into(new DDLExtract()).ForeignKeyDDL("Library", "dbo", "Books", "FK_Books_Authors");
        // The doubled spaces are part of the expected text.
        Assert.StartsWith("ALTER TABLE [dbo].[Books]  ADD  CONSTRAINT [FK_Books_Authors] FOREIGN KEY([AuthorId])", key);
        Assert.Contains("REFERENCES [dbo].[Authors] ([Id])", key);
        Assert.EndsWith(Go, key);
        Assert.StartsWith("CREATE NONCLUSTERED INDEX [IX_Books_Title] ON [dbo].[Books]",
            OfflineServer.Into(new DDLExtract()).IndexDDL("Library", "dbo", "Books", "IX_Books_Title"));
        Assert.Equal("CREATE TYPE [dbo].[Isbn] FROM [nvarchar](13)" + Go, OfflineServer.Into(new DDLExtract()).DataTypeDDL("Library", "dbo", "Isbn"));
        Assert.Equal("CREATE ROLE [Readers]" + Go, OfflineServer.Into(new DDLExtract()).RoleDDL("Library", "dbo", "Readers"));
    }

    [Fact]
    public void MissingKeyOrRoleGivesNothing()
    {
        Assert.Equal("", OfflineServer.Into(new DDLExtract()).ForeignKeyDDL("Library", "dbo", "Books", "FK_Books_Loans"));
        Assert.Equal("", OfflineServer.Into(new DDLExtract()).RoleDDL("Library", "dbo", "Writers"));
    }

    [Fact]
    public void BackupScriptOfTheDatabase()
    {
        DDLExtract extract = new DDLExtract();
        // The backup file is added to the extract itself, and Into only replaces the server, so
        // the file is still there when the script is built.
        extract.AddFiles("/backup/library.bak");
        string script = OfflineServer.Into(extract).GetBackupScript("Library", "nightly", "every night", false, "2030-01-31",
            false, null, null, false, false, 1, false, false, "Full");
        Assert.StartsWith("BACKUP DATABASE [Library] TO  DISK = N'/backup/library.bak' WITH ", script);
        Assert.Contains("DESCRIPTION = N'every night'", script);
        // The date goes in as year-month-day and is expected back as month/day/year.
        Assert.Contains("EXPIREDATE = N'01/31/2030", script);
        Assert.Contains("NAME = N'nightly'", script);
        Assert.Contains("COMPRESSION", script);
        Assert.DoesNotContain("DIFFERENTIAL", script);
        Assert.EndsWith(Go, script);
    }

    [Fact]
    public void BackupTypeAndCompressionByServerVersion()
    {
        DDLExtract extract = new DDLExtract();
        extract.AddFiles("/backup/library.bak");
        // The same extract, and so the same file list, is reused with a fresh server for each
        // script.
        string differential = OfflineServer.Into(extract).GetBackupScript("Library", "n", "d", false, null,
            false, null, null, false, false, 0, false, false, "Differential");
        Assert.StartsWith("BACKUP DATABASE [Library]", differential);
        Assert.Contains("DIFFERENTIAL", differential);
        // On a version 9 server the 1 that gave COMPRESSION for the full backup on version 16
        // gives none. The mixed-case type text still selects a log backup.
        string log = OfflineServer.Into(extract, 9).GetBackupScript("Library", "n", "d", false, null,
            false, null, null, false, false, 1, false, false, "TRANSACTION log");
        Assert.StartsWith("BACKUP LOG [Library]", log);
        Assert.DoesNotContain("COMPRESSION", log);
    }

    [Fact]
    public void BackupScriptWithoutFilesFails()
    {
        DDLExtract extract = OfflineServer.Into(new DDLExtract());
        // With no backup files added, the script is empty and the reason is left in LastError.
        Assert.Equal("", extract.GetBackupScript("Library", "n", "d", false, null, false, null, null, false, false, 1, false, false, "Full"));
        Assert.False(string.IsNullOrEmpty(extract.LastError));
    }

    [Fact]
    public void RestoreScriptFromTheFile()
    {
        string script = OfflineServer.Into(new DDLExtract()).GetRestoreScript("Library", 2, "/backup/library.bak", true, false, false, true, null);
        // The file number 2 appears as FILE = 2, and the two true flags bring REPLACE and
        // NORECOVERY. In the second call every flag is false and neither appears.
        Assert.StartsWith("RESTORE DATABASE [Library] FROM  DISK = N'/backup/library.bak' WITH  FILE = 2,", script);
        Assert.Contains("REPLACE", script);
        Assert.Contains("NORECOVERY", script);
        Assert.EndsWith(Go, script);
        script = OfflineServer.Into(new DDLExtract()).GetRestoreScript("Library", 1, "/backup/library.bak", false, false, false, false, null);
        Assert.DoesNotContain("REPLACE", script);
        Assert.DoesNotContain("NORECOVERY", script);
    }

    [Fact]
    public void RecoveryModelAndFileGroups()
    {
        Assert.Equal("Full", OfflineServer.Into(new DDLExtract()).GetRecoveryModel("Library"));
        // An unknown database gives "-1" rather than a model name.
        Assert.Equal("-1", OfflineServer.Into(new DDLExtract()).GetRecoveryModel("Archive"));
        // The file groups are listed in this order, each followed by a comma.
        Assert.Equal("ARCHIVE,PRIMARY,", OfflineServer.Into(new DDLExtract()).GetFileGroups("Library"));
    }

    [Fact]
    public void BackupLocationOnlyWhileConnected()
    {
        DDLExtract extract = OfflineServer.Into(new DDLExtract());
        Assert.Equal(OfflineServer.BackupDirectory, extract.GetBackupLocation());
        // The first call disconnected, so the second finds no server and gives "-1".
        Assert.Equal("-1", extract.GetBackupLocation());
    }

    [Fact]
    public void DrivesDirectoriesAndBackupSetsNeedALiveServer()
    {
        DDLExtract extract = new DDLExtract();
        Assert.Equal("-1", OfflineServer.Into(extract).GetDrives());
        Assert.False(string.IsNullOrEmpty(extract.LastError));
        // The message is cleared so that each later check sees only the error of its own call.
        extract.LastError = null;
        Assert.Equal("-1", OfflineServer.Into(extract).GetDirectories("/backup"));
        Assert.False(string.IsNullOrEmpty(extract.LastError));
        extract.LastError = null;
        // Backup sets report failure as an empty string, not "-1".
        Assert.Equal("", OfflineServer.Into(extract).GetBackupSets("Library", "/backup/library.bak"));
        Assert.False(string.IsNullOrEmpty(extract.LastError));
    }
}
