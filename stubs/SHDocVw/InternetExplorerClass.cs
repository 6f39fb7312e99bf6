// Stand-in for SHDocVw.InternetExplorerClass of the Internet Explorer COM interop (Microsoft Internet
// Controls): the members the project calls. Navigate2 opens the page in the system's web browser
// (xdg-open here, the shell's default browser on Windows) once the window is made visible.
using System.Diagnostics;

namespace SHDocVw
{
    public class InternetExplorerClass
    {
        private string _url;
        private bool _visible;

        /// <summary>Shows the browser window; a page given before is opened then.</summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                Open();
            }
        }

        /// <summary>The page last navigated to.</summary>
        public string LocationURL
        {
            get { return _url; }
        }

        /// <summary>Navigates to URL; the other arguments (flags, target frame, post data, headers) are not used.</summary>
        public void Navigate2(ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            _url = URL as string;
            Open();
        }

        private void Open()
        {
            if (_visible && !string.IsNullOrEmpty(_url))
            {
                bool unix = System.Environment.OSVersion.Platform == System.PlatformID.Unix;
                Process.Start(new ProcessStartInfo(unix ? "xdg-open" : _url, unix ? _url : string.Empty) { UseShellExecute = !unix });
            }
        }
    }
}
