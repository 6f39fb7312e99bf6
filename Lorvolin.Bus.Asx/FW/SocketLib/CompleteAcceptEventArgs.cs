using System;

namespace Lorvolin.Bus.Asx.FW.SocketLib
{
    /// <summary>
    /// 接続受付完了イベントのデータ
    /// </summary>
    public class CompleteAcceptEventArgs : EventArgs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="socketClient">接続したクライアント（受付を終了した場合はnull）</param>
        public CompleteAcceptEventArgs(AsyncSocketClient socketClient)
        {
            SocketClient = socketClient;
        }

        /// <summary>
        /// 接続したクライアント（受付を終了した場合はnull）
        /// </summary>
        public AsyncSocketClient SocketClient { get; private set; }
    }
}
