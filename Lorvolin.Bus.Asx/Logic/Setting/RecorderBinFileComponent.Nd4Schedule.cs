/*
 * Writes ND400 recording schedule slots into a RecProperties table. Each slot holds a recording
 * kind plus start and end hour and minute. ClearSchTimeND4 blanks all 8 rows by 6 slots.
 * SetSchTimeND4 then fills one slot, either in the shared every-day row 7 or in each selected
 * weekday row. ConvRecTimeNVtoND maps a recording-time index into the ND numbering.
 */
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.AdminConsole.AcDocument;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// ND400 の録画スケジュール表（行 0～6 は曜日、行 7 は全曜日 × 6 枠：録画種別と開始・終了の時・分）の書き込み。
    /// SetSchedule_ND4（.8）が呼び、GetSchedule（.5）が読む PropRecKind.Recording / RecSche* に読みの逆で書く。
    /// </summary>
    public partial class RecorderBinFileComponent
    {
        /// <summary>
        /// 全行・全枠を未設定（種別 0、00:00-00:00）にする
        /// </summary>
        private void ClearSchTimeND4(ref RecProperties prop)
        {
            // 8 rows by 6 slots means 48 writes, each with kind 0 and the range from
            // GetClearRange, so no slot keeps a value from a previous schedule.
            for (int row = 0; row < 8; row++)
            {
                for (int slot = 0; slot < 6; slot++)
                {
                    WriteSchTimeND4(prop, row, slot, 0, TimeRangeDataModel.GetClearRange());
                }
            }
        }

        /// <summary>
        /// 1 枠を書く。全曜日なら行 7、そうでなければ録画する曜日（recordingDay[1]=月～[7]=日）の行に書く
        /// </summary>
        private void SetSchTimeND4(TimeRangeDataModel range, ref RecProperties prop, int kind, int slot, bool isEveryDay, bool[] recordingDay)
        {
            if (isEveryDay)
            {
                WriteSchTimeND4(prop, 7, slot, kind, range);
                return;
            }
            // Row numbers are shifted by one against recordingDay, whose index 0 is never read, so
            // the array needs at least 8 entries. For example, with recordingDay[1] and [3] true,
            // only rows 0 and 2 get this slot.
            for (int day = 0; day < 7; day++)
            {
                if (recordingDay[day + 1])
                {
                    WriteSchTimeND4(prop, day, slot, kind, range);
                }
            }
        }

        private static void WriteSchTimeND4(RecProperties prop, int row, int slot, int kind, TimeRangeDataModel range)
        {
            // All five values go to the same row and slot, so a slot's kind and its times always
            // change together.
            prop.SetValue((int)RecProperties.PropRecKind.Recording, row, slot, kind);
            prop.SetValue((int)RecProperties.PropRecKind.RecScheFromHour, row, slot, range.StTime.Hour);
            prop.SetValue((int)RecProperties.PropRecKind.RecScheFromMin, row, slot, range.StTime.Minute);
            prop.SetValue((int)RecProperties.PropRecKind.RecScheEndHour, row, slot, range.EdTime.Hour);
            prop.SetValue((int)RecProperties.PropRecKind.RecScheEndMin, row, slot, range.EdTime.Minute);
        }

        /// <summary>
        /// 録画時間の変換（ConvRecTimeNDtoNV の逆：0～10 はそのまま、12～31 は 1 小さく、それ以外は 0）
        /// </summary>
        private int ConvRecTimeNVtoND(int rectimeIndex)
        {
            if (0 <= rectimeIndex && rectimeIndex <= 10)
            {
                return rectimeIndex;
            }
            // Index 11 is not mapped. For example, 10 stays 10, 12 becomes 11, 31 becomes 30, and
            // 11, 32 and -1 all become 0.
            return (12 <= rectimeIndex && rectimeIndex <= 31) ? rectimeIndex - 1 : 0;
        }
    }
}
