using System;

namespace ASM300PluginSDK
{
    /// <summary>
    /// アラーム表示用データ
    /// </summary>
    public class AlarmDataModel
    {
        /// <summary> アラームの見出し文字 最大128byte </summary>
        public string Title { get; set; }

        /// <summary> アラーム発生時刻  </summary>
        public DateTime GMT { get; set; }

        /// <summary> タイムゾーン (-12～+12: -780～+750分間、30分単位) </summary>
        public int TimeZone { get; set; }

        /// <summary> サマータイムの有無 true:あり false:なし </summary>
        public bool SummerTime { get; set; }

        /// <summary> アラーム種別 最大1,024byte </summary>
        public string SourceName { get; set; }

        /// <summary> アラームが発生した機器を一意に識別するID </summary>
        public int EquipmentId { get; set; }

        /// <summary> アラームが発生したカメラを一意に識別するID </summary>
        public int CameraId { get; set; }

        /// <summary> 情報1の属性名 最大256byte </summary>
        public string InfoTitle1 { get; set; }

        /// <summary> 情報1の画像ファイルのURL 最大512byte </summary>
        public string InfoImageUrl1 { get; set; }

        /// <summary> 情報2の属性名 最大256byte </summary>
        public string InfoTitle2 { get; set; }

        /// <summary> 情報2の画像ファイルのURL 最大512byte </summary>
        public string InfoImageUrl2 { get; set; }

        /// <summary> ポップアップ種別 指令対象のポップアップの種別 </summary>
        public PopupType PopupType { get; set; }

        /// <summary> フレーム色 HTMLカラーコード </summary>
        public string FrameColor { get; set; }

        /// <summary> アラーム音種別 </summary>
        public PopupSoundType SoundType { get; set; }

        /// <summary> ユーザ音声ファイルのパス 最大256byte </summary>
        public string SoundFilePath { get; set; }

        /// <summary> 表示エリア  </summary>
        public PopupPosition Position { get; set; }

        /// <summary> アラームログ 記録の有無  </summary>
        public bool AlarmLogFlag { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public AlarmDataModel()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AlarmDataModel(AlarmDataModel data)
        {
            // Shallow copy. The strings are shared, which is harmless because strings are
            // immutable. A null data argument throws NullReferenceException here.
            this.Title = data.Title;
            this.GMT = data.GMT;
            this.TimeZone = data.TimeZone;
            this.SummerTime = data.SummerTime;
            this.SourceName = data.SourceName;
            this.EquipmentId = data.EquipmentId;
            this.CameraId = data.CameraId;
            this.InfoTitle1 = data.InfoTitle1;
            this.InfoImageUrl1 = data.InfoImageUrl1;
            this.InfoTitle2 = data.InfoTitle2;
            this.InfoImageUrl2 = data.InfoImageUrl2;
            this.PopupType = data.PopupType;
            this.FrameColor = data.FrameColor;
            this.SoundType = data.SoundType;
            this.SoundFilePath = data.SoundFilePath;
            this.Position = data.Position;
            this.AlarmLogFlag = data.AlarmLogFlag;
        }
    }
}
