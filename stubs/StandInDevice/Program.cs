// Stand-in recorder / camera started from the command line:
//   mono StandInDevice.exe [--port N] [--user NAME:PASSWORD] [--auth basic|digest] [--channels N]
//                          [--recording CH] [--alarm 0|1] [--data CH:yyMMddHHmmss:FILE] [--bootp UDPPORT]
//                          [--disk SLOT:MODEL:TEMPERATURE] (SLOT e.g. MAIN-1) [--ftp PORT]
//                          [--model NAME] [--version X.YY] [--mac 00-80-F0-A1-B2-C3]
// It answers on 127.0.0.1 until Enter is pressed (or the process is killed).
using System;
using System.Threading;

namespace StandInDevice
{
    /// <summary>
    /// Reads the command-line options in name/value pairs into the server's port, authentication
    /// scheme and device state, ignoring unknown names and an unpaired last argument, and adds a
    /// default user when none is given. It then starts the HTTP server (port 8080 unless --port is
    /// set) and any BOOTP or FTP responder, with the FTP one given the SD log files first. It stops
    /// the server after Enter, or blocks until killed when input is redirected.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var server = new DeviceServer(8080);
            BootpResponder bootp = null;
            FtpResponder ftp = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port":
                        server.Port = int.Parse(args[i + 1]);
                        break;
                    case "--user":
                        string[] up = args[i + 1].Split(new[] { ':' }, 2);
                        server.State.Users[up[0]] = up.Length > 1 ? up[1] : "";
                        break;
                    case "--auth":
                        server.Auth.Scheme = args[i + 1].Equals("basic", StringComparison.OrdinalIgnoreCase) ? "Basic" : "Digest";
                        break;
                    case "--channels":
                        server.State.Channels = int.Parse(args[i + 1]);
                        break;
                    case "--recording":
                        server.State.Recording[int.Parse(args[i + 1])] = true;
                        break;
                    case "--data":
                        // CH:yyMMddHHmmss:FILE  a recording of channel CH starting then, read from FILE
                        string[] d = args[i + 1].Split(new[] { ':' }, 3);
                        int dataCh = int.Parse(d[0]);
                        if (!server.State.Recordings.ContainsKey(dataCh))
                        {
                            server.State.Recordings[dataCh] = new System.Collections.Generic.SortedDictionary<DateTime, byte[]>();
                        }
                        server.State.Recordings[dataCh][DateTime.ParseExact(d[1], "yyMMddHHmmss", null)] = System.IO.File.ReadAllBytes(d[2]);
                        break;
                    case "--disk":
                        string[] disk = args[i + 1].Split(':');
                        server.State.Disks.Add(new HddDisk
                        {
                            Slot = disk[0], Model = disk[1], SerialNumber = "SN" + disk[0], Temperature = int.Parse(disk[2]),
                            Capacity = 4000, RecordStart = DateTime.Now.AddDays(-7), RecordEnd = DateTime.Now,
                        });
                        break;
                    case "--bootp":
                        bootp = new BootpResponder(server, int.Parse(args[i + 1]));
                        break;
                    case "--ftp":
                        ftp = new FtpResponder(server, int.Parse(args[i + 1]));
                        break;
                    case "--model":
                        server.State.Model = args[i + 1];
                        break;
                    case "--version":
                        server.State.Version = args[i + 1];
                        break;
                    case "--mac":
                        server.State.Serial = args[i + 1].Replace("-", "").Replace(":", "").ToUpperInvariant();
                        break;
                    case "--alarm":
                        server.State.Alarm = args[i + 1] == "1";
                        break;
                }
            }
            if (server.State.Users.Count == 0)
            {
                server.State.Users["admin"] = "admin123";
            }
            server.Start();
            bootp?.Start();
            if (ftp != null)
            {
                SdLogFiles.Add(ftp);
            }
            ftp?.Start();
            Console.WriteLine("StandInDevice listening on 127.0.0.1:" + server.Port + " (" + server.Auth.Scheme + ")");
            if (Console.IsInputRedirected)
            {
                Thread.Sleep(Timeout.Infinite);
            }
            Console.ReadLine();
            server.Stop();
            return 0;
        }

    }
}
