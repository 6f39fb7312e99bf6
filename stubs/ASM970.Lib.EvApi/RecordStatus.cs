// Stand-in for ASM970.Lib.EvApi.RecordStatus (device SDK): event data of the video API.
using System;

namespace ASM970.Lib.EvApi
{
    public class RecordStatus : EventArgs
    {
        public int Status { get; set; }
    }
}
