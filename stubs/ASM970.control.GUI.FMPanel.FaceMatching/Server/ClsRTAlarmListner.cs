// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.Server.ClsRTAlarmListner (the face server's real-time alarm
// listener of the face-matching panel, another product): only the alarm and alarm-delete records the operator
// client hands to the panel.
namespace ASM970.control.GUI.FMPanel.FaceMatching.Server
{
    /// <summary>
    /// リアルタイムアラームの受信
    /// </summary>
    public class ClsRTAlarmListner
    {
        /// <summary>
        /// 顔照合アラーム
        /// </summary>
        public class RTAlarm
        {
            public RTAlarm(string serverId, string cameraGuid, string time, string imagePath)
            {
                ServerId = serverId;
                CameraGuid = cameraGuid;
                Time = time;
                ImagePath = imagePath;
            }

            public string ServerId { get; private set; }
            public string CameraGuid { get; private set; }
            public string Time { get; private set; }
            public string ImagePath { get; private set; }
        }

        /// <summary>
        /// 顔照合アラームの削除
        /// </summary>
        public class RTAlarmDel
        {
            public RTAlarmDel(string serverId, string alarmId)
            {
                ServerId = serverId;
                AlarmId = alarmId;
            }

            public string ServerId { get; private set; }
            public string AlarmId { get; private set; }
        }
    }
}
