/*
 * Registers MainAPRemoteObject by name with RemoteObjectManager. Registration errors are logged
 * and swallowed, so the caller never sees a failure.
 */
using System;
using System.Reflection;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// 運用クライアントのリモートオブジェクト（MainAPRemoteObject）の公開
    /// ライブ専用モニタ等の他プロセスがログオン中のユーザ等を取得できるようにする
    /// </summary>
    public class AsmRemoteObjectControl
    {
        #region ■メンバ変数
        /// <summary>
        /// MasterWindow
        /// </summary>
        private MasterWindow _master;
        #endregion

        #region ■コンストラクタ
        public AsmRemoteObjectControl(MasterWindow master)
        {
            this._master = master;
        }
        #endregion

        /// <summary>
        /// リモートオブジェクトのセット（登録済みなら何もしない）
        /// </summary>
        public void SetAsmRemoteObject()
        {
            // The class name for the log is taken by reflection from the running method.
            APLog.Print(MethodBase.GetCurrentMethod().ReflectedType.Name, APLog.LogLevel.info, "SetAsmRemoteObject()");
            try
            {
                RemoteObjectManager.Instance.RegisterRemoteObject(MainAPRemoteObject.NAME_MainAPRemoteObject);
            }
            catch (Exception ex)
            {
                // Logged at info level like the start line; the caller carries on as though
                // registration had succeeded.
                APLog.Print(MethodBase.GetCurrentMethod().ReflectedType.Name, APLog.LogLevel.info, "SetAsmRemoteObject() ★登録失敗 ex=" + ex.ToString());
            }
        }
    }
}
