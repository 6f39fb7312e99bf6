// Stand-in for a recorder / network camera reached over HTTP CGI. Answers, on 127.0.0.1, the CGI
// requests of the equipment layer in the reply formats its analyzers parse, computed from
// DeviceState (users, sessions, channels, recording, alarms, recordings).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandInDevice
{
    /// <summary>
    /// A small HTTP server on 127.0.0.1 with a settable port.
    /// </summary>
    public partial class DeviceServer : IDisposable
    {
        private TcpListener _listener;
        private Thread _acceptThread;
        private volatile bool _running;

        public DeviceState State { get; } = new DeviceState();

        public DeviceAuth Auth { get; } = new DeviceAuth();

        /// <summary>Port the server listens on (set it before Start; 0 lets Start pick a free one).</summary>
        public int Port { get; set; }

        /// <summary>Requests received (path and query), for logs.</summary>
        public List<string> Requests { get; } = new List<string>();

        public DeviceServer(int port = 0)
        {
            Port = port;
        }

        public void Start()
        {
            _listener = new TcpListener(IPAddress.Loopback, Port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            _running = true;
            _acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "StandInDevice" };
            _acceptThread.Start();
        }

        /// <summary>Stops answering: the port is closed, so clients get a connection error.</summary>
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
                    string requestLine;
                    Dictionary<string, string> headers;
                    if (!ReadHead(stream, out requestLine, out headers))
                    {
                        return;
                    }
                    string[] parts = requestLine.Split(' ');
                    if (parts.Length < 2)
                    {
                        return;
                    }
                    string method = parts[0];
                    string target = parts[1];
                    lock (Requests) { Requests.Add(target); }
                    int q = target.IndexOf('?');
                    string path = q < 0 ? target : target.Substring(0, q);
                    NameValueCollection query = ParseQuery(q < 0 ? "" : target.Substring(q + 1));
                    string authorization;
                    headers.TryGetValue("authorization", out authorization);
                    Handle(stream, method, target, path, query, authorization);
                }
                catch (IOException)
                {
                }
                catch (SocketException)
                {
                }
            }
        }

        private void Handle(Stream stream, string method, string target, string path, NameValueCollection query, string authorization)
        {
            string uid = query["UID"];
            switch (path)
            {
                // Recorder: log on needs HTTP authentication; a wrong user or password is told in the reply.
                case "/cgi-bin/login.cgi":
                    {
                        string user = Auth.Check(authorization, method, State.Users);
                        if (user == null)
                        {
                            Challenge(stream);
                            return;
                        }
                        if (user.Length == 0)
                        {
                            Text(stream, "AS60_ERR=\"02\";");
                            return;
                        }
                        string newUid = State.OpenSession(user);
                        Text(stream, newUid == null ? "AS60_ERR=\"01\";" : "UID=" + newUid + "&");
                        return;
                    }
                case "/cgi-bin/screen.cgi":
                    Text(stream, State.HasSession(uid) ? "OK" : "AS60_ERR=\"01\";");
                    return;
                case "/cgi-bin/logout.cgi":
                    Text(stream, State.CloseSession(uid) ? "OK" : "AS60_ERR=\"01\";");
                    return;
                case "/cgi-bin/status.cgi":
                    if (!State.HasSession(uid))
                    {
                        Text(stream, "AS60_ERR=\"01\";");
                        return;
                    }
                    Text(stream, StatusReply());
                    return;
                case "/cgi-bin/hdrinfo.cgi":
                    if (!State.HasSession(uid))
                    {
                        Text(stream, "AS60_ERR=\"01\";");
                        return;
                    }
                    Text(stream, HdrInfoReply());
                    return;
                case "/cgi-bin/terminalinfo.cgi":
                    if (!State.HasSession(uid))
                    {
                        Text(stream, "AS60_ERR=\"01\";");
                        return;
                    }
                    Text(stream, TerminalInfoReply());
                    return;
                case "/cgi-bin/getinfo.cgi":
                    if (!Authorized(stream, method, authorization))
                    {
                        return;
                    }
                    Text(stream, GetInfoReply());
                    return;
                // Server information and recorded data for the device SDKs (ASM970.Lib.EvApi / VIApi).
                case "/cgi-bin/serverinfo":
                    if (!Authorized(stream, method, authorization))
                    {
                        return;
                    }
                    Text(stream, ServerInfoReply());
                    return;
                case "/cgi-bin/vidownload":
                    if (!Authorized(stream, method, authorization))
                    {
                        return;
                    }
                    Reply(stream, "200 OK", "application/octet-stream", RecordedData(query["CAM"]), null);
                    return;
                // Recorder HDD SMART: KEY gives the encryption key; CSID opens a session for a user named
                // by encrypted USER/PASS/KEY (NU) or by HTTP authentication (NX); CSV and REC need it.
                case "/cgi-bin/hddsmart.cgi":
                    HddSmart(stream, method, query, authorization);
                    return;
                // Recorder: control of the camera on a channel (pan/tilt, zoom, presets, wiper, ...).
                case "/cgi-bin/camctrl.cgi":
                    if (!State.HasSession(uid))
                    {
                        Text(stream, "AS60_ERR=\"01\";");
                        return;
                    }
                    Text(stream, CameraControl(query));
                    return;
                case "/cgi-bin/httpdl.cgi":
                    Download(stream, query);
                    return;
                // Recorder playback: the channels to play (MASK) and the play command (CMD, DATE).
                case "/cgi-bin/play.cgi":
                    if (!State.HasSession(uid))
                    {
                        Text(stream, "AS60_ERR=\"01\";");
                        return;
                    }
                    Text(stream, Play(uid, query));
                    return;
                // Recorder search: recordings of the channels in the range (DeviceServer.Search.cs).
                case "/cgi-bin/search.cgi":
                    Text(stream, State.HasSession(uid) ? Search(query) : "AS60_ERR=\"01\";");
                    return;
                // Device information (MAC address, model, version) as key=value lines.
                case "/cgi-bin/getinfo":
                    if (!Authorized(stream, method, authorization))
                    {
                        return;
                    }
                    Text(stream, "MAC=" + State.Mac + "\r\nMODEL=" + State.Model + "\r\nVERSION=" + State.Version + "\r\n");
                    return;
                // Recorder settings file: download over HTTP (digest), FTP switched on for a session.
                case "/cgi-bin/setbindl.cgi":
                    if (!Authorized(stream, method, authorization))
                    {
                        return;
                    }
                    Reply(stream, "200 OK", "application/octet-stream", State.SettingsFile, null);
                    return;
                case "/cgi-bin/ftp.cgi":
                    Text(stream, State.HasSession(uid) ? "OK" : "NG");
                    return;
                // Camera: log on with HTTP authentication, stream settings as key=value lines.
                case "/cgi-bin/getuid":
                    if (!Authorized(stream, method, authorization))
                    {
                        return;
                    }
                    Text(stream, GetUidReply(query["vcodec"]), "text/html");
                    return;
                case "/cgi-bin/autostart":
                case "/cgi-bin/internetmode":
                case "/cgi-bin/streammode":
                    CameraSetting(stream, method, path, query, authorization);
                    return;
                case "/cgi-bin/camctrl":
                    CameraDirectControl(stream, method, query, authorization);
                    return;
                case "/cgi-bin/keep_alive":
                case "/cgi-bin/h264":
                case "/cgi-bin/h265":
                case "/cgi-bin/jpeg":
                    // Keep-alive and the stream requests all get a plain "OK" text reply here,
                    // with no image or video data, whereas a camera's stream requests return
                    // picture data.
                    Text(stream, "OK");
                    return;
                // Concurrent access licence server: it never grants a licence (use requests get 403,
                // checks get LICENSE=NG).
                case "/cgi-bin/cal.cgi":
                    Reply(stream, "403 Forbidden", "text/plain", Encoding.ASCII.GetBytes("LICENSE=NG"), null);
                    return;
                case "/cgi-bin/calcheck.cgi":
                    Text(stream, "LICENSE=NG");
                    return;
                // Recorder registration: serial number, licensed camera count, secure-communication
                // settings and which channels have a camera connected (key=value lines).
                case "/cgi-bin/serial.cgi":
                    if (!Authorized(stream, method, authorization))
                    {
                        return;
                    }
                    Text(stream, State.Serial);
                    return;
                case "/cgi-bin/license.cgi":
                    if (!Authorized(stream, method, authorization))
                    {
                        return;
                    }
                    Text(stream, "MAX_CH=" + State.Channels + "\r\n");
                    return;
                case "/cgi-bin/secureinfo.cgi":
                    if (!State.HasSession(uid))
                    {
                        Text(stream, "AS60_ERR=\"01\";");
                        return;
                    }
                    Text(stream, SecureInfoReply());
                    return;
                case "/cgi-bin/camconnect.cgi":
                    if (!Authorized(stream, method, authorization))
                    {
                        return;
                    }
                    Text(stream, CameraConnectReply());
                    return;
                default:
                    Reply(stream, "404 Not Found", "text/plain", Encoding.ASCII.GetBytes("Not Found"), null);
                    return;
            }
        }

        private bool Authorized(Stream stream, string method, string authorization)
        {
            string user = Auth.Check(authorization, method, State.Users);
            if (string.IsNullOrEmpty(user))
            {
                Challenge(stream);
                return false;
            }
            return true;
        }

        #region replies

        /// <summary>Secure communication: HTTPS port 443, no encryption licences, every channel plain.</summary>
        private string SecureInfoReply()
        {
            var sb = new StringBuilder("SEC_CONNECTION=0\r\nSEC_HTTPS_PORT=443\r\nTOTAL_LICENSES=0\r\nSETTED_LICENSES=0\r\n");
            for (int ch = 1; ch <= State.Channels; ch++)
            {
                sb.AppendFormat("HTTPS_STATUS_{0:D2}CH=0\r\nENC_STATUS_{0:D2}CH=0\r\n", ch);
            }
            return sb.ToString();
        }

        /// <summary>Every channel of the recorder has its camera connected.</summary>
        private string CameraConnectReply()
        {
            var sb = new StringBuilder();
            for (int ch = 1; ch <= State.Channels; ch++)
            {
                sb.AppendFormat("CAM_CONNECT_{0:D2}CH=1\r\n", ch);
            }
            return sb.ToString();
        }

        private void HddSmart(Stream stream, string method, NameValueCollection query, string authorization)
        {
            switch (query["MODE"])
            {
                case "KEY":
                    Text(stream, "<html><script>var strKey = \"" + State.HddKey + "\";</script></html>", "text/html");
                    return;
                case "CSID":
                    {
                        string user = null;
                        if (query["USER"] == null)
                        {
                            user = Auth.Check(authorization, method, State.Users);
                            if (string.IsNullOrEmpty(user))
                            {
                                Challenge(stream);
                                return;
                            }
                        }
                        else if (query["KEY"] == State.HddKey)
                        {
                            foreach (KeyValuePair<string, string> pair in State.Users)
                            {
                                if (Crypt(State.HddKey, pair.Key) == query["USER"] && Crypt(State.HddKey, pair.Value) == query["PASS"])
                                {
                                    user = pair.Key;
                                }
                            }
                        }
                        string csid = user == null ? null : State.OpenSession(user);
                        Text(stream, csid == null ? "<html>ERROR</html>" : "<html><input type=\"hidden\" name=\"CSID\" value=\"" + csid + "\"></html>", "text/html");
                        return;
                    }
                case "CSV":
                    Text(stream, State.HasSession(query["CSID"]) ? HddCsvReply() : "<html>ERROR</html>", "text/html");
                    return;
                case "REC":
                    Text(stream, State.HasSession(query["CSID"]) ? HddRecReply() : "", "text/plain");
                    return;
                default:
                    Reply(stream, "404 Not Found", "text/plain", Encoding.ASCII.GetBytes("Not Found"), null);
                    return;
            }
        }

        /// <summary>
        /// The recorder's encryption of a user name or password for a CSID request (32 bytes, each
        /// chained with the one before and folded with every key character, as hex).
        /// </summary>
        private static string Crypt(string key, string word)
        {
            byte[] plain = new byte[32];
            byte[] ascii = Encoding.ASCII.GetBytes(word);
            Array.Copy(ascii, plain, Math.Min(ascii.Length, plain.Length));
            byte[] crypted = new byte[32];
            var sb = new StringBuilder();
            for (int i = 0; i < 32; i++)
            {
                crypted[i] = plain[i];
                if (i != 0)
                {
                    crypted[i] ^= crypted[i - 1];
                }
                foreach (byte k in Encoding.ASCII.GetBytes(key))
                {
                    crypted[i] = (byte)((crypted[i] ^ k) - k);
                }
                sb.Append(crypted[i].ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// SMART values as CSV: a header row, an ID row (SMART attribute numbers), a row a disk, and
        /// the last slot (EXT5-9) always, empty when no disk is there. Attribute numbers and values are
        /// hexadecimal with the decimal value after it, e.g. "0x2D(45)", as the HDD SMART service reads them.
        /// </summary>
        private string HddCsvReply()
        {
            var sb = new StringBuilder();
            sb.Append("Item,Model,Serial Number,Temperature,Power On Hours,Reallocated Sectors Count,RAID Error Count\r\n");
            sb.Append("ID,,,0xC2,0x09,0x05,\r\n");
            bool lastSlot = false;
            foreach (HddDisk disk in State.Disks)
            {
                sb.AppendFormat("{0},{1},{2},{3},{4},{5},{6}\r\n", disk.Slot, disk.Model, disk.SerialNumber, Hex(disk.Temperature),
                    Hex(disk.PowerOnHours), Hex(disk.ReallocatedSectors), Hex(disk.RaidErrorCount));
                lastSlot |= disk.Slot == "EXT5-9";
            }
            if (!lastSlot)
            {
                sb.Append("EXT5-9,,,,,,\r\n");
            }
            return sb.ToString();
        }

        private static string Hex(int value)
        {
            return string.Format(CultureInfo.InvariantCulture, "0x{0:X2}({0})", value);
        }

        /// <summary>
        /// Capacity and recorded span a disk: HDD_CAPACITY_/HDD_STARTTIME_/HDD_ENDTIME_{MAIN|EXTn}_DISK{n}= lines.
        /// </summary>
        private string HddRecReply()
        {
            var sb = new StringBuilder();
            foreach (HddDisk disk in State.Disks)
            {
                string[] slot = disk.Slot.Split('-');
                string name = slot[0] + "_DISK" + slot[1];
                sb.AppendFormat("HDD_CAPACITY_{0}={1}\r\n", name, disk.Capacity);
                sb.AppendFormat("HDD_STARTTIME_{0}={1}\r\n", name, disk.RecordStart.HasValue ? disk.RecordStart.Value.ToString("yyMMddHHmm", CultureInfo.InvariantCulture) : "");
                sb.AppendFormat("HDD_ENDTIME_{0}={1}\r\n", name, disk.RecordEnd.HasValue ? disk.RecordEnd.Value.ToString("yyMMddHHmm", CultureInfo.InvariantCulture) : "");
            }
            return sb.ToString();
        }

        /// <summary>
        /// camctrl.cgi: PRESET_ENTRY registers preset NO on channel CH, PRESET_SET moves the camera to a
        /// registered preset (an unknown one is refused); every command is recorded.
        /// </summary>
        private string CameraControl(NameValueCollection query)
        {
            int ch, no;
            if (!int.TryParse(query["CH"], out ch) || ch < 1 || ch > State.Channels)
            {
                return "AS60_ERR=\"03\";";
            }
            string cmd = query["CMD"] ?? "";
            lock (State.CameraCommands)
            {
                State.CameraCommands.Add(ch + ":" + cmd + string.Concat(query.AllKeys.Where(k => k != "UID" && k != "CH" && k != "CMD" && k != "TEMP").Select(k => "&" + k + "=" + query[k])));
            }
            int.TryParse(query["NO"], out no);
            lock (State.Presets)
            {
                HashSet<int> presets;
                if (!State.Presets.TryGetValue(ch, out presets))
                {
                    presets = State.Presets[ch] = new HashSet<int>();
                }
                if (cmd == "PRESET_ENTRY")
                {
                    presets.Add(no);
                }
                else if (cmd == "PRESET_SET")
                {
                    if (!presets.Contains(no))
                    {
                        return "AS60_ERR=\"03\";";
                    }
                    State.CurrentPreset[ch] = no;
                }
            }
            return "OK";
        }

        private string StatusReply()
        {
            var sb = new StringBuilder();
            bool anyRec = false;
            for (int ch = 1; ch <= State.Channels; ch++)
            {
                anyRec |= State.Recording[ch];
            }
            sb.Append("REC=").Append(anyRec ? 1 : 0).Append("\r\n");
            sb.Append("LIVE_PLAY=0\r\n");
            for (int ch = 1; ch <= State.Channels; ch++)
            {
                sb.AppendFormat("REC_{0:D2}CH={1}\r\n", ch, State.Recording[ch] ? 1 : 0);
                sb.AppendFormat("AUDIO_{0:D2}CH=0\r\n", ch);
            }
            for (int ch = 1; ch <= State.Channels; ch++)
            {
                sb.AppendFormat("LIVE_AUDIO_{0:D2}CH=0\r\n", ch);
            }
            sb.Append("COPY=0\r\nBUSY=0\r\nDELETE=0\r\n");
            sb.Append("ALARM=").Append(State.Alarm ? 1 : 0).Append("\r\n");
            sb.Append("ERR=").Append(State.Error ? 1 : 0).Append("\r\n");
            sb.Append("ALARM_MSGNO=").Append(State.AlarmMessageNo).Append("\r\n");
            sb.Append("PLAY_MODE=0\r\nPLAY_SPEED=0\r\nSD_DATA=0\r\nSD_BTN=0\r\nEM_REC=0\r\nALM_SUS=0\r\nPLAY_SDMODE=0\r\n");
            return sb.ToString();
        }

        private string HdrInfoReply()
        {
            var sb = new StringBuilder();
            sb.Append("MODEL=").Append(State.Model).Append("\r\n");
            for (int ch = 1; ch <= 16; ch++)
            {
                // Every used channel reports the same fixed rate, codec, camera type and model,
                // with an address made from the channel number. A recorder would report the camera
                // actually set on each channel.
                bool used = ch <= State.Channels;
                sb.AppendFormat("LIVE_RATE_{0:D2}CH={1}\r\n", ch, used ? "300" : "0");
                sb.AppendFormat("LIVE_COMP_{0:D2}CH={1}\r\n", ch, used ? "H264" : "");
                sb.AppendFormat("CAM_TYPE_{0:D2}CH={1}\r\n", ch, used ? 1 : 0);
                sb.AppendFormat("CAM_TITLE_{0:D2}CH={1}\r\n", ch, used ? "CAM" + ch : "");
                sb.AppendFormat("CAM_MODEL_{0:D2}CH={1}\r\n", ch, used ? "WV-S0000" : "--");
                sb.AppendFormat("CAM_ADD_{0:D2}CH={1}\r\n", ch, used ? "127.0.0." + (10 + ch) : "");
                sb.AppendFormat("CAM_HPORT_{0:D2}CH=80\r\n", ch);
                sb.AppendFormat("CAM_USER_{0:D2}CH=admin\r\n", ch);
                sb.AppendFormat("CAM_PWD_{0:D2}CH=\r\n", ch);
                sb.AppendFormat("CAM_AUDIO_BITRATE_{0:D2}CH=64\r\n", ch);
                sb.AppendFormat("CAM_AUDIO_INTERVAL_{0:D2}CH=40\r\n", ch);
                sb.AppendFormat("CAM_ATH_{0:D2}CH=0\r\n", ch);
                sb.AppendFormat("ACT_MODEL_{0:D2}CH=\r\n", ch);
                sb.AppendFormat("AIPG_{0:D2}CH=0\r\n", ch);
            }
            return sb.ToString();
        }

        private string TerminalInfoReply()
        {
            var values = new List<string>();
            for (int ch = 1; ch <= State.Channels; ch++)
            {
                values.Add((State.Recording[ch] ? 30 : 10).ToString("D2"));
            }
            return "var CAM_TBL = new Array(" + string.Join(",", values) + ");\r\n";
        }

        private string GetInfoReply()
        {
            var sb = new StringBuilder();
            sb.Append("S_TIME=").Append(State.SummerTime ? 1 : 0).Append("\r\n");
            sb.Append("TMZ=").Append(State.TimeZone).Append("\r\n");
            for (int i = 0; i < 10; i++)
            {
                DateTime on = DateTime.MinValue, off = DateTime.MinValue;
                bool set = i < State.SummerPeriods.Count;
                if (set)
                {
                    on = State.SummerPeriods[i].Item1;
                    off = State.SummerPeriods[i].Item2;
                }
                int n = i + 1;
                sb.AppendFormat("ON_YY{0}={1}\r\nON_MM{0}={2}\r\nON_DD{0}={3}\r\nON_H{0}={4}\r\nON_M{0}={5}\r\n", n,
                    set ? on.Year % 100 : 0, set ? on.Month : 0, set ? on.Day : 0, set ? on.Hour : 0, set ? on.Minute : 0);
                sb.AppendFormat("OFF_YY{0}={1}\r\nOFF_MM{0}={2}\r\nOFF_DD{0}={3}\r\nOFF_H{0}={4}\r\nOFF_M{0}={5}\r\n", n,
                    set ? off.Year % 100 : 0, set ? off.Month : 0, set ? off.Day : 0, set ? off.Hour : 0, set ? off.Minute : 0);
            }
            for (int i = 1; i <= 128; i++)
            {
                sb.AppendFormat("TMZ{0}={1}\r\n", i, i == State.TimeZone ? 1 : 0);
            }
            return sb.ToString();
        }

        private string GetUidReply(string vcodec)
        {
            string codec = (vcodec ?? State.CameraStream).Split('&')[0];
            string uid = State.OpenSession("camera");
            var sb = new StringBuilder();
            sb.Append("<HTML><BODY>\r\n");
            sb.Append("UID=").Append(uid ?? "-1").Append("<BR>\r\n");
            sb.Append("ImageFormat=").Append(codec).Append("<BR>\r\n");
            sb.Append("iResolution=").Append(State.JpegResolution).Append("<BR>\r\n");
            sb.Append("ImageCaptureMode=1.3m<BR>\r\n");
            sb.Append("sDelivery=").Append(State.Delivery == 2 ? "multi" : State.Delivery == 1 ? "uni_manual" : "uni").Append("<BR>\r\n");
            sb.Append("iUniPort=").Append(State.UnicastPort).Append("<BR>\r\n");
            string[] a = State.MulticastAddress.Split('.');
            for (int i = 0; i < 4; i++)
            {
                sb.Append("iMultiAdd").Append(i + 1).Append('=').Append(a[i]).Append("<BR>\r\n");
            }
            sb.Append("iMultiPort=").Append(State.MulticastPort).Append("<BR>\r\n");
            sb.Append("aEnable=0<BR>\r\naEnc=g726<BR>\r\naBitrate=32<BR>\r\naInterval=40<BR>\r\naOutInterval=40<BR>\r\n");
            sb.Append("aInPort=34004<BR>\r\naOutPort=34005<BR>\r\n");
            sb.Append("ratio=0<BR>\r\n");
            if (State.FishEyeMount != null)
            {
                sb.Append("Fisheye_ImageMode=").Append(State.FishEyeImageMode).Append("<BR>\r\n");
                sb.Append("Fisheye_UpsideDown=").Append(State.FishEyeMount).Append("<BR>\r\n");
                sb.Append("Fisheye_PTZ=").Append(State.FishEyePtz ? "yes" : "no").Append("<BR>\r\n");
            }
            sb.Append("</BODY></HTML>\r\n");
            return sb.ToString();
        }

        private string ServerInfoReply()
        {
            var sb = new StringBuilder();
            sb.Append("SERIAL=").Append(State.Serial).Append("\r\nVERSION=").Append(State.Version).Append("\r\n");
            sb.Append("DEVICES=").Append(State.Channels).Append("\r\n");
            for (int ch = 0; ch < State.Channels; ch++)
            {
                sb.AppendFormat("CAM_DEV_{0}={0}\r\nDEV_ID_{0}={0}\r\nDEV_AUDIOS_{0}=1\r\nDEV_AUDIO_TYPE_{0}_0=1\r\n", ch);
            }
            return sb.ToString();
        }

        private byte[] RecordedData(string camText)
        {
            int cam;
            int.TryParse(camText, out cam);
            SortedDictionary<DateTime, byte[]> recs;
            if (!State.Recordings.TryGetValue(cam, out recs))
            {
                return new byte[0];
            }
            return recs.Values.SelectMany(b => b).ToArray();
        }

        /// <summary>
        /// httpdl.cgi: the recordings of CAM between STARTTIME and ENDTIME (yyMMddHHmmss) as
        /// --myboundary parts (X-Temp-FileName / X-Prev-Filename / X-RecData-Satus headers), then a
        /// closing part naming the last file.
        /// </summary>
        private void Download(Stream stream, NameValueCollection query)
        {
            if (!State.HasSession(query["UID"]))
            {
                Text(stream, "AS60_ERR=\"01\";");
                return;
            }
            int cam;
            int.TryParse(query["CAM"], out cam);
            DateTime start, end;
            bool okStart = DateTime.TryParseExact(query["STARTTIME"] ?? "", "yyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out start);
            bool okEnd = DateTime.TryParseExact(query["ENDTIME"] ?? "", "yyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out end);
            SortedDictionary<DateTime, byte[]> recs;
            List<KeyValuePair<DateTime, byte[]>> hits = new List<KeyValuePair<DateTime, byte[]>>();
            if (okStart && okEnd && State.Recordings.TryGetValue(cam, out recs))
            {
                hits = recs.Where(r => r.Key >= start && r.Key <= end).ToList();
            }
            string head = "HTTP/1.1 200 OK\r\nContent-Type: multipart/x-mixed-replace; boundary=myboundary\r\nConnection: close\r\n\r\n";
            Write(stream, Encoding.ASCII.GetBytes(head));
            if (hits.Count == 0)
            {
                Write(stream, Encoding.ASCII.GetBytes("--myboundary\r\nX-RecData-Satus: 1\r\n\r\n"));
                return;
            }
            string prev = "";
            foreach (KeyValuePair<DateTime, byte[]> hit in hits)
            {
                string name = string.Format("{0:D2}_{1:yyMMddHHmm}_{2:yyMMddHHmm}.n3r", cam, hit.Key, end);
                Write(stream, Encoding.ASCII.GetBytes("--myboundary\r\nX-Temp-FileName: filename = \"tmp_" + name + "\"\r\nX-Prev-Filename: filename = \"" + prev + "\"\r\nX-RecData-Satus: 0\r\n\r\n"));
                Write(stream, hit.Value);
                prev = name;
            }
            Write(stream, Encoding.ASCII.GetBytes("--myboundary\r\nX-Temp-FileName: filename = \"\"\r\nX-Prev-Filename: filename = \"" + prev + "\"\r\nX-RecData-Satus: 0\r\n\r\n"));
        }

        #endregion

        #region HTTP

        private static void Write(Stream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
            stream.Flush();
            // Each piece of a download reply reaches the reader on its own.
            Thread.Sleep(150);
        }

        private void Challenge(Stream stream)
        {
            Reply(stream, "401 Unauthorized", "text/html", Encoding.ASCII.GetBytes("<HTML><BODY>401 Unauthorized</BODY></HTML>"),
                "WWW-Authenticate: " + Auth.Challenge() + "\r\n");
        }

        private static void Text(Stream stream, string body, string contentType = "text/plain")
        {
            Reply(stream, "200 OK", contentType, Encoding.UTF8.GetBytes(body), null);
        }

        private static void Reply(Stream stream, string status, string contentType, byte[] body, string extraHeaders)
        {
            string head = "HTTP/1.1 " + status + "\r\nContent-Type: " + contentType + "\r\nContent-Length: " + body.Length
                + "\r\nConnection: close\r\n" + (extraHeaders ?? "") + "\r\n";
            byte[] h = Encoding.ASCII.GetBytes(head);
            stream.Write(h, 0, h.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        private static bool ReadHead(Stream stream, out string requestLine, out Dictionary<string, string> headers)
        {
            requestLine = null;
            headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var buffer = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                buffer.Add((byte)b);
                int n = buffer.Count;
                if (n >= 4 && buffer[n - 4] == '\r' && buffer[n - 3] == '\n' && buffer[n - 2] == '\r' && buffer[n - 1] == '\n')
                {
                    break;
                }
                if (n > 65536)
                {
                    return false;
                }
            }
            string[] lines = Encoding.ASCII.GetString(buffer.ToArray()).Split(new[] { "\r\n" }, StringSplitOptions.None);
            if (lines.Length == 0 || lines[0].Length == 0)
            {
                return false;
            }
            requestLine = lines[0];
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (colon > 0)
                {
                    headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
                }
            }
            return true;
        }

        private static NameValueCollection ParseQuery(string query)
        {
            var result = new NameValueCollection();
            foreach (string pair in query.Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                string name = Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq));
                string value = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1));
                result[name] = value;
            }
            return result;
        }

        #endregion
    }
}
