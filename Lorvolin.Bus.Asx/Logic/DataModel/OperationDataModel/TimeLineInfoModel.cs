/*
 * Holds one continuous-recording timeline entry as seventeen settable values. These cover where
 * the recorder is (IP address, port, channel), which equipment and camera it concerns, the start
 * and finish times, and the recording attributes. Unlike TimeLineInfoResult, the time-zone,
 * daylight-saving and event values are kept as strings, so converting between the two types needs
 * explicit parsing. The class is marked Serializable and has no logic of its own.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// タイムライン連続記録情報(時系列記録情報)のデータモデルクラス
    /// </summary> 
    [Serializable]
    public class TimeLineInfoModel
    {
 
        #region プロパティ
        /// <summary>
        /// Strings default to null and numbers to 0. A freshly built object has no address, and
        /// Start and Fin stay at DateTime.MinValue until set.
        /// </summary>
        private string _ipAddress;
        private int _port;
        private int _ch;
        private int _equipmentId;
        private int _cameraId;
        private DateTime _start;
        private DateTime _fin;
        /// <summary>
        /// Tzn, Dst and Event are strings here, so any text is accepted and no format is enforced
        /// when they are set.
        /// </summary>
        private string _tzn;
        private int _interval;
        private string _dst;
        private string _event;
        private string _format;
        /// <summary>
        /// Quality and Ftext are ints while Rate, Alm and Av are strings; keep these types in mind
        /// when filling the object from parsed text.
        /// </summary>
        private int _quality;
        private string _rate;
        private int _ftext;
        private string _alm;
        private string _av;

        public string IpAddress
        {
            get { return this._ipAddress; }
            set { this._ipAddress = value; }
        }
        public int Port
        {
            get { return this._port; }
            set { this._port = value; }
        }
        public int Ch
        {
            get { return this._ch; }
            set { this._ch = value; }
        }
        public int EquipmentId
        {
            get { return this._equipmentId; }
            set { this._equipmentId = value; }
        }
        public int CameraId
        {
            get { return this._cameraId; }
            set { this._cameraId = value; }
        }
        public DateTime Start
        {
            get { return this._start; }
            set { this._start = value; }
        }
        public DateTime Fin
        {
            get { return this._fin; }
            set { this._fin = value; }
        }
        public string Tzn
        {
            get { return this._tzn; }
            set { this._tzn = value; }
        }
        public int Interval
        {
            get { return this._interval; }
            set { this._interval = value; }
        }
        public string Dst
        {
            get { return this._dst; }
            set { this._dst = value; }
        }

        public string Event
        {
            get { return this._event; }
            set { this._event = value; }
        }

        public string Format
        {
            get { return this._format; }
            set { this._format = value; }
        }

        public int Quality
        {
            get { return this._quality; }
            set { this._quality = value; }
        }

        public string Rate
        {
            get { return this._rate; }
            set { this._rate = value; }
        }

        public int Ftext
        {
            get { return this._ftext; }
            set { this._ftext = value; }
        }

        public string Alm
        {
            get { return this._alm; }
            set { this._alm = value; }
        }

        public string Av
        {
            get { return this._av; }
            set { this._av = value; }
        }
        #endregion

        /// <summary>
        /// タイムライン連続記録情報(時系列記録情報)のコンストラクタ
        /// </summary>
        public TimeLineInfoModel()
            : base()
        {

        }
    }
}
