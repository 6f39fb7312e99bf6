/*
 * Holds the latest progress report of a database maintenance run in one shared instance and lets a
 * poller ask whether it changed since a time it already saw. NoticeStatusChange records the
 * percent, result, error list and fisheye-message flag together with a change time that only moves
 * forward. InquiryStatusChangeRequest copies these values out only when that time is later than
 * the caller's startTime. Both methods lock the same object, so a reader never sees a half-written
 * update. A poller passes the returned time into its next call; it receives only the newest state,
 * not every step in between.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// データベースメンテナンスの処理状態を保持し、問い合わせに答えるクラス
    /// （サービス管理サービスの InquiryStatusChangeRequest が参照します）
    /// </summary>
    public class RemoteStatus
    {
        /// <summary>
        /// 通知の種別
        /// </summary>
        public enum NoticeMode
        {
            /// <summary>設定処理</summary>
            Setting,
        }

        /// <summary>
        /// The only instance; the private constructor keeps every caller on this shared state.
        /// </summary>
        private static readonly RemoteStatus _instance = new RemoteStatus();
        private readonly object _syncRoot = new object();
        /// <summary>
        /// Starting at MinValue means nothing is reported until the first notice, for any startTime
        /// a poller passes.
        /// </summary>
        private DateTime _changeTime = DateTime.MinValue;
        private int _percent;
        private int _result;
        private List<string> _errDataList = new List<string>();
        private bool _isFishEyeDisplayMethodMessage;

        /// <summary>インスタンス</summary>
        public static RemoteStatus Instance
        {
            get { return _instance; }
        }

        private RemoteStatus()
        {
        }

        /// <summary>
        /// 状態の変化を通知する
        /// </summary>
        /// <param name="percent">進捗率（100:終了）</param>
        /// <param name="result">処理結果（0:正常）</param>
        /// <param name="errDataList">エラーデータ一覧</param>
        /// <param name="isFishEyeDisplayMethodMessage">魚眼表示方式解除のメッセージ表示</param>
        public void NoticeStatusChange(int percent, int result, List<string> errDataList, bool isFishEyeDisplayMethodMessage)
        {
            lock (_syncRoot)
            {
                _percent = percent;
                _result = result;
                // A null list is stored as an empty one, so the copy made in
                // InquiryStatusChangeRequest always has a list to copy.
                _errDataList = errDataList ?? new List<string>();
                _isFishEyeDisplayMethodMessage = isFishEyeDisplayMethodMessage;
                // For example, if two notices read the same clock time T, the second one is
                // stamped T plus one tick, so a poller that already received T still sees it.
                DateTime now = DateTime.Now;
                // 同じ時刻の通知も後の変化として扱う
                _changeTime = now > _changeTime ? now : _changeTime.AddTicks(1);
            }
        }

        /// <summary>
        /// 処理の開始を通知する（進捗率 0）
        /// </summary>
        /// <param name="mode">通知の種別</param>
        /// <param name="state">処理の状態（SettingMode）</param>
        public void NoticeStatusChange(NoticeMode mode, int state, List<string> errDataList, bool isFishEyeDisplayMethodMessage)
        {
            // The mode argument is not used: a start notice is just a notice with percent 0 and
            // the state passed as the result.
            NoticeStatusChange(0, state, errDataList, isFishEyeDisplayMethodMessage);
        }

        /// <summary>
        /// startTime より後の状態変化を問い合わせる
        /// </summary>
        /// <returns>最後に状態が変化した時刻（変化が無ければ startTime）</returns>
        public DateTime InquiryStatusChangeRequest(DateTime startTime, ref int percent, ref int result, ref List<string> errDataList, ref bool isFishEyeDisplayMethodMessage)
        {
            lock (_syncRoot)
            {
                // When nothing newer exists, the ref arguments are left exactly as the caller
                // passed them.
                if (_changeTime <= startTime)
                {
                    return startTime;
                }
                percent = _percent;
                result = _result;
                // The caller gets a copy, so changing the returned list does not alter the stored
                // status.
                errDataList = new List<string>(_errDataList);
                isFishEyeDisplayMethodMessage = _isFishEyeDisplayMethodMessage;
                return _changeTime;
            }
        }
    }
}
