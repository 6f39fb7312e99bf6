// Stand-in for a hard disk of the recorder (its SMART values and recorded span), which the
// recorder reports through hddsmart.cgi.
using System;

namespace StandInDevice
{
    /// <summary>
    /// One disk of the stand-in recorder.
    /// </summary>
    public class HddDisk
    {
        /// <summary>Slot: MAIN, EXT1 .. EXT5 and disk number 1 .. 9 (e.g. "MAIN-1").</summary>
        public string Slot { get; set; }

        public string Model { get; set; }

        public string SerialNumber { get; set; }

        /// <summary>SMART 194: temperature (C).</summary>
        public int Temperature { get; set; }

        /// <summary>SMART 9: power on hours.</summary>
        public int PowerOnHours { get; set; }

        /// <summary>SMART 5: reallocated sectors.</summary>
        public int ReallocatedSectors { get; set; }

        /// <summary>RAID error count.</summary>
        public int RaidErrorCount { get; set; }

        /// <summary>Capacity (GB).</summary>
        public int Capacity { get; set; }

        /// <summary>Recorded span on the disk (none when null).</summary>
        public DateTime? RecordStart { get; set; }
        public DateTime? RecordEnd { get; set; }
    }
}
