// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.UserControls.ucDateTimeContainWindow (face-matching panel,
// another product): the window base class that keeps the language and date/time display format of its contents.
using System.Windows;

namespace ASM970.control.GUI.FMPanel.FaceMatching.UserControls
{
    /// <summary>
    /// 言語と日時の表示方法を持つウィンドウ
    /// </summary>
    public class ucDateTimeContainWindow : Window
    {
        /// <summary>言語</summary>
        public int Culture { get; private set; }
        /// <summary>日付の表示方法</summary>
        public int DayType { get; private set; }
        /// <summary>時刻の表示方法</summary>
        public int TimeType { get; private set; }

        public void SetCulture(int langType)
        {
            Culture = langType;
        }

        public void SetDayFormat(int dayType, int timeType)
        {
            DayType = dayType;
            TimeType = timeType;
        }
    }
}
