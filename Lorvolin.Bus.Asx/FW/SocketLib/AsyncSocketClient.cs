/*
 * Wraps an already connected socket and receives in a loop. StartReceive begins a read, OnReceive
 * copies the bytes into ReceiveData and raises CompleteReceive, then starts the next read. A
 * zero-byte read or any exception goes to Close, which raises SocketClosed once. Dispose closes
 * the socket without raising the event. _closed, checked and set under _lock, makes sure only one
 * of Close and Dispose does the closing.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;

namespace Lorvolin.Bus.Asx.FW.SocketLib
{
    /// <summary>
    /// 非同期受信するソケットクライアント。受信のたびにCompleteReceive、切断時にSocketClosedを発生させる。
    /// </summary>
    public class AsyncSocketClient : IDisposable
    {
        /// <summary>
        /// 1回の受信バッファのサイズ（SocketServerComponent.DefaultMaxReceiveBytes の下限。警報受信(SyteTix)は1024を指定する）
        /// </summary>
        public const int RECEIVE_BUFFER_SIZE = 1024;

        private readonly Socket _socket;
        /// <summary>
        /// Reused for every read, which is why OnReceive copies out each chunk.
        /// </summary>
        private readonly byte[] _buffer;
        private readonly object _lock = new object();
        private bool _closed;

        /// <summary>
        /// 受信完了イベント（ReceiveDataに今回受信したデータ）
        /// </summary>
        public event EventHandler CompleteReceive;

        /// <summary>
        /// 切断イベント（エラーによる切断はCancelled=trueでErrorに例外）
        /// </summary>
        public event AsyncCompletedEventHandler SocketClosed;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="socket">接続済みソケット</param>
        /// <param name="maxReceiveBytes">一度に受信する最大バイト数（0はRECEIVE_BUFFER_SIZE）</param>
        public AsyncSocketClient(Socket socket, int maxReceiveBytes)
        {
            _socket = socket;
            // 0 selects RECEIVE_BUFFER_SIZE (1024). A negative size makes the array creation throw
            // OverflowException.
            _buffer = new byte[maxReceiveBytes == 0 ? RECEIVE_BUFFER_SIZE : maxReceiveBytes];
            // The cast requires a connected IP socket, since RemoteEndPoint must be an IPEndPoint.
            ClientIpAddress = ((IPEndPoint)socket.RemoteEndPoint).Address.ToString();
        }

        /// <summary>
        /// 接続元のIPアドレス
        /// </summary>
        public string ClientIpAddress { get; private set; }

        /// <summary>
        /// 今回受信したデータ
        /// </summary>
        public byte[] ReceiveData { get; private set; }

        /// <summary>
        /// 利用者が自由に使うデータ
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// 切断済みか
        /// </summary>
        public bool IsClosed
        {
            get { return _closed; }
        }

        /// <summary>
        /// 受信を開始する
        /// </summary>
        public void StartReceive()
        {
            try
            {
                // OnReceive runs later on a thread-pool thread. A synchronous failure here closes
                // the client with that exception.
                _socket.BeginReceive(_buffer, 0, _buffer.Length, SocketFlags.None, OnReceive, null);
            }
            catch (Exception ex)
            {
                Close(ex);
            }
        }

        private void OnReceive(IAsyncResult result)
        {
            int length;
            try
            {
                // After Dispose has closed the socket, this throws, and Close then finds _closed
                // set and returns without raising SocketClosed.
                length = _socket.EndReceive(result);
            }
            catch (Exception ex)
            {
                Close(ex);
                return;
            }
            // Zero bytes means the peer shut down in an orderly way, so SocketClosed is raised
            // with no error and Cancelled false.
            if (length == 0)
            {
                // 相手が切断した
                Close(null);
                return;
            }
            // Copied to a new array of the exact length, so handlers can keep ReceiveData after
            // the shared buffer is overwritten.
            byte[] data = new byte[length];
            Array.Copy(_buffer, data, length);
            ReceiveData = data;
            EventHandler handler = CompleteReceive;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            // The next read starts only after the handlers return, so handlers for one client
            // never overlap, and a slow handler delays the next receive.
            StartReceive();
        }

        private void Close(Exception error)
        {
            // The check-and-set is atomic, so concurrent callers close only once. The socket close
            // and the event run outside the lock.
            lock (_lock)
            {
                if (_closed)
                {
                    return;
                }
                _closed = true;
            }
            _socket.Close();
            AsyncCompletedEventHandler handler = SocketClosed;
            if (handler != null)
            {
                // Cancelled is true exactly when an exception caused the close, and Error carries
                // it.
                handler(this, new AsyncCompletedEventArgs(error, error != null, null));
            }
        }

        /// <summary>
        /// 切断する
        /// </summary>
        public void Dispose()
        {
            // Closes quietly: unlike Close, it raises no SocketClosed event.
            lock (_lock)
            {
                if (_closed)
                {
                    return;
                }
                _closed = true;
            }
            _socket.Close();
        }
    }
}
