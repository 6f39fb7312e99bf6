/*
 * Holds one row of the alarm, hardware-error or network-error list. The constructor sets every
 * value once, and every property except CameraID has a private setter, so only CameraID can change
 * afterwards. AsDateTime returns the same value as OutbreakAsDateTime under a second name. The
 * class raises no change notifications, so a view bound to CameraID is not told when it is
 * replaced.
 */
using System;
using Lorvolin.Bus.Asx.FW.DateLib;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// アラーム・機器異常・ネットワーク障害の通知欄(SearchListView)の1行
    /// </summary>
    public class ErrorListViewItemViewModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="outbreakAsDateTime">発生日時</param>
        /// <param name="outbreakTime">発生日時(記録値)</param>
        /// <param name="outbreakTimeText">発生日時の表示文字列</param>
        /// <param name="contents">内容</param>
        /// <param name="equipmentName">装置名</param>
        /// <param name="cameraName">カメラ名</param>
        /// <param name="equipmentId">装置ID</param>
        /// <param name="cameraId">カメラID</param>
        /// <param name="logSeq">ログ番号</param>
        /// <param name="iconVisible">再生アイコンを出すか（出す行だけ選択で映像を再生する）</param>
        public ErrorListViewItemViewModel(AsDateTime outbreakAsDateTime, DateTime outbreakTime, string outbreakTimeText, string contents,
            string equipmentName, string cameraName, int equipmentId, int cameraId, int logSeq, bool iconVisible)
        {
            // The outbreak time is kept in three forms, as AsDateTime, as DateTime and as
            // preformatted text. Nothing here checks that they agree.
            OutbreakAsDateTime = outbreakAsDateTime;
            OutbreakTime = outbreakTime;
            OutbreakTimeText = outbreakTimeText;
            Contents = contents;
            EquipmentName = equipmentName;
            CameraName = cameraName;
            EquipmentID = equipmentId;
            // CameraID is the one value callers may overwrite later; the others stay as passed
            // here.
            CameraID = cameraId;
            LogSeq = logSeq;
            // Only rows built with true get the playback icon; the flag cannot be changed
            // afterwards.
            IconVisible = iconVisible;
        }

        /// <summary>発生日時</summary>
        public AsDateTime OutbreakAsDateTime { get; private set; }
        /// <summary>発生日時（運用画面の一覧から再生するときの呼び名）</summary>
        public AsDateTime AsDateTime { get { return OutbreakAsDateTime; } }
        /// <summary>発生日時(記録値)</summary>
        public DateTime OutbreakTime { get; private set; }
        /// <summary>発生日時の表示文字列</summary>
        public string OutbreakTimeText { get; private set; }
        /// <summary>内容</summary>
        public string Contents { get; private set; }
        /// <summary>装置名</summary>
        public string EquipmentName { get; private set; }
        /// <summary>カメラ名</summary>
        public string CameraName { get; private set; }
        /// <summary>装置ID</summary>
        public int EquipmentID { get; private set; }
        /// <summary>カメラID（再生時に代わりのカメラへ置き換えられる）</summary>
        public int CameraID { get; set; }
        /// <summary>ログ番号</summary>
        public int LogSeq { get; private set; }
        /// <summary>再生アイコンを出すか</summary>
        public bool IconVisible { get; private set; }
    }
}
