// Stand-in for a network camera's stream settings (radar camera): multicast auto start, internet mode and stream
// mode, set with HTTP authentication. The paths and parameter names are this stand-in's and the CGI table's choice
// (the device's are not in the repository); each setting is kept per codec/stream (vcodec).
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
    }
}
