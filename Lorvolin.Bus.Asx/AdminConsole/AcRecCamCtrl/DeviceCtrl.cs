/*
 * Fetches the model name and MAC address of each device from its getinfo CGI over HTTP, using the
 * device's user name and password as credentials. The public GetInfo runs one request per device
 * in parallel through the private GetInfo. That method parses MODEL= and MAC= lines and stores a
 * status in the device's Result: 200 when both keys were found, 2002 when either is missing, and
 * 2001 on a WebException.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// 機器への CGI 要求
    /// </summary>
    public class DeviceCtrl
    {
        /// <summary>
        /// 機器情報（getinfo の応答）
        /// </summary>
        public class StGetInfo
        {
            /// <summary>機種名（MODEL=）</summary>
            public string name;
            /// <summary>MACアドレス（MAC=）</summary>
            public string mac;
        }

        /// <summary>
        /// 各機器の情報を取得する。結果は devices と同じ順で、取得できない機器は null（Result に理由）
        /// </summary>
        public static void GetInfo(TargetDeviceInfo[] devices, ref StGetInfo[] results)
        {
            StGetInfo[] list = new StGetInfo[devices.Length];
            // Iterations write distinct indices, so no lock is needed, and results is replaced
            // only after every request has finished.
            Parallel.For(0, devices.Length, i => { list[i] = GetInfo(devices[i]); });
            results = list;
        }

        private static StGetInfo GetInfo(TargetDeviceInfo device)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(
                    "http://" + device.IpAddress + ":" + device.HttpPort + "/cgi-bin/getinfo.cgi");
                request.Credentials = new NetworkCredential(device.UserName, device.Password);
                // The limit is 5000 ms; a timeout surfaces as WebException and gives 2001.
                request.Timeout = 5000;
                StGetInfo info = new StGetInfo();
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string line;
                    // If a key appears more than once, the last line wins.
                    while (null != (line = reader.ReadLine()))
                    {
                        if (line.StartsWith("MODEL=", StringComparison.Ordinal))
                        {
                            // Skips the 6-character prefix; a bare "MODEL=" gives an empty string,
                            // which still counts as found.
                            info.name = line.Substring(6);
                        }
                        else if (line.StartsWith("MAC=", StringComparison.Ordinal))
                        {
                            info.mac = line.Substring(4);
                        }
                    }
                }
                // A successful HTTP response that lacks either key is still treated as a failure.
                if (null == info.name || null == info.mac)
                {
                    device.Result = 2002;
                    return null;
                }
                device.Result = 200;
                return info;
            }
            catch (WebException)
            {
                // GetResponse also throws WebException for HTTP error statuses such as 401, so
                // wrong credentials end here too; other exception types are not caught.
                device.Result = 2001;
                return null;
            }
        }
    }
}
