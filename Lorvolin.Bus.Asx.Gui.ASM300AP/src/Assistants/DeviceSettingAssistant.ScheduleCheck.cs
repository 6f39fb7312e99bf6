/*
 * Validates the six recording time ranges on a schedule view model: three schedule ranges and
 * three event ranges. Each range is a start and end hour and minute, where -1 means unset.
 * CheckSchedule first runs CheckScheduleDateTime on every range and sets or clears the matching
 * error flag. Only if all six pass does it call CheckOverlap, which converts the ranges to minutes
 * since midnight and compares them pairwise. CheckOverlap marks the first clashing pair through
 * setErrorFlag and stops there, and the view model's IsNXSeries flag decides which ranges are
 * compared with each other.
 */
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// Returns true only when every range is well formed and no compared ranges clash. Each
        /// per-range check runs even after an earlier one fails, so all malformed ranges get their
        /// flags set in one call. A null view model skips the range checks and leaves the result
        /// true, and CheckOverlap also returns true for null.
        /// </summary>
        public static bool CheckSchedule(ScheduleViewModel schVm)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Start");
            bool ret = true;
            if (schVm != null)
            {
                // A passing range has its flag cleared here, which is the only place the flags are
                // reset; CheckOverlap only ever sets them, so running this step first keeps stale
                // overlap flags from lingering.
                if (CheckScheduleDateTime(
                   schVm.ScheduleRecordRange1StartHour, schVm.ScheduleRecordRange1StartMinute,
                   schVm.ScheduleRecordRange1EndHour, schVm.ScheduleRecordRange1EndMinute))
                    schVm.IsSch1Error = false;
                else
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Schedule 1 invalid.");
                    // The failure is remembered rather than returned at once, so the remaining
                    // ranges are still checked and flagged in the same pass.
                    ret = false;
                    schVm.IsSch1Error = true;
                }

                if (CheckScheduleDateTime(
                    schVm.ScheduleRecordRange2StartHour, schVm.ScheduleRecordRange2StartMinute,
                    schVm.ScheduleRecordRange2EndHour, schVm.ScheduleRecordRange2EndMinute))
                    schVm.IsSch2Error = false;
                else
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Schedule 2 invalid.");
                    ret = false;
                    schVm.IsSch2Error = true;
                }

                if (CheckScheduleDateTime(
                    schVm.ScheduleRecordRange3StartHour, schVm.ScheduleRecordRange3StartMinute,
                    schVm.ScheduleRecordRange3EndHour, schVm.ScheduleRecordRange3EndMinute))
                    schVm.IsSch3Error = false;
                else
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Schedule 3 invalid.");
                    ret = false;
                    schVm.IsSch3Error = true;
                }

                // The event ranges follow the same pattern as the schedule ranges, writing to the
                // IsEve flags instead of the IsSch flags.
                if (CheckScheduleDateTime(
                    schVm.EventRecordRange1StartHour, schVm.EventRecordRange1StartMinute,
                    schVm.EventRecordRange1EndHour, schVm.EventRecordRange1EndMinute))
                    schVm.IsEve1Error = false;
                else
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Event 3 invalid.");
                    ret = false;
                    schVm.IsEve1Error = true;
                }

                if (CheckScheduleDateTime(
                    schVm.EventRecordRange2StartHour, schVm.EventRecordRange2StartMinute,
                    schVm.EventRecordRange2EndHour, schVm.EventRecordRange2EndMinute))
                    schVm.IsEve2Error = false;
                else
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Event 3 invalid.");
                    ret = false;
                    schVm.IsEve2Error = true;
                }

                if (CheckScheduleDateTime(
                    schVm.EventRecordRange3StartHour, schVm.EventRecordRange3StartMinute,
                    schVm.EventRecordRange3EndHour, schVm.EventRecordRange3EndMinute))
                    schVm.IsEve3Error = false;
                else
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Event 3 invalid.");
                    ret = false;
                    schVm.IsEve3Error = true;
                }
            }

            // Check overlap
            if (ret)
                ret = CheckOverlap(schVm);

            // The logged result covers both stages: the per-range checks and, if they all passed,
            // the overlap check.
            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Result = " + ret);
            return ret;
        }

        /// <summary>
        /// Check date time range is valid or not.
        /// </summary>
        /// <param name="startHour">Start hour.</param>
        /// <param name="startMin">Start minute.</param>
        /// <param name="endHour">End hour.</param>
        /// <param name="endMin">End minute.</param>
        /// <returns>Ture: valid; False: invalid</returns>
        private static bool CheckScheduleDateTime(int startHour, int startMin, int endHour, int endMin)
        {
            // Times are compared as minutes since midnight, hour * 60 + minute, so 08:30 becomes
            // 510.
            bool ret = true;
            if (startHour == -1 && startMin == -1 && endHour == -1 && endMin == -1)
            {
                // Condition 1: Don't set schedule.
                ret = true;
            }
            else if (startHour == -1 || startMin == -1 || endHour == -1 || endMin == -1)
            {
                // Condition 2: Some of Start time or end time are empty.
                ret = false;
            }
            else if (startHour * 60 + startMin == endHour * 60 + endMin)
            {
                // A zero-length range is rejected, e.g. 08:00 to 08:00 gives 480 and 480.
                ret = false;
            }
            else if (endHour * 60 + endMin - (startHour * 60 + startMin) >= 0)
            {
                // The end must not come before the start, so a range cannot run past midnight.
                // Both ends may reach 1440, so 23:00 to 24:00 (1380 to 1440) passes, while an end
                // of 24:30 (1470) fails.
                if ((startHour * 60 + startMin <= 1440) &&
                    (endHour * 60 + endMin <= 1440))
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            else
            {
                // Reached when the end is earlier than the start, e.g. 20:00 to 06:00 gives 1200
                // to 360.
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Returns false at the first clash found, after flagging both ranges of that pair. Returns
        /// true when no clash is found or the view model is null. Flags are never cleared here, so
        /// it relies on CheckSchedule having reset them beforehand.
        /// </summary>
        public static bool CheckOverlap(ScheduleViewModel schVm)
        {
            if (schVm != null)
            {
                // Get Record Range
                System.Collections.Generic.List<int> startTimeList = new System.Collections.Generic.List<int>();
                // Both lists are filled in the same fixed order: schedule ranges 1 to 3 at indexes
                // 0 to 2 and event ranges 1 to 3 at indexes 3 to 5. This is the index mapping that
                // setErrorFlag uses. An unset hour stores -1 instead of a minute total.
                System.Collections.Generic.List<int> endTimeList = new System.Collections.Generic.List<int>();

                // 1st Time
                if (schVm.ScheduleRecordRange1StartHour == -1)
                    startTimeList.Add(-1);
                else
                    startTimeList.Add((schVm.ScheduleRecordRange1StartHour * 60) + schVm.ScheduleRecordRange1StartMinute);

                // The -1 marker is read from the hour field alone; a set hour is combined with its
                // minute the same way CheckScheduleDateTime does.
                if (schVm.ScheduleRecordRange1EndHour == -1)
                    endTimeList.Add(-1);
                else
                    endTimeList.Add((schVm.ScheduleRecordRange1EndHour * 60) + schVm.ScheduleRecordRange1EndMinute);

                // 2nd Time
                if (schVm.ScheduleRecordRange2StartHour == -1)
                    startTimeList.Add(-1);
                else
                    startTimeList.Add((schVm.ScheduleRecordRange2StartHour * 60) + schVm.ScheduleRecordRange2StartMinute);

                if (schVm.ScheduleRecordRange2EndHour == -1)
                    endTimeList.Add(-1);
                else
                    endTimeList.Add((schVm.ScheduleRecordRange2EndHour * 60) + schVm.ScheduleRecordRange2EndMinute);

                // 3rd Time
                if (schVm.ScheduleRecordRange3StartHour == -1)
                    startTimeList.Add(-1);
                else
                    startTimeList.Add((schVm.ScheduleRecordRange3StartHour * 60) + schVm.ScheduleRecordRange3StartMinute);

                if (schVm.ScheduleRecordRange3EndHour == -1)
                    endTimeList.Add(-1);
                else
                    endTimeList.Add((schVm.ScheduleRecordRange3EndHour * 60) + schVm.ScheduleRecordRange3EndMinute);

                // 4th Time
                if (schVm.EventRecordRange1StartHour == -1)
                    startTimeList.Add(-1);
                else
                    startTimeList.Add((schVm.EventRecordRange1StartHour * 60) + schVm.EventRecordRange1StartMinute);

                if (schVm.EventRecordRange1EndHour == -1)
                    endTimeList.Add(-1);
                else
                    endTimeList.Add((schVm.EventRecordRange1EndHour * 60) + schVm.EventRecordRange1EndMinute);

                // 5th Time
                if (schVm.EventRecordRange2StartHour == -1)
                    startTimeList.Add(-1);
                else
                    startTimeList.Add((schVm.EventRecordRange2StartHour * 60) + schVm.EventRecordRange2StartMinute);

                if (schVm.EventRecordRange2EndHour == -1)
                    endTimeList.Add(-1);
                else
                    endTimeList.Add((schVm.EventRecordRange2EndHour * 60) + schVm.EventRecordRange2EndMinute);

                // 6th Time
                if (schVm.EventRecordRange3StartHour == -1)
                    startTimeList.Add(-1);
                else
                    startTimeList.Add((schVm.EventRecordRange3StartHour * 60) + schVm.EventRecordRange3StartMinute);

                if (schVm.EventRecordRange3EndHour == -1)
                    endTimeList.Add(-1);
                else
                    endTimeList.Add((schVm.EventRecordRange3EndHour * 60) + schVm.EventRecordRange3EndMinute);

                // ---------- 6 Time Range(For NX Series) ----------                
                if (schVm.IsNXSeries == true)
                {
                    // With IsNXSeries true, all six ranges are checked against each other, so a
                    // schedule range may not clash with an event range either.
                    for (int x = 0; x < startTimeList.Count; x++)
                    {
                        // The range under test is held here, and the inner loop compares it with
                        // every other index in turn.
                        int startTime = startTimeList[x];
                        int endTime = endTimeList[x];

                        // Unset ranges are skipped as the outer range. When CheckSchedule has
                        // already passed, an unset inner range stores -1 for start and end and so
                        // fails every test below against a set outer range.
                        if (startTimeList[x] != -1)
                        {
                            for (int y = 0; y < startTimeList.Count; y++)
                            {
                                // Compare other value (except myself index).
                                if (x != y)
                                {
                                    // A clash occurs when the other range starts strictly inside
                                    // this one, e.g. 09:30-11:00 (570-660) against 10:00-12:00
                                    // (600-720) gives 570 < 600 < 660. Ranges that only touch,
                                    // such as 570-660 and 660-720, pass because the tests are
                                    // strict.
                                    if ((startTime < startTimeList[y]) && (startTimeList[y] < endTime))
                                    {
                                        APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Overlap(StartTime) invalid.");
                                        // Both ranges of the pair are flagged before the early
                                        // return, so later pairs are neither checked nor flagged.
                                        setErrorFlag(x, schVm);
                                        setErrorFlag(y, schVm);
                                        return false;
                                    }
                                    else if ((startTime < endTimeList[y]) && (endTimeList[y] < endTime))
                                    {
                                        // This branch catches the other range ending strictly
                                        // inside this one. A range fully enclosing another is
                                        // caught by the start test when the enclosing range is the
                                        // outer one.
                                        APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Overlap(EndTime) invalid.");
                                        setErrorFlag(x, schVm);
                                        setErrorFlag(y, schVm);
                                        return false;
                                    }
                                    else if ((startTime == startTimeList[y]) ||
                                             (endTime == endTimeList[y]))
                                    {
                                        // Identical starts or identical ends also count as a
                                        // clash, which catches equal ranges such as 600-720 twice
                                        // that the strict tests miss.
                                        APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Overlap invalid.");
                                        setErrorFlag(x, schVm);
                                        setErrorFlag(y, schVm);
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // ---------- Record Schedule Range(For MX Series) ----------
                    for (int x = 0; x < 3; x++)
                    {
                        // Otherwise the schedule ranges at indexes 0 to 2 are compared only with
                        // each other, using the same three tests. A schedule range may therefore
                        // share time with an event range here.
                        int startTime = startTimeList[x];
                        int endTime = endTimeList[x];

                        if (startTimeList[x] != -1)
                        {
                            for (int y = 0; y < 3; y++)
                            {
                                // Compare other value (except myself index).
                                if (x != y)
                                {
                                    if ((startTime < startTimeList[y]) && (startTimeList[y] < endTime))
                                    {
                                        APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Overlap(StartTime) invalid.");
                                        setErrorFlag(x, schVm);
                                        setErrorFlag(y, schVm);
                                        return false;
                                    }
                                    else if ((startTime < endTimeList[y]) && (endTimeList[y] < endTime))
                                    {
                                        APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Overlap(EndTime) invalid.");
                                        setErrorFlag(x, schVm);
                                        setErrorFlag(y, schVm);
                                        return false;
                                    }
                                    else if ((startTime == startTimeList[y]) ||
                                             (endTime == endTimeList[y]))
                                    {
                                        APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Overlap invalid.");
                                        setErrorFlag(x, schVm);
                                        setErrorFlag(y, schVm);
                                        return false;
                                    }
                                }
                            }
                        }
                    }

                    // ---------- Event Schedule Range(For MX Series) ----------
                    for (int x = 3; x < 6; x++)
                    {
                        // The event ranges at indexes 3 to 5 are compared only among themselves,
                        // in the same way as the schedule ranges.
                        int startTime = startTimeList[x];
                        int endTime = endTimeList[x];

                        if (startTimeList[x] != -1)
                        {
                            for (int y = 3; y < 6; y++)
                            {
                                // Compare other value (except myself index).
                                if (x != y)
                                {
                                    if ((startTime < startTimeList[y]) && (startTimeList[y] < endTime))
                                    {
                                        APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Overlap(StartTime) invalid.");
                                        setErrorFlag(x, schVm);
                                        setErrorFlag(y, schVm);
                                        return false;
                                    }
                                    else if ((startTime < endTimeList[y]) && (endTimeList[y] < endTime))
                                    {
                                        APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Overlap(EndTime) invalid.");
                                        setErrorFlag(x, schVm);
                                        setErrorFlag(y, schVm);
                                        return false;
                                    }
                                    else if ((startTime == startTimeList[y]) ||
                                             (endTime == endTimeList[y]))
                                    {
                                        APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Overlap invalid.");
                                        setErrorFlag(x, schVm);
                                        setErrorFlag(y, schVm);
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when no compared pair clashes, or when the view model is null.
            return true;
        }

        /// <summary>
        /// set Error
        /// </summary>
        private static void setErrorFlag(int value, ScheduleViewModel schVm)
        {
            // Maps a list index from CheckOverlap back to its flag, in the order the lists were
            // filled. Values outside 0 to 5 match no case and change nothing.
            switch (value)
            {
                case 0:
                    schVm.IsSch1Error = true;
                    break;
                case 1:
                    schVm.IsSch2Error = true;
                    break;
                case 2:
                    schVm.IsSch3Error = true;
                    break;
                case 3:
                    schVm.IsEve1Error = true;
                    break;
                case 4:
                    schVm.IsEve2Error = true;
                    break;
                case 5:
                    schVm.IsEve3Error = true;
                    break;
            }
        }

    }
}
