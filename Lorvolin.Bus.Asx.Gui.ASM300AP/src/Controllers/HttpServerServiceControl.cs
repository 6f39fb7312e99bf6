/*
 * Restarts the HTTP server service through SMRemoteObjectWrapper while a wait cursor shows on an
 * optional owner window. Execution saves the owner's cursor, switches to the wait cursor and
 * returns the remote call's result unchanged, or -1 when the call throws. Execution never restores
 * the cursor itself, so Dispose must follow it, typically through a using block, to put the saved
 * cursor back.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.SMRemoteObject;
using System;
using System.Windows;
using System.Windows.Input;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// HTTPサーバーサービスを再起動して設定を反映させる(ASMServicesManager に依頼する)
    /// </summary>
    public class HttpServerServiceControl : IDisposable
    {
        private readonly Window _owner;
        private Cursor _ownerCursor;
        /// <summary>
        /// Set only when Execution changed the cursor, so Dispose with a null owner or before
        /// Execution does nothing.
        /// </summary>
        private bool _isWaitCursor;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">処理中カーソルを出すウィンドウ</param>
        public HttpServerServiceControl(Window owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// サービスを再起動する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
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
                int ret = SMRemoteObjectWrapper.ReStartHttpServerService();
                APLog.PrintEx("ASM300", APLog.LogLevel.Info, "ReStartHttpServerService ret=" + ret);
                return ret;
            }
            catch (Exception ex)
            {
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
