// Stand-in for a network camera's stream settings and direct control (radar camera): multicast auto start, internet
// mode and stream mode, pan/tilt, zoom and presets, with HTTP authentication. The paths and parameter names are this
// stand-in's and the CGI table's choice (the device's are not in the repository); each setting is kept per
// codec/stream (vcodec), each control command is recorded, presets are kept per channel.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;

namespace StandInDevice
{
    public partial class DeviceServer
    {
        /// <summary>Stream settings received: "autostart|internetmode|streammode" + vcodec -> the other parameters.</summary>
        public Dictionary<string, string> CameraSettings { get; } = new Dictionary<string, string>();

        private void CameraSetting(Stream stream, string method, string path, NameValueCollection query, string authorization)
        {
            if (!Authorized(stream, method, authorization))
            {
                return;
            }
            string vcodec = query["vcodec"];
            if (string.IsNullOrEmpty(vcodec))
            {
                Reply(stream, "400 Bad Request", "text/plain", System.Text.Encoding.ASCII.GetBytes("NG"), null);
                return;
            }
            string values = string.Join("&", query.AllKeys.Where(k => k != "vcodec" && k != "TEMP").Select(k => k + "=" + query[k]));
            lock (CameraSettings)
            {
                CameraSettings[path.Substring("/cgi-bin/".Length) + " " + vcodec] = values;
            }
            Text(stream, "OK");
        }

        /// <summary>
        /// camctrl (camera direct control): preset_entry=N registers preset N on channel ch (1 when absent), preset=N
        /// moves to a registered one (an unknown one is refused with 400); every command is recorded as "ch:name=value...".
        /// </summary>
        private void CameraDirectControl(Stream stream, string method, NameValueCollection query, string authorization)
        {
            if (!Authorized(stream, method, authorization))
            {
                return;
            }
            int ch, no;
            if (!int.TryParse(query["ch"], out ch))
            {
                ch = 1;
            }
            string command = string.Join("&", query.AllKeys.Where(k => k != "ch" && k != "TEMP").Select(k => k + "=" + query[k]));
            lock (State.CameraCommands)
            {
                State.CameraCommands.Add(ch + ":" + command);
            }
            lock (State.Presets)
            {
                HashSet<int> presets;
                if (!State.Presets.TryGetValue(ch, out presets))
                {
                    presets = State.Presets[ch] = new HashSet<int>();
                }
                if (int.TryParse(query["preset_entry"], out no))
                {
                    presets.Add(no);
                }
                else if (int.TryParse(query["preset"], out no))
                {
                    if (!presets.Contains(no))
                    {
                        Reply(stream, "400 Bad Request", "text/plain", System.Text.Encoding.ASCII.GetBytes("NG"), null);
                        return;
                    }
                    State.CurrentPreset[ch] = no;
                }
            }
            Text(stream, "OK");
        }
    }
}
