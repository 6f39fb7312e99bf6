/*
 * Collects ND-style recording program ranges into two lists, one for schedule recording and one
 * for event recording, and merges each new range into the list's last entry when the two touch.
 * Callers pass ranges to SetTimpData in time order and then read SchRecTimeList and
 * EveRecTimeList. Merging only compares against the last entry, so ranges passed out of order stay
 * separate.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    // ND系録画スケジュールを、NX/ASC系の録画スケジュールに変換する
    public class ConvertScheduleFromND4
    {
        public List<TimeRangeDataModel> SchRecTimeList { get; set; }
        public List<TimeRangeDataModel> EveRecTimeList { get; set; }

        public ConvertScheduleFromND4()
        {
            SchRecTimeList = new List<TimeRangeDataModel>();
            EveRecTimeList = new List<TimeRangeDataModel>();
        }

        /// <summary>
        /// スケジュール設定で使用したデータを格納する
        /// </summary>
        /// <param name="timeRenge">設定値そのもの</param>
        /// <param name="prgNo">PG1(0)/PG2(1)/PG1+PG2</param>
        public void SetTimpData(TimeRangeDataModel timeRenge, int prgNo)
        {
            // A range equal to the cleared value means there is no setting, so nothing is stored
            // for it.
            if (timeRenge.Equals(TimeRangeDataModel.GetClearRange()))
            {
                return;
            }

            // Any prgNo except the event mode goes to the schedule list, and any prgNo except the
            // schedule mode goes to the event list, so a combined value feeds both lists.
            if (prgNo != (int)RECORDER_MODE.MODE_EVENT) // PG1/PG1+PG2
            {
                // スケジュール録画時刻リストの最終データに対して連続しているか？
                int cnt = SchRecTimeList.Count;
                if (cnt > 0)
                {
                    TimeRangeDataModel schstRng = SchRecTimeList[cnt - 1];

                    // データが連続していれば、EDを上書きする
                    if (schstRng.EdTime == timeRenge.StTime)
                    {
                        // Example: a last entry of 08:00–10:00 and a new 10:00–12:00 become one
                        // entry, 08:00–12:00. A new 10:30–12:00 would be added as an entry of its
                        // own.
                        schstRng.EdTime = timeRenge.EdTime;
                        // Writing the entry back updates the list whether TimeRangeDataModel is a
                        // value type or a reference type.
                        SchRecTimeList[cnt - 1] = schstRng;
                    }
                    else
                    {
                        SchRecTimeList.Add(timeRenge);
                    }
                }
                else
                {
                    SchRecTimeList.Add(timeRenge);
                }
            }

            if (prgNo != (int)RECORDER_MODE.MODE_SCHEDULE) // PG2/PG1+PG2
            {
                // イベント録画時刻リストの最終データに対して連続しているか？
                int cnt = EveRecTimeList.Count;
                if (cnt > 0)
                {
                    TimeRangeDataModel eventRng = EveRecTimeList[cnt - 1];

                    // データが連続していれば、EDを上書きする
                    if (eventRng.EdTime == timeRenge.StTime)
                    {
                        eventRng.EdTime = timeRenge.EdTime;
                        EveRecTimeList[cnt - 1] = eventRng;
                    }
                    else
                    {
                        EveRecTimeList.Add(timeRenge);
                    }
                }
                else
                {
                    EveRecTimeList.Add(timeRenge);
                }
            }
        }
    }
}
