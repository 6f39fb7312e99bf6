// Stand-in for ASM970.Lib.VIApi.DownloadStatus (device SDK): download progress, Status 0 = finished.
using System;

namespace ASM970.Lib.VIApi
{
    public class DownloadStatus : EventArgs
    {
        public int Status { get; set; }
    }
}
