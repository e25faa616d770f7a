// A stand-in for the tennis federation's web service, which cannot be had here. It answers the
// four services that pt.TournamentManager calls (TournamentManager.Online.cs): get_players,
// authorize_players, import_results and restore_tournament, and keeps its data in files:
//   players.txt       the federation's players, in the player base file format (README.md),
//                     the federation id in the 8th field;
//   password.txt      the export password it expects (unless one is given to the constructor);
//   tournaments/KEY   the tournament file last uploaded with that key.
// The program reaches it as an HTTP proxy (http_proxy=http://127.0.0.1:PORT), so a request line
// carries the absolute address: "GET http://federation.example/api.php?service=get_players HTTP/1.1".
// A minimal HTTP/1.1 server on a TcpListener: request line, headers, a Content-Length body, and an
// answer with Content-Length and "Connection: close".

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs
{
    /// <summary>
    /// The replacement federation server: Start on a loopback port with a data folder, Stop.
    /// </summary>
    public class FederationServer
    {
        private readonly string password;
        private string expectedPassword;
        private string dataDir;
        private TcpListener listener;
        private Thread acceptThread;
        private readonly object fileLock = new object();

        public FederationServer()
            : this(null)
        {
        }

        /// <param name="password">The expected export password; null reads password.txt of the data folder.</param>
        public FederationServer(string password)
        {
            this.password = password;
        }

        /// <summary>The port listened on (a free one when Start was given 0).</summary>
        public int Port { get; private set; }

        public void Start(int port, string dataDir)
        {
            this.dataDir = dataDir;
            expectedPassword = password ?? File.ReadAllText(Path.Combine(dataDir, "password.txt")).Trim();
            Directory.CreateDirectory(Path.Combine(dataDir, "tournaments"));
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            acceptThread = new Thread(Accept) { IsBackground = true };
            acceptThread.Start();
        }

        public void Stop()
        {
            listener.Stop();
            acceptThread.Join();
        }

        /// <summary>FederationServer.exe PORT [DATADIR]; DATADIR defaults to stubs/FederationServer/data.</summary>
        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: mono FederationServer.exe PORT [DATADIR]");
                Environment.Exit(2);
            }
            string dir = args.Length > 1 ? args[1]
                : Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "data"));
            FederationServer server = new FederationServer();
            server.Start(int.Parse(args[0]), dir);
            Console.WriteLine("Federation server on http://127.0.0.1:" + server.Port + "/, data in " + dir);
            Thread.Sleep(Timeout.Infinite);
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    stream.ReadTimeout = 30000;
                    string requestLine = ReadLine(stream);
                    if (string.IsNullOrEmpty(requestLine))
                        return;
                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    string line;
                    while (!string.IsNullOrEmpty(line = ReadLine(stream)))
                    {
                        int colon = line.IndexOf(':');
                        if (colon > 0)
                            headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                    }
                    string value;
                    if (headers.TryGetValue("Expect", out value) && value.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
                        Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
                    byte[] body = ReadBody(stream, headers.TryGetValue("Content-Length", out value) ? int.Parse(value) : 0);
                    string[] parts = requestLine.Split(' ');
                    int status;
                    string contentType = "text/plain; charset=utf-8";
                    byte[] answer = Handle(parts[0], parts.Length > 1 ? parts[1] : "", body, out status, ref contentType);
                    Respond(stream, status, contentType, answer);
                }
                catch (Exception ex)
                {
                    try
                    {
                        Respond(stream, 500, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("Помилка сервера: " + ex.Message));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>Dispatches on the service query parameter.</summary>
        private byte[] Handle(string method, string target, byte[] body, out int status, ref string contentType)
        {
            Dictionary<string, string> query = ParseQuery(target);
            string service, key;
            query.TryGetValue("service", out service);
            query.TryGetValue("key", out key);
            status = 200;
            lock (fileLock)
            {
                switch (service)
                {
                    case "get_players":
                        return File.ReadAllBytes(PlayersFile);
                    case "authorize_players":
                        if (method != "POST")
                            break;
                        return Encoding.UTF8.GetBytes(Authorize(Encoding.UTF8.GetString(body)));
                    case "import_results":
                        if (method != "POST")
                            break;
                        string pass;
                        query.TryGetValue("password", out pass);
                        if (pass != expectedPassword)
                        {
                            status = 403;
                            return Encoding.UTF8.GetBytes("Невірний пароль експорту");
                        }
                        if (!IsValidKey(key) || body.Length == 0)
                        {
                            status = 400;
                            return Encoding.UTF8.GetBytes("Невірний ключ турніру або порожній файл");
                        }
                        File.WriteAllBytes(TournamentFile(key), body);
                        return Encoding.UTF8.GetBytes("OK");
                    case "restore_tournament":
                        if (!IsValidKey(key) || !File.Exists(TournamentFile(key)))
                        {
                            status = 404;
                            return Encoding.UTF8.GetBytes("Турнір з таким ключем не експортовано");
                        }
                        contentType = "application/octet-stream";
                        return File.ReadAllBytes(TournamentFile(key));
                }
            }
            status = 404;
            return Encoding.UTF8.GetBytes("Невідомий сервіс");
        }

        /// <summary>The stored lines (with the federation id) of the sent players whose code it holds.</summary>
        private string Authorize(string sent)
        {
            Dictionary<string, string> known = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(PlayersFile, Encoding.UTF8))
                if (line.Trim() != "")
                    known[line.Split(';')[0].Trim()] = line.Trim();
            StringBuilder answer = new StringBuilder();
            foreach (string line in sent.Split('\n'))
            {
                string code = line.Split(';')[0].Trim();
                if (code != "" && known.ContainsKey(code))
                    answer.Append(known[code]).Append('\n');
            }
            return answer.ToString();
        }

        private string PlayersFile
        {
            get { return Path.Combine(dataDir, "players.txt"); }
        }

        private string TournamentFile(string key)
        {
            return Path.Combine(Path.Combine(dataDir, "tournaments"), key + ".pt");
        }

        private static bool IsValidKey(string key)
        {
            if (string.IsNullOrEmpty(key))
                return false;
            foreach (char c in key)
                if (!char.IsLetterOrDigit(c) && c != '-' && c != '_')
                    return false;
            return true;
        }

        /// <summary>The query of an absolute ("http://host/path?q") or origin-form ("/path?q") target.</summary>
        private static Dictionary<string, string> ParseQuery(string target)
        {
            Dictionary<string, string> query = new Dictionary<string, string>();
            int q = target.IndexOf('?');
            if (q < 0)
                return query;
            foreach (string pair in target.Substring(q + 1).Split('&'))
            {
                int eq = pair.IndexOf('=');
                string name = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? "" : pair.Substring(eq + 1);
                query[Uri.UnescapeDataString(name.Replace('+', ' '))] = Uri.UnescapeDataString(value.Replace('+', ' '));
            }
            return query;
        }

        /// <summary>One line of the head without its CR LF; null at the end of the stream.</summary>
        private static string ReadLine(Stream stream)
        {
            MemoryStream line = new MemoryStream();
            int b;
            while ((b = stream.ReadByte()) != -1 && b != '\n')
                if (b != '\r')
                    line.WriteByte((byte)b);
            if (b == -1 && line.Length == 0)
                return null;
            return Encoding.UTF8.GetString(line.ToArray());
        }

        private static byte[] ReadBody(Stream stream, int length)
        {
            byte[] body = new byte[length];
            int read = 0;
            while (read < length)
            {
                int n = stream.Read(body, read, length - read);
                if (n == 0)
                    throw new IOException("Запит обірвано");
                read += n;
            }
            return body;
        }

        private static void Respond(Stream stream, int status, string contentType, byte[] body)
        {
            string reason = status == 200 ? "OK" : status == 400 ? "Bad Request" : status == 403 ? "Forbidden"
                : status == 404 ? "Not Found" : "Internal Server Error";
            string head = "HTTP/1.1 " + status + " " + reason + "\r\n"
                + "Content-Type: " + contentType + "\r\n"
                + "Content-Length: " + body.Length + "\r\n"
                + "Connection: close\r\n\r\n";
            Write(stream, Encoding.ASCII.GetBytes(head));
            Write(stream, body);
            stream.Flush();
        }

        private static void Write(Stream stream, byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
