/*
 * Remoting object through which an external program hands a message to the client process.
 * SendMessage invokes the SendMessageRemote handler that the client has attached and returns that
 * handler's list of results to the caller.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Lifetime;
using Lorvolin.Bus.Asx.FW.ExternalCommandLib.Manager;

namespace Lorvolin.Bus.Asx.Gui.AsmExternalRemoteObject
{
    /// <summary>
    /// 外部連携のリモートオブジェクト（運用クライアントが ipc://asmExternalRemote/asmExternalMessage で公開）
    /// 外部プログラムのメッセージを運用クライアントのハンドラーへ渡し、その処理結果を返す
    /// </summary>
    public class AsmExternalRemoteObject : MarshalByRefObject
    {
        /// <summary>
        /// メッセージ送信のハンドラー（msg: コマンドのGET部）
        /// </summary>
        public delegate List<ExternalControlProcessingResult> SendMessageRemoteHandler(string msg);

        /// <summary>
        /// メッセージ送信イベント
        /// </summary>
        public event SendMessageRemoteHandler SendMessageRemote;

        /// <summary>
        /// 運用クライアントが動いている間は破棄しない
        /// </summary>
        public override object InitializeLifetimeService()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();
            if (lease.CurrentState == LeaseState.Initial)
            {
                // A zero initial lease time gives the object an unlimited lifetime. Lease settings
                // can only be changed while the lease is still in its Initial state.
                lease.InitialLeaseTime = TimeSpan.Zero;
            }
            return lease;
        }

        /// <summary>
        /// メッセージを送信する
        /// </summary>
        /// <param name="msg">メッセージ（GET部）</param>
        /// <returns>処理結果</returns>
        public List<ExternalControlProcessingResult> SendMessage(string msg)
        {
            // When several handlers are attached, only the last handler's result is returned.
            return this.SendMessageRemote(msg);
        }
    }
}
