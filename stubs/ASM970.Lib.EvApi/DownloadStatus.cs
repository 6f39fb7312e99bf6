// Stand-in for ASM970.Lib.EvApi.DownloadStatus (device SDK): event data of the video API.
using System;

namespace ASM970.Lib.EvApi
{
    public class DownloadStatus : EventArgs
    {
        public int Status { get; set; }
    }
}
