/*
 * Carries the inputs for a timeline recording-info query: the recorder's IP address and port plus
 * the same recording attributes as TimeLineInfoModel. The one structural difference is that
 * channels come as a list instead of a single number, so one query can name several channels. The
 * class is a plain container with no logic.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// タイムライン連続記録情報DBの問い合わせのパラメタデータ
    /// 指定したIPアドレスとポート番号の問い合わせに使用する
    /// </summary>
    public class TimeLineInfoParam
    {
        #region プロパティ
        private string _ipAddress;
        private int _port;
        /// <summary>
        /// The class never creates ChList; it stays null until a caller assigns one, so readers
        /// must handle null. The getter returns the caller's own list, so later changes to that
        /// list show through here.
        /// </summary>
        private List<int> _chList;
        private int _equipmentId;
        private int _cameraId;
        /// <summary>
        /// Start and Fin are independent; nothing requires Start to be earlier than Fin.
        /// </summary>
        private DateTime _start;
        private DateTime _fin;
        /// <summary>
        /// As in TimeLineInfoModel, time zone, daylight saving and event are strings here, not the
        /// int, bool and EventType that TimeLineInfoResult uses.
        /// </summary>
        private string _tzn;
        private int _interval;
        private string _dst;
        private string _event;
        private string _format;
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
        public List<int> ChList
        {
            get { return this._chList; }
            set { this._chList = value; }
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
    }
}
