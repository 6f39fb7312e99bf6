// Stand-in for ASM970.Lib.VIApi.LibVIAPILight (device SDK). Talks HTTP to the server at
// IPAddr:Port: /cgi-bin/serverinfo ("KEY=value" lines) and /cgi-bin/vidownload (recorded data of
// a camera between two times, saved to a file; evDownloadStatus reports Status 0 when done).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace ASM970.Lib.VIApi
{
    public class LibVIAPILight : IDisposable
    {
        private string _serverInfo;

        public string IPAddr { get; set; }
        public ushort Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        /// <summary>1: evDownloadStatus is raised.</summary>
        public int DownloadStatusEnable { get; set; }

        public event EventHandler<DownloadStatus> evDownloadStatus;

        public ASM970Err Open()
        {
            try
            {
                using (var client = NewClient())
                {
                    _serverInfo = client.DownloadString(BaseUrl() + "/cgi-bin/serverinfo");
                }
                return ASM970Err.ERR_NONE;
            }
            catch (WebException ex)
            {
                var r = ex.Response as HttpWebResponse;
                return r != null && r.StatusCode == HttpStatusCode.Unauthorized ? ASM970Err.ERR_AUTH : ASM970Err.ERR_CONNECT;
            }
        }

        public ServerInfo GetServerInfo()
        {
            if (_serverInfo == null)
            {
                return null;
            }
            var info = new ServerInfo();
            foreach (string line in _serverInfo.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.StartsWith("SERIAL=")) info.ServerSerial = line.Substring(7);
                if (line.StartsWith("VERSION=")) info.Version = line.Substring(8);
            }
            return info.ServerSerial == null ? null : info;
        }

        /// <summary>Starts a download; returns 0 when it started.</summary>
        public int Download(uint allocId, string start, string end, uint streamMode, string fileName, int audio)
        {
            if (_serverInfo == null)
            {
                return (int)ASM970Err.ERR_NOT_OPEN;
            }
            string url = BaseUrl() + "/cgi-bin/vidownload?CAM=" + allocId + "&START=" + Uri.EscapeDataString(start)
                + "&END=" + Uri.EscapeDataString(end) + "&MODE=" + streamMode + "&AUDIO=" + audio;
            var thread = new Thread(() =>
            {
                int status = 0;
                try
                {
                    using (var client = NewClient())
                    {
                        client.DownloadFile(url, fileName);
                    }
                }
                catch (WebException)
                {
                    status = -1;
                }
                if (DownloadStatusEnable == 1)
                {
                    evDownloadStatus?.Invoke(this, new DownloadStatus { Status = status });
                }
            }) { IsBackground = true };
            thread.Start();
            return 0;
        }

        public void Close()
        {
            _serverInfo = null;
        }

        public void Dispose()
        {
            Close();
        }

        private string BaseUrl()
        {
            return "http://" + IPAddr + ":" + Port;
        }

        private WebClient NewClient()
        {
            return new WebClient { Credentials = new NetworkCredential(UserName, Password), Proxy = null, Encoding = Encoding.UTF8 };
        }
    }
}
