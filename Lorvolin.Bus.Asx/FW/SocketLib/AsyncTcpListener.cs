/*
 * Accepts TCP connections for a SocketServerComponent. Start begins listening and arms an
 * asynchronous accept. Each completed accept wraps the socket in an AsyncSocketClient, tracks it,
 * announces it through CompleteAccept and arms the next accept. Connections past the owner's
 * MaxClient are closed. A null client in CompleteAccept means accepting stopped on an error, which
 * is kept in ListenError. Dispose stops listening and disposes every tracked client.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.SocketLib
{
    /// <summary>
    /// 非同期に接続を受け付けるTCPリスナー（SocketServerComponent用）
    /// </summary>
    internal class AsyncTcpListener : IDisposable
    {
        private readonly SocketServerComponent _owner;
        private readonly TcpListener _listener;
        private readonly List<AsyncSocketClient> _clients = new List<AsyncSocketClient>();
        private bool _disposed;

        /// <summary>
        /// 接続受付完了イベント（受付を終了した場合はSocketClientがnull）
        /// </summary>
        public event EventHandler<CompleteAcceptEventArgs> CompleteAccept;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AsyncTcpListener(SocketServerComponent owner, TcpListener listener)
        {
            _owner = owner;
            _listener = listener;
        }

        /// <summary>
        /// 受付中に発生したエラー
        /// </summary>
        public Exception ListenError { get; private set; }

        /// <summary>
        /// 接続中のクライアント数
        /// </summary>
        public int SocketCount
        {
            get
            {
                lock (_clients)
                {
                    // Closed clients are pruned before counting, so the count covers only live
                    // connections and the list doesn't keep dead entries.
                    _clients.RemoveAll(c => c.IsClosed);
                    return _clients.Count;
                }
            }
        }

        /// <summary>
        /// 受付を開始する
        /// </summary>
        public void Start()
        {
            _listener.Start();
            _listener.BeginAcceptSocket(OnAccept, null);
        }

        private void OnAccept(IAsyncResult result)
        {
            Socket socket;
            try
            {
                socket = _listener.EndAcceptSocket(result);
            }
            catch (Exception ex)
            {
                // After Dispose, Stop makes the pending accept fail, and this flag keeps that
                // expected failure from being reported as an error.
                if (!_disposed)
                {
                    ListenError = ex;
                    APLog.Print("AsyncTcpListener.OnAccept", APLog.LogLevel.Error, ex.Message);
                    Raise(null);
                }
                return;
            }

            // With MaxClient 2 and two live clients, a third connection is closed at once, and
            // accepting still continues below.
            if (_owner.MaxClient != SocketServerComponent.ClientUnlimited && SocketCount >= _owner.MaxClient)
            {
                // 接続数の上限を超えた接続は切断する
                socket.Close();
            }
            else
            {
                AsyncSocketClient client = new AsyncSocketClient(socket, _owner.DefaultMaxReceiveBytes);
                lock (_clients)
                {
                    _clients.Add(client);
                }
                // The event is raised before StartReceive, so a handler can hook up to the client
                // before any data is received.
                Raise(client);
                client.StartReceive();
            }

            try
            {
                _listener.BeginAcceptSocket(OnAccept, null);
            }
            catch (Exception ex)
            {
                if (!_disposed)
                {
                    ListenError = ex;
                    Raise(null);
                }
            }
        }

        private void Raise(AsyncSocketClient client)
        {
            // The delegate is copied first, so a handler removed on another thread between the
            // check and the call can't leave it null.
            EventHandler<CompleteAcceptEventArgs> handler = CompleteAccept;
            if (handler != null)
            {
                handler(this, new CompleteAcceptEventArgs(client));
            }
        }

        /// <summary>
        /// 受付を終了し、接続中のクライアントを切断する
        /// </summary>
        public void Dispose()
        {
            // The flag is set before Stop so the accept callback that Stop makes fail can tell
            // shutdown apart from a real error.
            _disposed = true;
            _listener.Stop();
            lock (_clients)
            {
                foreach (AsyncSocketClient client in _clients)
                {
                    client.Dispose();
                }
                _clients.Clear();
            }
        }
    }
}
