/*
 * Restarts the timeline server service, the HDD SMART information service, or both, as chosen at
 * construction, while a wait cursor shows on an optional owner window. Execution saves the owner's
 * cursor and sets the flag that Dispose checks to restore it, so Dispose must follow Execution.
 * The result is 0 only when every selected restart returned 0 and nothing threw; otherwise it is
 * -1.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.SMRemoteObject;
using System;
using System.Windows;
using System.Windows.Input;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// 録画装置と通信するサービス(タイムラインサーバー、HDD SMART情報取得)を再起動して
    /// 機器と通信設定の変更を反映させる(ASMServicesManager に依頼する)
    /// </summary>
    public class SpecifiedServiceControl : IDisposable
    {
        private readonly Window _owner;
        private readonly bool _timeLineServer;
        private readonly bool _hddSmartInfo;
        private Cursor _ownerCursor;
        private bool _isWaitCursor;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">処理中カーソルを出すウィンドウ</param>
        /// <param name="timeLineServer">タイムラインサーバーサービスを再起動する</param>
        /// <param name="hddSmartInfo">HDD SMART情報取得サービスを再起動する</param>
        public SpecifiedServiceControl(Window owner, bool timeLineServer, bool hddSmartInfo)
        {
            _owner = owner;
            _timeLineServer = timeLineServer;
            _hddSmartInfo = hddSmartInfo;
        }

        /// <summary>
        /// 指定のサービスを再起動する
        /// </summary>
        /// <returns>0:正常 -1:異常(どれかの再起動に失敗)</returns>
        public int Execution()
        {
            if (_owner != null)
            {
                _ownerCursor = _owner.Cursor;
                _owner.Cursor = Cursors.Wait;
                _isWaitCursor = true;
            }
            try
            {
                int ret = 0;
                // The two checks are separate, so a failed timeline restart still lets the HDD
                // SMART restart run, and a flag left false skips its call. For example, timeline 0
                // and SMART 3 give -1, while no flags give 0 with no remote call.
                if (_timeLineServer && SMRemoteObjectWrapper.ReStartTimeLineServerService() != 0)
                {
                    ret = -1;
                }
                if (_hddSmartInfo && SMRemoteObjectWrapper.ReStartHDDSmartInfoService() != 0)
                {
                    ret = -1;
                }
                APLog.PrintEx("ASM300", APLog.LogLevel.Info, "SpecifiedServiceControl ret=" + ret);
                return ret;
            }
            catch (Exception ex)
            {
                // An exception from the timeline restart means the HDD SMART restart is never
                // attempted.
                APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                return -1;
            }
        }

        /// <summary>
        /// 処理中カーソルを戻す
        /// </summary>
        public void Dispose()
        {
            if (_isWaitCursor)
            {
                _owner.Cursor = _ownerCursor;
            }
        }
    }
}
