// Stand-in for ASM970.Lib.EvApi.AlarmType (device SDK): event data of the video API.
using System;

namespace ASM970.Lib.EvApi
{
    public class AlarmType : EventArgs
    {
        /// <summary>Event kind (1001.. as the device reports it).</summary>
        public int Param { get; set; }
        public int Value { get; set; }
        /// <summary>Zero-based camera indexes the event concerns.</summary>
        public int[] CameraIndex { get; set; } = new int[] { 0 };
    }
}
