// Stand-in of SQL Server Management Objects (Microsoft.SqlServer.Management.Common and .Smo; the served package does not
// restore here): the members that Setup uses, each sending its T-SQL over System.Data.SqlClient as SMO does.
// Server errors come back as the SqlException that the server's message makes.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        public ServerConnection(string serverInstance, string userName, string password)
        {
            SqlConnectionObject = new SqlConnection(new SqlConnectionStringBuilder { DataSource = serverInstance, UserID = userName, Password = password }.ConnectionString);
        }

        public SqlConnection SqlConnectionObject { get; }

        public int ExecuteNonQuery(string sql) => Command(sql).ExecuteNonQuery();

        public DataTable ExecuteWithResults(string sql)
        {
            var table = new DataTable();
            using (var reader = Command(sql).ExecuteReader()) table.Load(reader);
            return table;
        }

        SqlCommand Command(string sql)
        {
            if (SqlConnectionObject.State != ConnectionState.Open) SqlConnectionObject.Open();
            return new SqlCommand(sql, SqlConnectionObject) { CommandTimeout = 0 };
        }
    }

    public class ServerMessageEventArgs : EventArgs
    {
        public ServerMessageEventArgs(SqlError error) => Error = error;
        public SqlError Error { get; }
    }

    public delegate void ServerMessageEventHandler(object sender, ServerMessageEventArgs e);
}

namespace Microsoft.SqlServer.Management.Smo
{
    static class Quote
    {
        public static string Name(string name) => "[" + name.Replace("]", "]]") + "]";
        public static string Text(string text) => "N'" + text.Replace("'", "''") + "'";
    }

    public class Server
    {
        public Server(ServerConnection connection)
        {
            ConnectionContext = connection;
            Settings = new Settings(this);
            Information = new Information(this);
            Databases = new DatabaseCollection(this);
        }

        public ServerConnection ConnectionContext { get; }
        public Settings Settings { get; }
        public Information Information { get; }
        public DatabaseCollection Databases { get; }

        /// <summary>
        /// Only sysadmin is present, and any other name throws KeyNotFoundException here, unlike
        /// SMO's ServerRoleCollection, which holds every server role and gives null for an unknown
        /// name.
        /// </summary>
        public Dictionary<string, ServerRole> Roles => new[] { "sysadmin" }.ToDictionary(name => name, name => new ServerRole(this, name));

        /// <summary>Ends every session of the database but this one.</summary>
        public void KillAllProcesses(string databaseName)
        {
            var sessions = ConnectionContext.ExecuteWithResults("SELECT spid FROM sys.sysprocesses WHERE dbid = DB_ID(" + Quote.Text(databaseName) + ") AND spid <> @@SPID");
            foreach (DataRow row in sessions.Rows) ConnectionContext.ExecuteNonQuery("KILL " + row["spid"]);
        }
    }

    public class Settings
    {
        readonly Server server;
        string defaultFile;
        internal Settings(Server server) => this.server = server;

        /// <summary>Read from the server once, as SMO reads a property on first use.</summary>
        public string DefaultFile => defaultFile ?? (defaultFile = Convert.ToString(server.ConnectionContext.ExecuteWithResults("SELECT SERVERPROPERTY('InstanceDefaultDataPath')").Rows[0][0]));
    }

    public class Information
    {
        readonly Server server;
        internal Information(Server server) => this.server = server;

        /// <summary>The folder of the master database's data file.</summary>
        public string MasterDBPath
        {
            get
            {
                var file = (string)server.ConnectionContext.ExecuteWithResults("SELECT physical_name FROM sys.master_files WHERE database_id = 1 AND file_id = 1").Rows[0][0];
                return file.Substring(0, file.LastIndexOfAny(new[] { '\\', '/' }));
            }
        }
    }

    public class DatabaseCollection
    {
        readonly Server server;
        readonly Dictionary<string, Database> databases = new Dictionary<string, Database>(StringComparer.OrdinalIgnoreCase);
        internal DatabaseCollection(Server server) => this.server = server;

        public bool Contains(string name) => server.ConnectionContext.ExecuteWithResults("SELECT name FROM sys.databases").Rows.Cast<DataRow>().Any(row => string.Equals((string)row[0], name, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Any name gives a Database object here, even one that is not on the server, whereas SMO's
        /// collection gives null for a database that does not exist.
        /// </summary>
        public Database this[string name] => databases.TryGetValue(name, out var database) ? database : databases[name] = new Database(server, name);
    }

    public enum DatabaseUserAccess { Multiple, Single }

    public class DatabaseOptions
    {
        public DatabaseUserAccess UserAccess { get; set; }
    }

    public abstract class NamedSmoObject
    {
        protected readonly Server server;

        protected NamedSmoObject(Server server, string name)
        {
            this.server = server;
            Name = name;
        }

        public string Name { get; }
    }

    public class Database : NamedSmoObject
    {
        internal Database(Server server, string name) : base(server, name) { }

        /// <summary>
        /// UserAccess starts as Multiple whatever the database's state, where SMO reads the current
        /// setting from the server.
        /// </summary>
        public DatabaseOptions DatabaseOptions { get; } = new DatabaseOptions();

        public void Alter() => server.ConnectionContext.ExecuteNonQuery("ALTER DATABASE " + Quote.Name(Name) + " SET " + (DatabaseOptions.UserAccess == DatabaseUserAccess.Single ? "SINGLE_USER" : "MULTI_USER"));
    }

    public class ServerRole : NamedSmoObject
    {
        internal ServerRole(Server server, string name) : base(server, name) { }

        public void AddMember(string loginName) => server.ConnectionContext.ExecuteNonQuery("ALTER SERVER ROLE " + Quote.Name(Name) + " ADD MEMBER " + Quote.Name(loginName));
    }

    public enum LoginType { WindowsUser, SqlLogin }

    public class Login : NamedSmoObject
    {
        public Login(Server server, string name) : base(server, name) { }

        /// <summary>
        /// LoginType is never read: Create always makes a SQL login with a password, unlike SMO,
        /// which creates the kind of login that LoginType names.
        /// </summary>
        public LoginType LoginType { get; set; }
        public bool PasswordPolicyEnforced { get; set; } = true;

        public void Create(string password) => server.ConnectionContext.ExecuteNonQuery("CREATE LOGIN " + Quote.Name(Name) + " WITH PASSWORD = " + Quote.Text(password) + ", CHECK_POLICY = " + (PasswordPolicyEnforced ? "ON" : "OFF"));
    }

    public enum DeviceType { File }

    public enum RestoreActionType { Database }

    public class BackupDeviceList : List<string>
    {
        /// <summary>
        /// deviceType is ignored; each device is read FROM DISK.
        /// </summary>
        public void AddDevice(string name, DeviceType deviceType) => Add(name);
    }

    public class RelocateFile
    {
        public RelocateFile(string logicalFileName, string physicalFileName)
        {
            LogicalFileName = logicalFileName;
            PhysicalFileName = physicalFileName;
        }

        public string LogicalFileName { get; }
        public string PhysicalFileName { get; }
    }

    public class PercentCompleteEventArgs : ServerMessageEventArgs
    {
        public PercentCompleteEventArgs(SqlError error, int percent) : base(error) => Percent = percent;
        public int Percent { get; }
    }

    public delegate void PercentCompleteEventHandler(object sender, PercentCompleteEventArgs e);

    public class Restore
    {
        public string Database { get; set; }
        public RestoreActionType Action { get; set; }
        public BackupDeviceList Devices { get; } = new BackupDeviceList();
        public bool ReplaceDatabase { get; set; }
        public List<RelocateFile> RelocateFiles { get; } = new List<RelocateFile>();
        public int PercentCompleteNotification { get; set; } = 10;

        public event PercentCompleteEventHandler PercentComplete;
        public event ServerMessageEventHandler Complete;

        string From => " FROM " + string.Join(", ", Devices.Select(device => "DISK = " + Quote.Text(device)));

        public DataTable ReadFileList(Server server) => server.ConnectionContext.ExecuteWithResults("RESTORE FILELISTONLY" + From);

        /// <summary>Restores the database, reporting the server's "n percent processed." messages and, at the end, its last message.</summary>
        public void SqlRestore(Server server)
        {
            var options = RelocateFiles.Select(file => "MOVE " + Quote.Text(file.LogicalFileName) + " TO " + Quote.Text(file.PhysicalFileName)).ToList();
            if (ReplaceDatabase) options.Add("REPLACE");
            options.Add("STATS = " + PercentCompleteNotification);
            SqlError last = null;
            SqlInfoMessageEventHandler report = (sender, e) =>
            {
                foreach (SqlError error in e.Errors)
                {
                    last = error;
                    var percent = System.Text.RegularExpressions.Regex.Match(error.Message, @"^(\d+) percent processed");
                    if (percent.Success) PercentComplete?.Invoke(this, new PercentCompleteEventArgs(error, int.Parse(percent.Groups[1].Value)));
                }
            };
            var connection = server.ConnectionContext.SqlConnectionObject;
            connection.InfoMessage += report;
            try
            {
                server.ConnectionContext.ExecuteNonQuery("RESTORE DATABASE " + Quote.Name(Database) + From + " WITH " + string.Join(", ", options));
            }
            finally
            {
                connection.InfoMessage -= report;
            }
            Complete?.Invoke(this, new ServerMessageEventArgs(last));
        }
    }
}
