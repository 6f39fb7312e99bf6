// Stand-in for the state of a recorder / camera reached over HTTP CGI (users, channels, alarms,
// recordings). The stand-in device answers from this state.
using System;
using System.Collections.Generic;

namespace StandInDevice
{
    /// <summary>
    /// State of the stand-in device. Tests and the command line change it while the server runs.
    /// </summary>
    public class DeviceState
    {
        private readonly object _lock = new object();

        /// <summary>User name -> password.</summary>
        public Dictionary<string, string> Users { get; } = new Dictionary<string, string>();

        /// <summary>Model name reported by hdrinfo (MODEL=).</summary>
        public string Model { get; set; } = "NX300";

        /// <summary>Serial (MAC address, 12 hex digits) and firmware version of the server.</summary>
        public string Serial { get; set; } = "0080F0A1B2C3";

        /// <summary>The MAC address as getinfo gives it: hex pairs with '-' (00-80-F0-A1-B2-C3), the form alarm senders are matched by.</summary>
        public string Mac => System.Text.RegularExpressions.Regex.Replace(Serial, "(..)(?!$)", "$1-");
        public string Version { get; set; } = "2.10";

        /// <summary>Number of camera channels (hdrinfo reports 16 slots, unused ones as "--").</summary>
        public int Channels { get; set; } = 4;

        /// <summary>Maximum number of logged-on users (login error "01" beyond it).</summary>
        public int MaxSessions { get; set; } = 8;

        /// <summary>Recording on/off per channel (1-based).</summary>
        public Dictionary<int, bool> Recording { get; } = new Dictionary<int, bool>();

        /// <summary>Alarm state of the recorder.</summary>
        public bool Alarm { get; set; }

        /// <summary>Alarm message number.</summary>
        public int AlarmMessageNo { get; set; }

        /// <summary>Error state of the recorder.</summary>
        public bool Error { get; set; }

        /// <summary>Time zone number (TMZ=).</summary>
        public int TimeZone { get; set; } = 22;

        /// <summary>Summer time on/off (S_TIME=).</summary>
        public bool SummerTime { get; set; }

        /// <summary>Summer time periods: start and end, up to 10.</summary>
        public List<Tuple<DateTime, DateTime>> SummerPeriods { get; } = new List<Tuple<DateTime, DateTime>>();

        /// <summary>Camera: image format of the stream ("jpeg", "h264", "h265", ...).</summary>
        public string CameraStream { get; set; } = "h264";

        /// <summary>Camera: delivery mode (0 unicast auto, 1 unicast manual, 2 multicast).</summary>
        public int Delivery { get; set; } = 0;

        /// <summary>Camera: unicast port.</summary>
        public int UnicastPort { get; set; } = 32004;

        /// <summary>Camera: multicast address and port.</summary>
        public string MulticastAddress { get; set; } = "239.192.0.20";
        public int MulticastPort { get; set; } = 37004;

        /// <summary>Fish-eye camera: mounting ("wall", "ceiling", "desktop"); null for a camera that is no fish-eye.</summary>
        public string FishEyeMount { get; set; }

        /// <summary>Fish-eye camera: image mode (Fisheye_ImageMode=, e.g. "SinglePTZ", "4stream").</summary>
        public string FishEyeImageMode { get; set; } = "SinglePTZ";

        /// <summary>Fish-eye camera: PTZ enabled (Fisheye_PTZ= yes/no).</summary>
        public bool FishEyePtz { get; set; } = true;

        /// <summary>Camera: JPEG resolution (iResolution=).</summary>
        public int JpegResolution { get; set; } = 640;

        /// <summary>Recorded data per channel: start time -> bytes of the recording.</summary>
        public Dictionary<int, SortedDictionary<DateTime, byte[]>> Recordings { get; } = new Dictionary<int, SortedDictionary<DateTime, byte[]>>();

        /// <summary>Camera control: preset numbers registered per channel (camctrl.cgi PRESET_ENTRY).</summary>
        public Dictionary<int, HashSet<int>> Presets { get; } = new Dictionary<int, HashSet<int>>();

        /// <summary>Camera control: preset each channel last moved to (camctrl.cgi PRESET_SET), 0 for none.</summary>
        public Dictionary<int, int> CurrentPreset { get; } = new Dictionary<int, int>();

        /// <summary>Camera control: commands received, "CH:CMD" with their other arguments ("k=v" joined by '&amp;').</summary>
        public List<string> CameraCommands { get; } = new List<string>();

        /// <summary>Disks of the recorder (hddsmart.cgi).</summary>
        public List<HddDisk> Disks { get; } = new List<HddDisk>();

        /// <summary>Key the recorder gives for encrypting the user and password of a CSID request.</summary>
        public string HddKey { get; set; } = Guid.NewGuid().ToString("N").Substring(0, 8);

        private readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();
        private int _nextUid = 1000;

        public DeviceState()
        {
            for (int i = 1; i <= 16; i++)
            {
                Recording[i] = false;
            }
        }

        /// <summary>Opens a session for the user; null when the device has no room.</summary>
        public string OpenSession(string user)
        {
            lock (_lock)
            {
                if (_sessions.Count >= MaxSessions)
                {
                    return null;
                }
                string uid = (++_nextUid).ToString();
                _sessions[uid] = user;
                return uid;
            }
        }

        public bool HasSession(string uid)
        {
            lock (_lock)
            {
                return uid != null && _sessions.ContainsKey(uid);
            }
        }

        public bool CloseSession(string uid)
        {
            lock (_lock)
            {
                return uid != null && _sessions.Remove(uid);
            }
        }

        private byte[] _settingsFile;

        /// <summary>
        /// The recorder's settings file (.BIN, "LVRECBIN" layout) served by setbindl.cgi and FTP; until one
        /// is uploaded, a file of the model with no records (every value at its default).
        /// </summary>
        public byte[] SettingsFile
        {
            get
            {
                lock (_lock)
                {
                    if (_settingsFile != null)
                    {
                        return _settingsFile;
                    }
                }
                var ms = new System.IO.MemoryStream();
                using (var writer = new System.IO.BinaryWriter(ms))
                {
                    writer.Write(System.Text.Encoding.ASCII.GetBytes("LVRECBIN"));
                    writer.Write(1);
                    writer.Write(Model);
                    writer.Write(0);
                }
                return ms.ToArray();
            }
            set { lock (_lock) { _settingsFile = value; } }
        }

        public int SessionCount
        {
            get { lock (_lock) { return _sessions.Count; } }
        }
    }
}
