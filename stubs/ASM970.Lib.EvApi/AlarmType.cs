// Stand-in for ASM970.Lib.EvApi.AlarmType (device SDK): event data of the video API.
using System;

namespace ASM970.Lib.EvApi
{
    public class AlarmType : EventArgs
    {
        public int Value { get; set; }
    }
}
