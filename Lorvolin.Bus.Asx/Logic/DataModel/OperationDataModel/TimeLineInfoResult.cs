/*
 * Holds one row from a timeline recording query, with typed time-zone, daylight-saving and event
 * values. It also converts part of that row to and from a compact three-uint form. ToBinary packs
 * Start, Fin, Tzn, Dst and Event into the array, and FromBinary unpacks the same bit layout into a
 * new instance. Only those five values survive the round trip. Address, port, channel, camera,
 * format and the remaining properties come back at their defaults, and any fraction of a second is
 * dropped.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// タイムライン連続記録情報DBの問い合わせで得られた値
    /// </summary> 
    public class TimeLineInfoResult
    {
        #region プロパティ
        private string _ipAddress;
        private int _port;
        private int _ch;
        private int _cameraId;
        private DateTime _start;
        private DateTime _fin;
        /// <summary>
        /// Tzn and Event are signed, and the binary form stores them as sign and magnitude, not
        /// two's complement.
        /// </summary>
        private int _tzn;
        private int _interval;
        private bool _dst;
        private EventType _event;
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
        public int Ch
        {
            get { return this._ch; }
            set { this._ch = value; }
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
        public int Tzn
        {
            get { return this._tzn; }
            set { this._tzn = value; }
        }
        public int Interval
        {
            get { return this._interval; }
            set { this._interval = value; }
        }
        public bool Dst
        {
            get { return this._dst; }
            set { this._dst = value; }
        }

        public EventType Event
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
        /// 変換用バイナリを作成する。
        /// </summary>
        /// <returns></returns>
        public uint[] ToBinary()
        {
            // This layout is shared with FromBinary. [0] holds Start and [1] holds Fin, each with
            // year minus 2000 in bits 20-26, month in 16-19, day in 11-15, hour in 6-10 and minute
            // in 0-5. [2] holds Start's second in bits 0-5, Fin's second in 6-11, the event in
            // 12-17, the DST flag in bit 18 and the time zone in 19-30.
            uint[] ret = new uint[3];
            // 1個目のバイナリ作成
            byte year = (byte)(this.Start.Year - 2000 & 0x7F);
            // The masks trim each field to its width. A year outside 2000-2127 wraps modulo 128:
            // 2130 decodes as 2002, and 1999 decodes as 2127. Months, days, hours, minutes and
            // seconds always fit their widths.
            byte month = (byte)(this.Start.Month & 0x0F);
            byte day = (byte)(this.Start.Day & 0x1F);
            byte hour = (byte)(this.Start.Hour & 0x1F);
            byte minute = (byte)(this.Start.Minute & 0x3F);
            byte second = (byte)(this.Start.Second & 0x3F);

            // Example: Start 2023-05-17 14:32:09 gives 23<<20 | 5<<16 | 17<<11 | 14<<6 | 32 =
            // 0x1758BA0 (24480672), and the 9 seconds go into ret[2].
            ret[0] = ((uint)year << 20) | ((uint)month << 16) | ((uint)day << 11) | ((uint)hour << 6) | minute;
            ret[2] = second;

            // 2個目のバイナリ作成
            year = (byte)(this.Fin.Year - 2000 & 0x7F);
            month = (byte)(this.Fin.Month & 0x0F);
            day = (byte)(this.Fin.Day & 0x1F);
            hour = (byte)(this.Fin.Hour & 0x1F);
            minute = (byte)(this.Fin.Minute & 0x3F);
            second = (byte)(this.Fin.Second & 0x3F);

            ret[1] = ((uint)year << 20) | ((uint)month << 16) | ((uint)day << 11) | ((uint)hour << 6) | minute;
            // Fin's second is ORed in above Start's, so ret[2] must already hold Start's second
            // from the first block. If the two blocks ran in the other order, the plain assignment
            // would wipe Fin's second.
            ret[2] = ((uint)second << 6) | ret[2];

            // 3個目のバイナリ作成
            ushort tzn = (ushort)((Math.Abs(this.Tzn) & 0x7FF) | (this.Tzn < 0 ? 0x800 : 0));
            byte dst = (byte)(this.Dst ? 1 : 0);
            byte ev = (byte)((Math.Abs((int)this.Event) & 0x1F) | ((int)this.Event < 0 ? 0x20 : 0));
            // Tzn is a 12-bit sign-and-magnitude value, with 11 bits of size and bit 11 as the
            // sign. For example, -540 becomes 540 | 0x800 = 2588, and sizes above 2047 keep only
            // their low 11 bits. Event uses the same scheme in 6 bits, so its magnitude must stay
            // within 31. The shifts to bits 19, 18 and 12 leave both seconds in bits 0-11 intact.
            ret[2] = ((uint)tzn << 19) | ((uint)dst << 18) | ((uint)ev << 12) | ret[2];
                                                                             
            return ret;
        }

        /// <summary>
        /// 変換用バイナリから値を作成する。
        /// </summary>
        /// <returns></returns>
        public static TimeLineInfoResult FromBinary(uint[] binary)
        {
            // １個目のバイナリからstart用のデータを作成
            byte year = (byte)(binary[0] >> 20);
            // Decoding mirrors ToBinary's layout. binary must hold at least three elements, or
            // indexing throws IndexOutOfRangeException.
            byte month = (byte)((binary[0] >> 16) & 0xF);
            byte day = (byte)((binary[0] >> 11) & 0x1F);
            byte hour = (byte)((binary[0] >> 6) & 0x1F);
            byte minute = (byte)(binary[0] & 0x3F);
            byte second = (byte)(binary[2] & 0x3F);

            // The DateTime constructor throws ArgumentOutOfRangeException when a field decodes out
            // of range, such as a month of 0 or 13-15 or a day past the month's end. Arrays not
            // produced by ToBinary can therefore fail here.
            DateTime start = new DateTime(year + 2000, month, day, hour, minute, second);

            // ２個目のバイナリからfin用のデータを作成
            year = (byte)(binary[1] >> 20);
            month = (byte)((binary[1] >> 16) & 0xF);
            day = (byte)((binary[1] >> 11) & 0x1F);
            hour = (byte)((binary[1] >> 6) & 0x1F);
            minute = (byte)(binary[1] & 0x3F);
            second = (byte)((binary[2] >> 6) & 0x3F);
                  
            DateTime fin = new DateTime(year + 2000, month, day, hour, minute, second);

            // ３個目のバイナリからtzn、dst、eventを作成
            ushort tzn = (ushort)(binary[2] >> 19);
            byte dst = (byte)((binary[2] >> 18) & 1);
            byte ev = (byte)((binary[2] >> 12) & 0x3F);

            int retTzn = 0;
            // Reverses the sign-and-magnitude encoding: for 2588, 2588 & 0x7FF gives 540, and the
            // set 0x800 bit makes it -540.
            retTzn = (tzn & 0x7FF) * ((tzn & 0x800) > 0 ? -1 : 1);
            bool retDst = (dst) > 0;
            // Event follows the same rule in 6 bits: 35 decodes to 3, and the 0x20 sign bit gives
            // (EventType)(-3). The cast accepts any int, so the result may have no named EventType
            // member.
            EventType retEvent = (EventType)((ev & 0x1F) * ((ev & 0x20) > 0 ? -1 : 1));

            // 作成した値を新しいインスタンスに設定して返す
            return new TimeLineInfoResult{Start = start, Fin = fin, Tzn = retTzn, Dst = retDst, Event = retEvent};
        }
    }
}
