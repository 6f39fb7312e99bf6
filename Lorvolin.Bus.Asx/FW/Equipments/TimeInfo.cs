/*
 * Holds a device's time zone settings and its daylight saving start and end times, and answers
 * whether a device-local time falls inside any of those periods. The start and end arrays are
 * paired by index.
 */
using System;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 機器の時刻情報(タイムゾーン、サマータイム期間)
    /// </summary>
    public class TimeInfo
    {
        private readonly DateTime?[] _summerOn;
        private readonly DateTime?[] _summerOff;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="timeZone">タイムゾーン</param>
        /// <param name="timeZoneType">タイムゾーン種別</param>
        /// <param name="summerOn">サマータイム開始日時(機器のローカル日時)</param>
        /// <param name="summerOff">サマータイム終了日時(機器のローカル日時)</param>
        /// <param name="timeZoneArea">タイムゾーン地域</param>
        public TimeInfo(int timeZone, byte timeZoneType, DateTime?[] summerOn, DateTime?[] summerOff, string timeZoneArea)
        {
            TimeZone = timeZone;
            TimeZoneType = timeZoneType;
            // Null arrays become empty, so IsSummertime returns false instead of failing.
            _summerOn = summerOn ?? new DateTime?[0];
            _summerOff = summerOff ?? new DateTime?[0];
            TimeZoneArea = timeZoneArea;
        }

        /// <summary>タイムゾーン</summary>
        public int TimeZone { get; private set; }

        /// <summary>タイムゾーン種別</summary>
        public byte TimeZoneType { get; private set; }

        /// <summary>タイムゾーン地域</summary>
        public string TimeZoneArea { get; private set; }

        /// <summary>
        /// 機器のローカル日時がサマータイム期間(開始以上、終了未満)にあるか
        /// </summary>
        public bool IsSummertime(DateTime localTime)
        {
            // Pairs are read only up to the shorter array, so a start without a matching end is
            // ignored.
            for (int i = 0; i < _summerOn.Length && i < _summerOff.Length; i++)
            {
                // A pair with either side null is skipped. A time equal to the start is inside,
                // and a time equal to the end is outside.
                if (_summerOn[i].HasValue && _summerOff[i].HasValue
                    && _summerOn[i].Value <= localTime && localTime < _summerOff[i].Value)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
