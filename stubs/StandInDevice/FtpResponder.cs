// Stand-in for the recorder's FTP service (passive mode, binary): log on with a device user, RETR and
// STOR of files. The settings file the recorder serves (/mnt/setup/<model>set.bin, and setbindl.cgi over
// HTTP) is DeviceState.SettingsFile; a file stored under USER_DATA named *save.bin replaces it, as the
// recorder applies an uploaded settings file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandInDevice
{
    /// <summary>
    /// A small FTP server on 127.0.0.1.
    /// </summary>
    public class FtpResponder : IDisposable
    {
        private readonly DeviceServer _server;
        private TcpListener _listener;
        private volatile bool _running;

        /// <summary>Port the FTP service listens on (0 lets Start pick a free one).</summary>
        public int Port { get; set; }

        /// <summary>Files stored by STOR, by absolute path.</summary>
        public Dictionary<string, byte[]> Files { get; } = new Dictionary<string, byte[]>();

        public FtpResponder(DeviceServer server, int port = 0)
        {
            _server = server;
            Port = port;
        }

        public void Start()
        {
            _listener = new TcpListener(IPAddress.Loopback, Port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            _running = true;
            new Thread(AcceptLoop) { IsBackground = true, Name = "StandInDevice FTP" }.Start();
        }

        public void Stop()
        {
            _running = false;
            try { _listener?.Stop(); } catch (SocketException) { }
        }

        public void Dispose()
        {
            Stop();
        }

        private void AcceptLoop()
        {
            while (_running)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    break;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 10000;
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string user = null;
                    bool loggedOn = false;
                    string cwd = "/";
                    TcpListener passive = null;
                    Send(stream, "220 StandInDevice FTP ready");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        int sp = line.IndexOf(' ');
                        string cmd = (sp < 0 ? line : line.Substring(0, sp)).ToUpperInvariant();
                        string arg = sp < 0 ? "" : line.Substring(sp + 1);
                        switch (cmd)
                        {
                            case "USER":
                                user = arg;
                                Send(stream, "331 Password required");
                                break;
                            case "PASS":
                                string pass;
                                loggedOn = user != null && _server.State.Users.TryGetValue(user, out pass) && pass == arg;
                                Send(stream, loggedOn ? "230 Logged on" : "530 Login incorrect");
                                break;
                            case "QUIT":
                                Send(stream, "221 Bye");
                                return;
                            case "SYST":
                                Send(stream, "215 UNIX Type: L8");
                                break;
                            case "OPTS":
                            case "TYPE":
                            case "MODE":
                            case "STRU":
                                Send(stream, "200 OK");
                                break;
                            default:
                                if (!loggedOn)
                                {
                                    Send(stream, "530 Not logged in");
                                    break;
                                }
                                // After login, any command not listed here gets 502, including
                                // PORT for active mode and listings such as LIST or NLST. A client
                                // has to use PASV or EPSV and name each file by its path.
                                switch (cmd)
                                {
                                    case "PWD":
                                        Send(stream, "257 \"" + cwd + "\"");
                                        break;
                                    case "CWD":
                                        cwd = Resolve(cwd, arg);
                                        Send(stream, "250 OK");
                                        break;
                                    case "PASV":
                                    case "EPSV":
                                        passive?.Stop();
                                        passive = new TcpListener(IPAddress.Loopback, 0);
                                        passive.Start();
                                        int p = ((IPEndPoint)passive.LocalEndpoint).Port;
                                        Send(stream, cmd == "PASV"
                                            ? string.Format("227 Entering Passive Mode (127,0,0,1,{0},{1})", p / 256, p % 256)
                                            : string.Format("229 Entering Extended Passive Mode (|||{0}|)", p));
                                        break;
                                    case "SIZE":
                                        {
                                            byte[] data = Get(Resolve(cwd, arg));
                                            Send(stream, data == null ? "550 No such file" : "213 " + data.Length);
                                            break;
                                        }
                                    case "RETR":
                                        {
                                            byte[] data = Get(Resolve(cwd, arg));
                                            if (data == null || passive == null)
                                            {
                                                Send(stream, "550 No such file");
                                                break;
                                            }
                                            Send(stream, "150 Opening data connection");
                                            using (TcpClient dc = passive.AcceptTcpClient())
                                            {
                                                dc.GetStream().Write(data, 0, data.Length);
                                            }
                                            passive.Stop();
                                            passive = null;
                                            Send(stream, "226 Transfer complete");
                                            break;
                                        }
                                    case "STOR":
                                        {
                                            if (passive == null)
                                            {
                                                Send(stream, "425 Use PASV first");
                                                break;
                                            }
                                            Send(stream, "150 Opening data connection");
                                            var ms = new MemoryStream();
                                            using (TcpClient dc = passive.AcceptTcpClient())
                                            {
                                                dc.GetStream().CopyTo(ms);
                                            }
                                            passive.Stop();
                                            passive = null;
                                            Put(Resolve(cwd, arg), ms.ToArray());
                                            Send(stream, "226 Transfer complete");
                                            break;
                                        }
                                    default:
                                        Send(stream, "502 Command not implemented");
                                        break;
                                }
                                break;
                        }
                    }
                }
                catch (IOException)
                {
                }
                catch (SocketException)
                {
                }
            }
        }

        /// <summary>The file at an absolute path: the settings file, or one stored before.</summary>
        private byte[] Get(string path)
        {
            if (path == "/mnt/setup/" + SettingsFileName)
            {
                return _server.State.SettingsFile;
            }
            lock (Files)
            {
                byte[] data;
                return Files.TryGetValue(path, out data) ? data : null;
            }
        }

        private void Put(string path, byte[] data)
        {
            lock (Files)
            {
                Files[path] = data;
            }
            if (path.Contains("/USER_DATA/") && path.EndsWith("save.bin", StringComparison.OrdinalIgnoreCase))
            {
                _server.State.SettingsFile = data;
            }
        }

        /// <summary>The settings file name the recorder serves, e.g. "nx300set.bin" for an NX300.</summary>
        private string SettingsFileName
        {
            get { return _server.State.Model.ToLowerInvariant() + "set.bin"; }
        }

        private static string Resolve(string cwd, string path)
        {
            path = Uri.UnescapeDataString(path);
            if (!path.StartsWith("/"))
            {
                path = cwd.TrimEnd('/') + "/" + path;
            }
            while (path.StartsWith("//"))
            {
                path = path.Substring(1);
            }
            return path;
        }

        private static void Send(Stream stream, string reply)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(reply + "\r\n");
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
