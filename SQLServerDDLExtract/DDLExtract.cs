using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Text;

namespace SQLServerDDLExtract
{
    /// <summary>
    /// Provides access to SQL Server DDL Extraction tools from Microsoft.
    /// </summary>
    public class DDLExtract
    {
        private Server theServer;                                               // SQL Server Server Object.

        /// <summary>
        /// Gets/sets the last error string that could occur.
        /// </summary>
        public string LastError { get; set; }

        /// <summary>
        /// Backup files destinations.
        /// </summary>
        public List<string> Files { get; set; }

        /// <summary>
        /// Gets the last error string that could happen.
        /// </summary>
        /// <returns></returns>
        public string GetLastError() { return this.LastError; }

        /// <summary>
        /// Gets a list of SqlServers available on this network of servers.
        /// </summary>
        /// <returns>Comma delimited string containing a list of server names available.</returns>
        public string GetSqlServers()
        {
            string r = string.Empty;
            try
            {
                // This enumerates servers that answer a network broadcast, so instances that are
                // hidden or unreachable do not appear.
                DataTable sources = SmoApplication.EnumAvailableSqlServers();
                foreach (DataRow row in sources.Rows)
                {
                    // Every name is followed by a comma, including the last, so splitting the
                    // result gives a trailing empty entry. An empty string means either that no
                    // servers were found or that the call failed, so check LastError to tell them
                    // apart.
                    r += row["name"].ToString() + ",";
                }
            }
            catch (Exception ex) { this.LastError = ex.Message; }
            return r;
        }

        /// <summary>
        /// Connects to the named SqlServer using Windows Authentication, or SQL Server Authentication when a user id is given.
        /// </summary>
        /// <param name="serverName">SqlServer instance to connect to.</param>
        /// <returns>True if connection was successful, False on failure.</returns>
        public bool DBConnect(string serverName, string uid, string pwd)
        {
            try
            {
                ServerConnection con = new ServerConnection(serverName);
                // SQL Server authentication is used only when uid has non-whitespace text.
                // Otherwise the first, Windows-authenticated connection is kept.
                if (uid != null && uid.Trim() != String.Empty)
                {
                    con = new ServerConnection(serverName, uid, pwd);
                }
                // Connecting here makes bad credentials fail now, with the message in LastError,
                // rather than on the first query.
                con.Connect();
                theServer = new Server(con);
                return true;
            }
            catch (Exception ex) { this.LastError = ex.Message; }
            return false;
        }

        /// <summary>
        /// Disconnects from the current SqlServer.
        /// </summary>
        public void DBDisconnect()
        {
            try
            {
                // Every method that calls this has already closed the connection when it returns,
                // so DBConnect must be called again before the next server query. If DBConnect was
                // never called or failed, theServer is null, the dereference throws, and the empty
                // catch swallows it.
                theServer.ConnectionContext.Disconnect();
                theServer = null;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Retrieves the default server backup location.
        /// </summary>
        /// <returns>The current server instance's backup directory.</returns>
        public string GetBackupLocation()
        {
            try
            {
                return this.theServer.BackupDirectory;
            }
            catch (Exception ex) { this.LastError = ex.Message; }
            finally { this.DBDisconnect(); }
            // Failure is reported as the string "-1" with the message in LastError, so callers
            // must compare against "-1" rather than test for an empty string.
            return "-1";
        }

        /// <summary>
        /// Retrieves the recovery model for the database.
        /// </summary>
        /// <param name="database">Database name.</param>
        /// <returns>Recovery model of the database.</returns>
        public string GetRecoveryModel(string database)
        {
            try
            {
                // An unknown database name gives a null entry, and reading its recovery model
                // throws, so the result is "-1".
                RecoveryModel rm = this.theServer.Databases[database].RecoveryModel;
                return rm.ToString();
            }
            catch (Exception ex) { this.LastError = ex.Message; }
            finally { this.DBDisconnect(); }
            return "-1";
        }

        /// <summary>
        /// Retrieves the file groups for a particular database.
        /// </summary>
        /// <param name="database">Database to get information for.</param>
        /// <returns>Comma delimited list of the file groups.</returns>
        public string GetFileGroups(string database)
        {
            try
            {
                Database db = this.theServer.Databases[database];
                StringBuilder sb = new StringBuilder();
                foreach (FileGroup fg in db.FileGroups)
                {
                    sb.Append(fg.Name);
                    sb.Append(",");
                }
                return sb.ToString();
            }
            catch (Exception ex) { this.LastError = ex.Message; }
            finally { this.DBDisconnect(); }
            // Failure here returns an empty string rather than "-1", the same value as for a
            // database with no file groups.
            return string.Empty;
        }

        /// <summary>
        /// Retrieves a list of drives on the current server instance.
        /// </summary>
        /// <returns>Comma delimited list of drives.</returns>
        public string GetDrives()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                DataTable dataTable = this.theServer.EnumAvailableMedia();
                foreach (DataRow dr in dataTable.Rows)
                {
                    // Only fixed disks are listed; other media types in the enumeration are
                    // skipped.
                    if ((MediaTypes)dr["MediaTypes"] == MediaTypes.FixedDisk)
                    {
                        sb.Append(dr["Name"]);
                        sb.Append(",");
                    }
                }
                return sb.ToString();
            }
            catch (Exception ex) { this.LastError = ex.Message; }
            finally { this.DBDisconnect(); }
            return "-1";
        }

        /// <summary>
        /// Retrieves all of the sub directories found in a particular path.
        /// </summary>
        /// <param name="path">Valid path to get directories from.</param>
        /// <returns>Comma delimited string containing all found sub directories.</returns>
        public string GetDirectories(string path)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                DataTable dataTable = this.theServer.EnumDirectories(path);
                foreach (DataRow dr in dataTable.Rows)
                {
                    sb.Append(dr["Name"]);
                    sb.Append(",");
                }
                return sb.ToString();
            }
            catch (Exception ex) { this.LastError = ex.Message; }
            finally { this.DBDisconnect(); }
            return "-1";
        }

        /// <summary>
        /// Gets the backup sets for a particular database at a particular backup file located on the server instance.
        /// </summary>
        /// <param name="database">Valid database name.</param>
        /// <param name="file">Valid database backup file location.</param>
        /// <returns></returns>
        public string GetBackupSets(string database, string file)
        {
            try
            {
                Restore restore = new Restore();
                // Files is the action set here, but ReadBackupHeader only reads the header of the
                // device. Each row returned is one backup set in the file.
                restore.Action = RestoreActionType.Files;
                restore.Database = database;
                restore.DatabaseFiles.Add(file);
                restore.Devices.Add(new BackupDeviceItem(file, DeviceType.File));
                DataTable r = restore.ReadBackupHeader(this.theServer);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < r.Rows.Count; i++)
                {
                    for (int x = 0; x < r.Columns.Count; x++)
                    {
                        // Values are joined with commas and no quoting, so a value that contains a
                        // comma, such as a description, shifts the columns for anyone splitting
                        // the line.
                        sb.Append(r.Rows[i][x].ToString() + (x < r.Columns.Count - 1 ? "," : ""));
                    }
                    // One line per backup set, ended with CRLF. If the file holds no backup sets,
                    // the result is an empty string, the same as on failure.
                    sb.Append("\r\n");
                }
                return sb.ToString();
            }
            catch (Exception ex) { this.LastError = ex.Message; }
            finally { this.DBDisconnect(); }
            return "";
        }

        /// <summary>
        /// Obtains the restore script for a particular database at a particular file number, file name.
        /// </summary>
        /// <param name="database">Database name.</param>
        /// <param name="fileNumber">File number.</param>
        /// <param name="file">File name.</param>
        /// <returns>Restore script to restore a database from a particular point in time.</returns>
        public string GetRestoreScript(string database, int fileNumber, string file, bool replaceDatabase,
            bool keepReplication, bool restrictedUser, bool noRecovery, string standBy)
        {
            try
            {
                Restore restore = new Restore();
                restore.Action = RestoreActionType.Database;
                restore.Database = database;
                // FileNumber picks which backup set in the file to restore. It matches the
                // position of a row returned by GetBackupSets.
                restore.FileNumber = fileNumber;
                restore.DatabaseFiles.Add(file);
                restore.ReplaceDatabase = replaceDatabase;
                restore.KeepReplication = keepReplication;
                restore.RestrictedUser = restrictedUser;
                restore.NoRecovery = noRecovery;
                restore.StandbyFile = standBy;
                restore.Devices.Add(new BackupDeviceItem(file, DeviceType.File));
                StringCollection sc = restore.Script(this.theServer);
                StringBuilder sb = new StringBuilder();
                foreach (string s in sc)
                {
                    sb.Append(s);
                    // A "go" line follows each statement so the script can run as separate batches
                    // in sqlcmd or Management Studio.
                    sb.Append("\r\ngo\r\n");
                }
                return sb.ToString();
            }
            catch (Exception ex) { this.LastError = ex.Message; }
            finally { this.DBDisconnect(); }
            return "";
        }

        /// <summary>
        /// Add backup files destinations.
        /// </summary>
        /// <param name="file">Database backup file location.</param>
        public void AddFiles(string file)
        {
            // The list is created on first use, and paths accumulate until Files is replaced.
            if (Files == null)
            {
                Files = new List<string>();
            }
            Files.Add(file);
        }

        /// <summary>
        /// Obtains the backup script for a particular server, database, file combo.
        /// </summary>
        /// <param name="database">Database name.</param>
        /// <param name="name">Backup set name.</param>
        /// <param name="description">Backup set description.</param>
        /// <param name="copyOnly">If the backup is only a copy.</param>
        /// <param name="expirationDate">Backup set expiration date.</param>
        /// <param name="initialize">Initialize the file.</param>
        /// <returns></returns>
        public string GetBackupScript(string database, string name, string description, bool copyOnly,
            string expirationDate, bool initialize, string medianame, string mediadesc,
            bool checksum, bool continueonerror, int compression, bool format, bool skip, string backuptype)
        {
            try
            {
                Backup backup = new Backup();
                backup.Action = BackupActionType.Database;
                backup.Database = database;
                backup.BackupSetDescription = description;
                backup.BackupSetName = name;
                backup.CopyOnly = copyOnly;
                DateTime ed;
                // An expiration date that cannot be parsed, or that is null or empty, is silently
                // dropped, and the backup set gets no expiration.
                if (DateTime.TryParse(expirationDate, out ed))
                {
                    backup.ExpirationDate = ed;
                }
                backup.Initialize = initialize;
                // NoRewind is always set, whatever the device type.
                backup.NoRewind = true;
                backup.MediaName = medianame;
                backup.MediaDescription = mediadesc;
                backup.Checksum = checksum;
                backup.ContinueAfterError = continueonerror;
                // Only "transaction log" and "differential" are recognised, compared without case.
                // Any other text leaves a full database backup.
                switch (backuptype.ToLower())
                {
                    case "transaction log":
                        backup.Action = BackupActionType.Log;
                        break;
                    case "differential":
                        // A differential backup keeps the Database action and only sets
                        // Incremental. A log backup replaces the action instead.
                        backup.Incremental = true;
                        break;
                }
                backup.SkipTapeHeader = skip;
                backup.FormatMedia = format;
                // Compression is set only when the server's major version is above 9. On an older
                // server the compression argument is ignored and the script gets no compression
                // clause.
                if (this.theServer.Version.Major > 9)
                {
                    // 0 maps to the server default, 1 turns compression on and 2 turns it off. Any
                    // other value leaves CompressionOption unset.
                    switch (compression)
                    {
                        case 0:
                            backup.CompressionOption = BackupCompressionOptions.Default;
                            break;
                        case 1:
                            backup.CompressionOption = BackupCompressionOptions.On;
                            break;
                        case 2:
                            backup.CompressionOption = BackupCompressionOptions.Off;
                            break;
                    }
                }
                // Every path added with AddFiles becomes a backup device. If AddFiles was never
                // called, Files is null, this throws, and the method returns an empty string with
                // the message in LastError. Files is never cleared here, so paths from earlier
                // calls are carried into the next script.
                foreach (string f in Files)
                {
                    backup.Devices.Add(new BackupDeviceItem(f, DeviceType.File));
                }
                string s = backup.Script(this.theServer);
                StringBuilder sb = new StringBuilder();
                sb.Append(s);
                sb.Append("\r\ngo\r\n");
                return sb.ToString();
            }
            catch (Exception ex) { this.LastError = ex.Message; }
            finally { this.DBDisconnect(); }
            return "";
        }

        /// <summary>
        /// Generates the table ddl statements.
        /// </summary>
        /// <param name="dataBase">Database name.</param>
        /// <param name="schema">Schema name.</param>
        /// <param name="tableName">Table Name.</param>
        /// <returns></returns>
        public string TableDDL(string dataBase, string schema, string tableName)
        {
            return this.TableDDL(dataBase, schema, tableName, false);
        }


        /// <summary>
        /// The disconnect flag lets callers script several tables over one connection. The
        /// three-argument overload passes false, so the connection stays open, unlike every other
        /// public query method here.
        /// </summary>
        public string TableDDL(string dataBase, string schema, string tableName, bool disconnect)
        {
            try
            {
                // The table indexer takes the name first and the schema second. An unknown table
                // gives null and an empty result, but an unknown database name throws and is
                // reported through the catch.
                Table tbl = theServer.Databases[dataBase].Tables[tableName, schema];
                if (tbl == null)
                {
                    return "";
                }
                ScriptingOptions so = new ScriptingOptions();
                so.DriAll = true;
                so.Indexes = true;
                so.Triggers = true;
                so.ExtendedProperties = true;
                so.Statistics = true;
                so.SchemaQualifyForeignKeysReferences = true;
                so.Permissions = true;
                so.Bindings = true;
                StringCollection lines = tbl.Script(so);
                StringBuilder sb = new StringBuilder();
                foreach (string line in lines)
                {
                    sb.Append(line);
                    sb.Append("\r\ngo\r\n");
                }
                return sb.ToString();
            }
            catch (Exception ex) { return "Internal Error\r\n\r\n" + ex.ToString(); }
            finally
            {
                if (disconnect)
                {
                    DBDisconnect();
                }
            }
        }

        /// <summary>
        /// Generates the table foreign key ddl statements.
        /// </summary>
        /// <param name="dataBase">Database name.</param>
        /// <param name="schema">Schema name.</param>
        /// <param name="tableName">Table Name.</param>
        /// <param name="fkName">Foreign key name.</param>
        /// <returns>Extracted SQL statements that build the table's foreign keys.</returns>
        public string ForeignKeyDDL(string dataBase, string schema, string tableName, string fkName)
        {
            try
            {
                Table tbl = theServer.Databases[dataBase].Tables[tableName, schema];
                if (tbl == null)
                {
                    return "";
                }
                ForeignKey foreignKey = tbl.ForeignKeys[fkName];
                if (foreignKey == null)
                {
                    return "";
                }
                StringCollection lines = foreignKey.Script();
                StringBuilder sb = new StringBuilder();
                foreach (string line in lines)
                {
                    sb.Append(line);
                    sb.Append("\r\ngo\r\n");
                }
                return sb.ToString();
            }
            catch (Exception ex) { return "Internal Error\r\n\r\n" + ex.ToString(); }
            finally { this.DBDisconnect(); }
        }

        /// <summary>
        /// Generates the user defined datatype ddl statements.
        /// </summary>
        /// <param name="dataBase">Database name.</param>
        /// <param name="schema">Schema name.</param>
        /// <param name="dataTypeName">User defined datatype name.</param>
        /// <returns></returns>
        public string DataTypeDDL(string dataBase, string schema, string dataTypeName)
        {
            try
            {
                UserDefinedDataType dt = theServer.Databases[dataBase].UserDefinedDataTypes[dataTypeName, schema];
                if (dt == null)
                {
                    return "";
                }
                StringCollection lines = dt.Script();
                StringBuilder sb = new StringBuilder();
                foreach (string line in lines)
                {
                    sb.Append(line);
                    sb.Append("\r\ngo\r\n");
                }
                return sb.ToString();
            }
            catch (Exception ex) { return "Internal Error\r\n\r\n" + ex.ToString(); }
            finally { this.DBDisconnect(); }
        }

        /// <summary>
        /// Generates the database role ddl statements.
        /// </summary>
        /// <param name="dataBase">Database name.</param>
        /// <param name="schema">Schema name.</param>
        /// <param name="roleName">Role name.</param>
        /// <returns></returns>
        public string RoleDDL(string dataBase, string schema, string roleName)
        {
            try
            {
                // The schema argument is not used; roles are looked up by name only, across the
                // whole database.
                DatabaseRole r = theServer.Databases[dataBase].Roles[roleName];
                if (r == null)
                {
                    return "";
                }
                StringCollection lines = r.Script();
                StringBuilder sb = new StringBuilder();
                foreach (string line in lines)
                {
                    sb.Append(line);
                    sb.Append("\r\ngo\r\n");
                }
                return sb.ToString();
            }
            catch (Exception ex) { return "Internal Error\r\n\r\n" + ex.ToString(); }
            finally { this.DBDisconnect(); }
        }

        /// <summary>
        /// Generates the table's index ddl statements.
        /// </summary>
        /// <param name="dataBase">Database name.</param>
        /// <param name="schema">Schema name.</param>
        /// <param name="tableName">TableName name.</param>
        /// <param name="indexName">Index name.</param>
        /// <returns></returns>
        public string IndexDDL(string dataBase, string schema, string tableName, string indexName)
        {
            try
            {
                // Only a missing index is checked for null. A missing table makes the chained
                // Indexes access throw, so the caller gets the "Internal Error" text instead of an
                // empty string.
                Index ndx = this.theServer.Databases[dataBase].Tables[tableName, schema].Indexes[indexName];
                if (ndx == null)
                {
                    return "";
                }
                StringCollection lines = ndx.Script();
                StringBuilder sb = new StringBuilder();
                foreach (string line in lines)
                {
                    sb.Append(line);
                    sb.Append("\r\ngo\r\n");
                }
                return sb.ToString();
            }
            catch (Exception ex) { return "Internal Error\r\n\r\n" + ex.ToString(); }
            finally { this.DBDisconnect(); }
        }

    }
}
