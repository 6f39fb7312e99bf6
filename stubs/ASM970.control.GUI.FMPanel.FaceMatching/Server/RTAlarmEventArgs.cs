// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.Server.RTAlarmEventArgs (face-matching panel, another
// product): the alarm (or alarm-delete) records handed to the panel.
using System;
using System.Collections;

namespace ASM970.control.GUI.FMPanel.FaceMatching.Server
{
    /// <summary>
    /// リアルタイムアラームの通知
    /// </summary>
    public class RTAlarmEventArgs : EventArgs
    {
        public RTAlarmEventArgs(ArrayList alarms)
        {
            Alarms = alarms;
        }

        /// <summary>アラーム(RTAlarm または RTAlarmDel)</summary>
        public ArrayList Alarms { get; private set; }
    }
}
