/*
 * Lists, as private enums of the form, the numeric codes that the recorder's status response gives
 * for each item: play mode, play speed, copy, delete, record, alarm, error, emergency record,
 * live/play and the SD states. Each enum sets only its first member to 0 and leaves the rest to
 * implicit numbering, so a member's value is its position. Adding, removing or moving a member
 * shifts the value of every member after it.
 */
namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// ライブメイン画面（レコーダー状態応答の値）
    /// 状態CGIの各項目（PLAY_MODE=、PLAY_SPEED=、COPY=、…）の数値。0 は「なし」。
    /// </summary>
    public partial class LiveMainFormIP
    {
        /// <summary>再生状態（PLAY_MODE）</summary>
        private enum PS
        {
            STOP = 0,
            /// <summary>
            /// Implicit numbering continues from 0, so PLAY is 1 and PLAY_FROM_PAUSE is 5.
            /// </summary>
            PLAY,
            PAUSE,
            REWIND,
            FORWARD,
            PLAY_FROM_PAUSE,
        }

        /// <summary>再生速度（PLAY_SPEED）</summary>
        private enum RPS
        {
            SPEED1X = 0,
            /// <summary>
            /// The speed doubles with each step while the code rises by one: SPEED2X is 1, SPEED8X
            /// is 3 and SPEED128X is 7.
            /// </summary>
            SPEED2X,
            SPEED4X,
            SPEED8X,
            SPEED16X,
            SPEED32X,
            SPEED64X,
            SPEED128X,
        }

        /// <summary>コピー状態（COPY）</summary>
        private enum COPY
        {
            NON = 0,
            COPYING,
        }

        /// <summary>削除状態（DELETE）</summary>
        private enum DEL
        {
            NON = 0,
            DELETING,
        }

        /// <summary>記録状態（REC）</summary>
        private enum REC
        {
            NON = 0,
            /// <summary>
            /// REC is 1, EVENTREC 2, ALARMREC 3 and PREREC 4.
            /// </summary>
            REC,
            EVENTREC,
            ALARMREC,
            PREREC,
        }

        /// <summary>アラーム状態（ALARM）</summary>
        private enum ALA
        {
            NON = 0,
            WITH_ALARM,
            WITH_EVENT,
        }

        /// <summary>エラー状態（ERR）</summary>
        private enum Err
        {
            NON = 0,
            WITH_ERROR,
        }

        /// <summary>緊急記録（EM_REC）</summary>
        private enum EMR
        {
            NON = 0,
            EMERGENCY,
        }

        /// <summary>ライブ/再生（LIVE_PLAY）</summary>
        private enum LPP
        {
            LIVE = 0,
            LIVE_PLAY,
        }

        /// <summary>SD記録ボタン（SD_BTN）</summary>
        private enum SD_REBUT
        {
            OFF = 0,
            ON,
        }

        /// <summary>SD記録データ（SD_DATA）</summary>
        private enum SD_IMG
        {
            NON = 0,
            DATA,
        }

        /// <summary>SDデータ表示状態</summary>
        private enum StateSD
        {
            STOP = 0,
            DATA,
        }

        /// <summary>SDバックアップ表示状態</summary>
        private enum StateSdBackup
        {
            OFF = 0,
            ON,
        }
    }
}
