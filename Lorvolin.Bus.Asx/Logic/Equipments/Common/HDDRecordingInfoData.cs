/*
 * Immutable record of one disk's recording information: its name, capacity and free space, the
 * recorded time span and the valid time span. All values are set once in the constructor and are
 * read only through getters.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// HDDの録画情報(ディスク名、容量、空き、録画期間)
    /// </summary>
    public class HDDRecordingInfoData
    {
        /// <summary>
        /// No checks are made: negative sizes or a start time after the end time are stored as
        /// given.
        /// </summary>
        public HDDRecordingInfoData(string name, int capacity, int freeSpace, DateTime startTime, DateTime endTime, DateTime validStartTime, DateTime validEndTime)
        {
            Name = name;
            Capacity = capacity;
            FreeSpace = freeSpace;
            StartTime = startTime;
            EndTime = endTime;
            ValidStartTime = validStartTime;
            ValidEndTime = validEndTime;
        }

        public string Name { get; private set; }

        public int Capacity { get; private set; }

        public int FreeSpace { get; private set; }

        public DateTime StartTime { get; private set; }

        public DateTime EndTime { get; private set; }

        public DateTime ValidStartTime { get; private set; }

        public DateTime ValidEndTime { get; private set; }
    }
}
