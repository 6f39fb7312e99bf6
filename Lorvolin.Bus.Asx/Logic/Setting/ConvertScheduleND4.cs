/*
 * Turns the schedule and event start and end times of one ND-style recorder into consecutive,
 * non-overlapping ranges, each tagged with the programs that are active in it. Callers first pass
 * each time point to SetOneData, which keeps DateList sorted in ascending order. They then call
 * ConvertSchedule, which walks DateList once as a state machine. It appends each range to
 * TimeRangeList and its state to PGList at the same index. State 0 means only the schedule is
 * running, 1 means only the event is running, and 2 means both are. ConvertSchedule never clears
 * its output lists, so a second call appends again.
 */
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;


namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public class ConvertScheduleND4
    {

        /// <summary>
        /// One time point, which either starts or ends a range. IsSchedule is true for a schedule
        /// setting and false for an event setting.
        /// </summary>
        public class OneDate
        {
            public TimeData Time { get; set; }
            public bool IsStart { get; set; }
            public bool IsSchedule { get; set; }

            public OneDate(TimeData time, bool isStart, bool isSchedule)
            {
                Time = time;
                IsStart = isStart;
                IsSchedule = isSchedule;
            }
        }

        /// <summary>
        /// Time points in ascending Time order, kept that way by SetOneData. ConvertSchedule reads
        /// this list but does not change it.
        /// </summary>
        public List<OneDate> DateList { get; set; }
        /// <summary>
        /// Output ranges; entry i pairs with PGList[i].
        /// </summary>
        public List<TimeRangeDataModel> TimeRangeList { get; set; }
        /// <summary>
        /// The state (0, 1 or 2) of the range at the same index in TimeRangeList.
        /// </summary>
        public List<int> PGList { get; set; }

        public ConvertScheduleND4()
        {
            DateList = new List<OneDate>();
            TimeRangeList = new List<TimeRangeDataModel>();
            PGList = new List<int>();
        }

        /// <summary>
        /// １レコードの設定値を設定する
        /// </summary>
        public void SetOneData(TimeData time, bool isStart, bool isSchedule)
        {
            // A cleared time means there is no setting and is not stored.
            if (time == TimeData.GetClearTime())
            {
                return;
            }

            OneDate fromEntry = new OneDate(time,isStart,isSchedule);

            // Timeに値の小さいデータからスタートにソートされた順番になるように、挿入する
            for(int i=0; i<DateList.Count; i++)
            {
                OneDate key = DateList[i];
                // The strict less-than puts a new point after any existing points with the same
                // time, so equal times keep their arrival order. That order decides how
                // ConvertSchedule handles a start and an end at the same moment.
                if (fromEntry.Time < key.Time)
                {
                    DateList.Insert(i, fromEntry);
                    return;
                }
            }
            // Reached when the list is empty or when the new time is not smaller than any existing
            // one.
            DateList.Add(fromEntry);
        }

        /// <summary>
        /// 昇順になった時刻情報を一つのデータに変換する（状態遷移方式）
        /// </summary>
        public void ConvertSchedule()
        {
            // -1 means nothing is recording. Any other value indexes pgTimeRange and is the state
            // stored in PGList.
            int pgCnd = -1;
            // One open range per state. Only the slot for the current state is filled at any time.
            TimeRangeDataModel[] pgTimeRange = { new TimeRangeDataModel() , new TimeRangeDataModel() , new TimeRangeDataModel() };

            // Example: schedule start 08:00, event start 09:00, schedule end 10:00 and event end
            // 11:00 give 08:00–09:00 (0), 09:00–10:00 (2) and 10:00–11:00 (1). A range still open
            // after the last point is never emitted.
            for(int i=0; i<DateList.Count; i++)
            {
                OneDate key = DateList[i];

                if (key.IsStart)
                {
                    if(key.IsSchedule)
                    {
                        switch(pgCnd)
                        {
                            case -1:
                                // 1→2
                                pgCnd = 0;
                                // A schedule starts while nothing is running, so a schedule-only
                                // range opens at this time.
                                pgTimeRange[pgCnd].StTime.SetTime(key.Time);
                                break;
                            // A repeated start for a program that is already running changes
                            // nothing.
                            case 0:
                                // 1→1
                                //      next 終了
                                break;
                            case 1:
                                // 1→1
                                //      next 終了
                                pgTimeRange[pgCnd].EdTime.SetTime(key.Time);
                                // The event-only range closes where the schedule starts. A range
                                // that fails Validate is dropped, but the state still changes.
                                if (pgTimeRange[pgCnd].Validate())
                                {
                                    TimeRangeList.Add(pgTimeRange[pgCnd]);
                                    PGList.Add(pgCnd);
                                }
                                // Resets the slot so the next range in this state starts from an
                                // empty model.
                                pgTimeRange[pgCnd] = new TimeRangeDataModel();

                                // 2→1
                                pgCnd = 2;
                                pgTimeRange[pgCnd].StTime.SetTime(key.Time);
                                break;
                            case 2:
                                // 1→2
                                //      next 終了
                                continue;
                        }
                    }
                    else
                    {
                        switch (pgCnd)
                        {
                            case -1:
                                // 2→2
                                pgCnd = 1;
                                pgTimeRange[pgCnd].StTime.SetTime(key.Time);
                                break;
                            // An event starts during a schedule-only range: that range closes and
                            // a both-programs range opens at the same time.
                            case 0:
                                // 2→2
                                //      next 終了
                                pgTimeRange[pgCnd].EdTime.SetTime(key.Time);
                                if (pgTimeRange[pgCnd].Validate())
                                {
                                    TimeRangeList.Add(pgTimeRange[pgCnd]);
                                    PGList.Add(pgCnd);
                                }
                                pgTimeRange[pgCnd] = new TimeRangeDataModel();

                                // 1→2
                                pgCnd = 2;
                                pgTimeRange[pgCnd].StTime.SetTime(key.Time);
                                break;
                            case 1:
                                // 2→2
                                //      next 終了
                                break;
                            case 2:
                                // 2→1
                                //      next 終了
                                continue;
                        }
                    }
                }
                else
                {
                    if (key.IsSchedule)
                    {
                        switch (pgCnd)
                        {
                            // An end for a program that is not running is ignored.
                            case -1:
                                // 設定なし
                                continue;
                            // The schedule-only range ends: it is emitted and the state returns to
                            // idle.
                            case 0:
                                // 1→-1
                                pgTimeRange[pgCnd].EdTime.SetTime(key.Time);
                                if(pgTimeRange[pgCnd].Validate())
                                {
                                    TimeRangeList.Add(pgTimeRange[pgCnd]);
                                    PGList.Add(pgCnd);
                                }
                                pgTimeRange[pgCnd] = new TimeRangeDataModel();
                                pgCnd = -1;
                                break;
                            case 1:
                                // 設定なし
                                continue;
                            // The schedule ends while both are running: the combined range closes
                            // and recording continues as event-only from this time.
                            case 2:
                                // 2→1
                                pgTimeRange[pgCnd].EdTime.SetTime(key.Time);
                                if (pgTimeRange[pgCnd].Validate())
                                {
                                    TimeRangeList.Add(pgTimeRange[pgCnd]);
                                    PGList.Add(pgCnd);
                                }
                                pgTimeRange[pgCnd] = new TimeRangeDataModel();

                                // 1→2
                                pgCnd = 1;
                                pgTimeRange[pgCnd].StTime.SetTime(key.Time);
                                break;
                        }
                    }
                    else
                    {
                        switch (pgCnd)
                        {
                            case -1:
                                // 設定なし
                                continue;
                            case 0:
                                // 設定なし
                                continue;
                            // The event-only range ends: it is emitted and the state returns to
                            // idle.
                            case 1:
                                // 2→-1
                                pgTimeRange[pgCnd].EdTime.SetTime(key.Time);
                                if(pgTimeRange[pgCnd].Validate())
                                {
                                    TimeRangeList.Add(pgTimeRange[pgCnd]);
                                    PGList.Add(pgCnd);
                                }
                                pgTimeRange[pgCnd] = new TimeRangeDataModel();
                                pgCnd = -1;
                                break;
                            // The event ends while both are running: the combined range closes and
                            // recording continues as schedule-only from this time.
                            case 2:
                                // 1→0
                                pgTimeRange[pgCnd].EdTime.SetTime(key.Time);
                                if (pgTimeRange[pgCnd].Validate())
                                {
                                    TimeRangeList.Add(pgTimeRange[pgCnd]);
                                    PGList.Add(pgCnd);
                                }
                                pgTimeRange[pgCnd] = new TimeRangeDataModel();

                                // 2→0
                                pgCnd = 0;
                                pgTimeRange[pgCnd].StTime.SetTime(key.Time);
                                break;
                        }

                    }
                }
            }

        }
    }
}
