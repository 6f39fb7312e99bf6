// Stand-in for ASM970.Lib.EvApi.PlayStatusArgs (device SDK): event data of the video API.
using System;

namespace ASM970.Lib.EvApi
{
    public class PlayStatusArgs : EventArgs
    {
        public int Status { get; set; }
    }
}
