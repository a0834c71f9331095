// Stand-in of Microsoft SQL Server and of its setup.exe, for trying and testing Setup where no SQL Server runs.
// As a server (/INSTANCENAME= /SAPWD= /SQLCOLLATION= /TCPPORT=, and /NODEFAULTDATAPATH for a build before late 2015, whose
// SERVERPROPERTY('InstanceDefaultDataPath') is NULL): speaks TDS 7.4 without encryption, checks SQL logins,
// answers the SQL Browser (UDP 1434) for a named instance, and runs the T-SQL that Setup and the SMO stand-in send.
// Its backup file is a zip of the database's files: an .mdf entry is a data file, an .ldf entry the log.
// As setup.exe (/ConfigurationFile= /IACCEPTSQLSERVERLICENSETERMS): starts the named instance that the file describes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            var options = args.Select(arg => arg.Split(new[] { '=' }, 2)).ToDictionary(pair => pair[0].TrimStart('/').ToUpperInvariant(), pair => pair.Length > 1 ? pair[1].Trim('"') : "True");
            if (!options.TryGetValue("CONFIGURATIONFILE", out var file))
            {
                new Server(options["INSTANCENAME"], options["SAPWD"], options["SQLCOLLATION"], !options.ContainsKey("NODEFAULTDATAPATH")).Run(int.Parse(options["TCPPORT"]));
                return 0;
            }
            return Install(file, options);
        }

        /// <summary>Setup: reads the configuration file, starts its named instance in the background, and waits until it answers.</summary>
        static int Install(string file, Dictionary<string, string> options)
        {
            foreach (var pair in File.ReadLines(file).Select(line => line.Split(new[] { '=' }, 2)).Where(pair => pair.Length == 2))
            {
                var key = pair[0].Trim().ToUpperInvariant();
                if (!options.ContainsKey(key)) options[key] = pair[1].Trim().Trim('"');
            }
            if (!options.TryGetValue("IACCEPTSQLSERVERLICENSETERMS", out var accepted) || !bool.Parse(accepted))
                return Fail("The /IAcceptSQLServerLicenseTerms command line parameter is missing or has not been set to true.");
            string instance = options["INSTANCENAME"];
            if (Server.PortOf(instance) != null) return Fail("The instance name '" + instance + "' is already in use.");
            string runtime = Process.GetCurrentProcess().MainModule.FileName, self = Assembly.GetEntryAssembly().Location;
            string arguments = "/INSTANCENAME=" + instance + " \"/SAPWD=" + options["SAPWD"] + "\" /SQLCOLLATION=" + options["SQLCOLLATION"] + " /TCPPORT=0";
            // Nothing is installed here, unlike SQL Server setup: the program reruns itself as a
            // server on TCP port 0, a free port chosen by the OS, and asks the browser for that
            // port at most 60 times.
            Process.Start(new ProcessStartInfo(runtime, (runtime == self ? "" : "\"" + self + "\" ") + arguments) { UseShellExecute = false });
            for (int tries = 0; tries < 60; tries++)
                if (Server.PortOf(instance) != null) return 0;
            return Fail("The instance '" + instance + "' did not start.");
        }

        static int Fail(string message)
        {
            Console.Error.WriteLine(message);
            return 1;
        }
    }

    class Fault : Exception
    {
        public Fault(int number, string message) : base(message) => Number = number;
        public int Number { get; }
    }

    /// <summary>A client's connection: its TDS messages in and out, its login and its current database.</summary>
    class Session
    {
        readonly MemoryStream buffer = new MemoryStream();
        public readonly TcpClient Client;
        public readonly BinaryWriter Out;
        public readonly int Spid;
        public string Database;

        public Session(TcpClient client, int spid)
        {
            Client = client;
            Spid = spid;
            Out = new BinaryWriter(buffer, Encoding.Unicode);
        }

        /// <summary>One message, from its packets; null when the client has gone.</summary>
        public byte[] Read(out int type)
        {
            var stream = Client.GetStream();
            var message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do
            {
                if (!Fill(stream, header)) return null;
                type = header[0];
                var payload = new byte[(header[2] << 8 | header[3]) - 8];
                if (!Fill(stream, payload)) return null;
                message.Write(payload, 0, payload.Length);
            } while ((header[1] & 1) == 0);
            return message.ToArray();
        }

        static bool Fill(Stream stream, byte[] bytes)
        {
            for (int read = 0, count; read < bytes.Length; read += count)
                if ((count = stream.Read(bytes, read, bytes.Length - read)) == 0) return false;
            return true;
        }

        /// <summary>Sends what is written so far as a tabular result, ending the message when last.</summary>
        public void Flush(bool last)
        {
            var data = buffer.ToArray();
            buffer.SetLength(0);
            var stream = Client.GetStream();
            // Packets are always 4096 bytes at most, whatever packet size the client asked for,
            // where SQL Server negotiates the size at login.
            for (int offset = 0; offset < data.Length || offset == 0; offset += 4088)
            {
                int size = Math.Min(4088, data.Length - offset);
                bool end = last && offset + size == data.Length;
                stream.Write(new byte[] { 4, (byte)(end ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, (byte)Spid, 1, 0 }, 0, 8);
                stream.Write(data, offset, size);
                if (size == 0) break;
            }
        }

        public void Text(string text, bool wide)
        {
            if (wide) Out.Write((ushort)text.Length); else Out.Write((byte)text.Length);
            Out.Write(Encoding.Unicode.GetBytes(text));
        }

        /// <summary>A token whose body is prefixed by its length.</summary>
        public void Token(byte type, Action<Session> body)
        {
            var token = new Session(Client, Spid);
            body(token);
            var bytes = token.buffer.ToArray();
            Out.Write(type);
            Out.Write((ushort)bytes.Length);
            Out.Write(bytes);
        }

        public void Message(bool error, int number, string text, string server) => Token((byte)(error ? 0xAA : 0xAB), token =>
        {
            token.Out.Write(number);
            token.Out.Write((byte)1);
            token.Out.Write((byte)(error ? 16 : 0));
            token.Text(text, true);
            token.Text(server, false);
            token.Text("", false);
            token.Out.Write(1);
        });

        public void Done(ushort status, long count = 0)
        {
            Out.Write((byte)0xFD);
            Out.Write(status);
            Out.Write((ushort)0);
            Out.Write(count);
        }

        /// <summary>A result set of nvarchar columns.</summary>
        public void Table(string[] columns, IEnumerable<string[]> rows)
        {
            // Every column goes out as nvarchar text, so a number such as spid reaches the client
            // as a string, where SQL Server sends each column in its own type.
            Out.Write((byte)0x81);
            Out.Write((ushort)columns.Length);
            foreach (var column in columns)
            {
                Out.Write(0);
                Out.Write((ushort)1);
                Out.Write(new byte[] { 0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34 });
                Text(column, false);
            }
            int count = 0;
            foreach (var row in rows)
            {
                Out.Write((byte)0xD1);
                foreach (var value in row)
                {
                    Out.Write(value == null ? ushort.MaxValue : (ushort)(value.Length * 2));
                    Out.Write(Encoding.Unicode.GetBytes(value ?? ""));
                }
                count++;
            }
            Done(0x10, count);
        }
    }

    class Server
    {
        const string Name = @"[\[]((?:[^\]]|\]\])+)\]", Literal = "N'((?:[^']|'')*)'";
        readonly string instance, collation, dataPath, defaultDataPath;
        readonly Dictionary<string, string> logins = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, string> databases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly List<Session> sessions = new List<Session>();
        int nextSpid = 51;

        public Server(string instance, string saPassword, string collation, bool hasDefaultDataPath)
        {
            this.instance = instance;
            this.collation = collation;
            // Data files go under the user's local application data, in a folder per instance, not
            // under SQL Server's program folder.
            dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SqlServer", instance, "data");
            Directory.CreateDirectory(dataPath);
            defaultDataPath = hasDefaultDataPath ? dataPath : null;
            logins["sa"] = saPassword;
            foreach (var name in new[] { "master", "tempdb", "model", "msdb" }) databases[name] = "MULTI_USER";
        }

        string ServerName => instance == "MSSQLSERVER" ? Environment.MachineName : Environment.MachineName + "\\" + instance;

        public void Run(int port)
        {
            var listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
            // Each named instance answers UDP 1434 itself, where SQL Server has one SQL Browser
            // service for all its instances.
            if (instance != "MSSQLSERVER") new Thread(() => Browse(((IPEndPoint)listener.LocalEndpoint).Port)) { IsBackground = true }.Start();
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>The SQL Browser: answers a client's question for this instance (CLNT_UCAST_INST) with its TCP port.</summary>
        void Browse(int port)
        {
            using (var udp = new UdpClient(new IPEndPoint(IPAddress.Any, 1434)))
                while (true)
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    var question = udp.Receive(ref from);
                    if (question.Length < 2 || question[0] != 4 || !Encoding.ASCII.GetString(question, 1, question.Length - 1).TrimEnd('\0').Equals(instance, StringComparison.OrdinalIgnoreCase)) continue;
                    var answer = Encoding.ASCII.GetBytes("ServerName;" + Environment.MachineName + ";InstanceName;" + instance + ";IsClustered;No;Version;16.0.1000.6;tcp;" + port + ";;");
                    udp.Send(new byte[] { 5, (byte)answer.Length, (byte)(answer.Length >> 8) }.Concat(answer).ToArray(), answer.Length + 3, from);
                }
        }

        /// <summary>Asks the SQL Browser on this machine for a named instance's port.</summary>
        public static int? PortOf(string instance)
        {
            using (var udp = new UdpClient { Client = { ReceiveTimeout = 1000 } })
            {
                var question = new byte[] { 4 }.Concat(Encoding.ASCII.GetBytes(instance + "\0")).ToArray();
                udp.Send(question, question.Length, "localhost", 1434);
                try
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    return int.Parse(Regex.Match(Encoding.ASCII.GetString(udp.Receive(ref from)), @";tcp;(\d+)").Groups[1].Value);
                }
                catch (SocketException)
                {
                    Thread.Sleep(500);
                    return null;
                }
            }
        }

        void Serve(TcpClient client)
        {
            Session session;
            lock (this) session = new Session(client, nextSpid++);
            try
            {
                for (var message = session.Read(out int type); message != null; message = session.Read(out type))
                {
                    // One lock covers each whole request, so all clients' requests run one at a
                    // time and a long RESTORE holds up every other session, where SQL Server runs
                    // them side by side.
                    lock (this)
                    {
                        if (type == 0x12) Prelogin(session);
                        else if (type == 0x10 && !Login(session, message)) break;
                        else if (type == 0x01) Batch(session, Encoding.Unicode.GetString(message, BitConverter.ToInt32(message, 0), message.Length - BitConverter.ToInt32(message, 0)));
                        else if (type == 0x06) session.Done(0x20);
                        session.Flush(true);
                    }
                }
            }
            catch (IOException) { }
            catch (InvalidOperationException) { }
            finally
            {
                lock (this) sessions.Remove(session);
                client.Close();
            }
        }

        /// <summary>Version 16.0.1000, no encryption (ENCRYPT_NOT_SUP), no instance check, no MARS.</summary>
        static void Prelogin(Session session) => session.Out.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 16, 0, 0x03, 0xE8, 0, 0, 2, 0, 0 });

        /// <summary>
        /// Only SQL logins with a password are checked; Windows authentication, which SQL Server
        /// also offers, is not supported.
        /// </summary>
        bool Login(Session session, byte[] login)
        {
            string Field(int at) => Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, at), BitConverter.ToUInt16(login, at + 2) * 2);
            string user = Field(40), database = Field(68);
            var password = Encoding.Unicode.GetString(login.Skip(BitConverter.ToUInt16(login, 44)).Take(BitConverter.ToUInt16(login, 46) * 2).Select(b => (byte)((b ^ 0xA5) << 4 | (b ^ 0xA5) >> 4)).ToArray());
            try
            {
                if (!logins.TryGetValue(user, out var expected) || expected != password) throw new Fault(18456, "Login failed for user '" + user + "'.");
                if (database == "") database = "master";
                if (!databases.TryGetValue(database, out var access)) throw new Fault(4060, "Cannot open database \"" + database + "\" requested by the login. The login failed.");
                if (access == "SINGLE_USER" && SessionsIn(database, session).Any())
                    throw new Fault(924, "Database '" + database + "' is already open and can only have one user at a time.");
            }
            catch (Fault fault)
            {
                Report(session, fault);
                session.Flush(true);
                return false;
            }
            session.Database = database;
            sessions.Add(session);
            // The reply holds only the database change and the login acknowledgement; SQL Server
            // also reports language, collation and packet size.
            session.Token(0xE3, token =>
            {
                token.Out.Write((byte)1);
                token.Text(database, false);
                token.Text("", false);
            });
            session.Token(0xAD, token =>
            {
                token.Out.Write(new byte[] { 1, 0x74, 0, 0, 4 });
                token.Text("Microsoft SQL Server", false);
                token.Out.Write(new byte[] { 16, 0, 0x03, 0xE8 });
            });
            session.Done(0);
            return true;
        }

        void Batch(Session session, string sql)
        {
            try
            {
                Execute(session, sql.Trim().TrimEnd(';'));
            }
            catch (Fault fault)
            {
                Report(session, fault);
            }
        }

        /// <summary>The server's error, ending the request.</summary>
        void Report(Session session, Fault fault)
        {
            session.Message(true, fault.Number, fault.Message, ServerName);
            session.Done(2);
        }

        static string Unquote(string text) => text.Replace("''", "'").Replace("]]", "]");

        IEnumerable<Session> SessionsIn(string database, Session except) => sessions.Where(other => other != except && string.Equals(other.Database, database, StringComparison.OrdinalIgnoreCase));

        void Execute(Session session, string sql)
        {
            // Only the exact statements below are understood, and anything else gives error 102,
            // where SQL Server parses any T-SQL.
            Match match(string pattern) => Regex.Match(sql, "^" + pattern.Replace("NAME", Name).Replace("TEXT", Literal) + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            Match m;
            if ((m = match(@"SELECT SERVERPROPERTY\('(\w+)'\)")).Success)
            {
                var property = m.Groups[1].Value.ToLowerInvariant();
                session.Table(new[] { "" }, new[] { new[] { property == "collation" ? collation : property == "instancedefaultdatapath" ? defaultDataPath : property == "servername" ? ServerName : null } });
            }
            else if (match(@"SELECT physical_name FROM sys\.master_files WHERE database_id = 1 AND file_id = 1").Success)
                session.Table(new[] { "physical_name" }, new[] { new[] { Path.Combine(dataPath, "master.mdf") } });
            else if (match(@"SELECT name FROM sys\.databases").Success)
                session.Table(new[] { "name" }, databases.Keys.Select(name => new[] { name }).ToList());
            else if ((m = match(@"ALTER DATABASE NAME SET (SINGLE_USER|MULTI_USER)")).Success)
            {
                var database = Unquote(m.Groups[1].Value);
                if (!databases.ContainsKey(database)) throw new Fault(5011, "User does not have permission to alter database '" + database + "', the database does not exist, or the database is not in a state that allows access checks.");
                // The mode changes at once even while others are connected, where SQL Server's SET
                // SINGLE_USER with no termination option waits for them to leave.
                databases[database] = m.Groups[2].Value.ToUpperInvariant();
                session.Done(0);
            }
            else if ((m = match(@"SELECT spid FROM sys\.sysprocesses WHERE dbid = DB_ID\(TEXT\) AND spid <> @@SPID")).Success)
                session.Table(new[] { "spid" }, SessionsIn(Unquote(m.Groups[1].Value), session).Select(other => new[] { other.Spid.ToString() }).ToList());
            else if ((m = match(@"KILL (\d+)")).Success)
            {
                var target = sessions.FirstOrDefault(other => other.Spid == int.Parse(m.Groups[1].Value));
                if (target == null) throw new Fault(6106, "Process ID " + m.Groups[1].Value + " is not an active process ID.");
                if (target == session) throw new Fault(6104, "Cannot use KILL to kill your own process.");
                sessions.Remove(target);
                target.Client.Close();
                session.Done(0);
            }
            else if ((m = match(@"RESTORE FILELISTONLY FROM DISK = TEXT")).Success)
                using (var backup = OpenBackup(m.Groups[1].Value))
                    session.Table(new[] { "LogicalName", "PhysicalName", "Type" }, backup.Entries.Select(entry => new[] { Path.GetFileNameWithoutExtension(entry.Name), Path.Combine(dataPath, entry.Name), IsLog(entry) ? "L" : "D" }).ToList());
            else if ((m = match(@"RESTORE DATABASE NAME FROM DISK = TEXT WITH (.*)")).Success)
                Restore(session, Unquote(m.Groups[1].Value), m.Groups[2].Value, m.Groups[3].Value);
            else if ((m = match(@"CREATE LOGIN NAME WITH PASSWORD = TEXT(, CHECK_POLICY = (ON|OFF))?")).Success)
            {
                var login = Unquote(m.Groups[1].Value);
                if (logins.ContainsKey(login)) throw new Fault(15025, "The server principal '" + login + "' already exists.");
                // CHECK_POLICY is matched but not enforced, so any password is accepted.
                logins[login] = Unquote(m.Groups[2].Value);
                session.Done(0);
            }
            else if ((m = match(@"ALTER SERVER ROLE \[sysadmin\] ADD MEMBER NAME")).Success)
            {
                var login = Unquote(m.Groups[1].Value);
                if (!logins.ContainsKey(login)) throw new Fault(15151, "Cannot add the principal '" + login + "', because it does not exist or you do not have permission.");
                // Membership is not recorded; only the login's existence is checked.
                session.Done(0);
            }
            else throw new Fault(102, "Incorrect syntax near '" + sql.Split(' ').First() + "'.");
        }

        /// <summary>A path as Windows SQL Server reads it, '\\' a separator.</summary>
        static ZipArchive OpenBackup(string path)
        {
            try
            {
                return ZipFile.OpenRead(Unquote(path).Replace('\\', '/'));
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException || e is UnauthorizedAccessException)
            {
                throw new Fault(3201, "Cannot open backup device '" + Unquote(path) + "'. Operating system error: " + e.Message);
            }
        }

        static bool IsLog(ZipArchiveEntry entry) => entry.Name.EndsWith(".ldf", StringComparison.OrdinalIgnoreCase);

        /// <summary>Unpacks the backup's files where MOVE puts them, reporting "n percent processed." every STATS percent.</summary>
        void Restore(Session session, string database, string disk, string with)
        {
            if (SessionsIn(database, session).Any()) throw new Fault(3101, "Exclusive access could not be obtained because the database is in use.");
            var moves = Regex.Matches(with, "MOVE " + Literal + " TO " + Literal, RegexOptions.IgnoreCase).Cast<Match>().ToDictionary(move => Unquote(move.Groups[1].Value), move => Unquote(move.Groups[2].Value).Replace('\\', '/'), StringComparer.OrdinalIgnoreCase);
            var stats = Regex.Match(with, @"STATS = (\d+)", RegexOptions.IgnoreCase);
            int step = stats.Success ? int.Parse(stats.Groups[1].Value) : 10, reported = 0;
            var started = DateTime.Now;
            using (var backup = OpenBackup(disk))
            {
                long total = Math.Max(1, backup.Entries.Sum(entry => entry.Length)), done = 0;
                var buffer = new byte[65536];
                foreach (var entry in backup.Entries)
                {
                    // Without a MOVE, a file lands in the data folder under its entry name, where
                    // SQL Server restores it to the path kept in the backup.
                    if (!moves.TryGetValue(Path.GetFileNameWithoutExtension(entry.Name), out var target)) target = Path.Combine(dataPath, entry.Name);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (var from = entry.Open())
                    using (var to = File.Create(target))
                        for (int count; (count = from.Read(buffer, 0, buffer.Length)) > 0; done += count)
                        {
                            to.Write(buffer, 0, count);
                            for (; step > 0 && reported + step <= (done + count) * 100 / total; reported += step)
                            {
                                session.Message(false, 3211, (reported + step) + " percent processed.", ServerName);
                                session.Flush(false);
                            }
                        }
                }
                databases[database] = "MULTI_USER";
                double seconds = Math.Max(0.001, (DateTime.Now - started).TotalSeconds);
                // Pages here are the unpacked bytes divided by 8192, so 10 MB of files gives 1280.
                session.Message(false, 3014, $"RESTORE DATABASE successfully processed {total / 8192} pages in {seconds:0.000} seconds ({total / 1048576.0 / seconds:0.000} MB/sec).", ServerName);
                session.Done(0);
            }
        }
    }
}
