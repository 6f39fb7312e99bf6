// Stand-in for ASM970.Lib.EvApi.ErrorArgs (device SDK): event data of the video API.
using System;

namespace ASM970.Lib.EvApi
{
    public class ErrorArgs : EventArgs
    {
        public int ErrorCode { get; set; }
        public string Description { get; set; }
    }
}
