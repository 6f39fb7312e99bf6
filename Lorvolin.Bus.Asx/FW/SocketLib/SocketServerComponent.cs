/*
 * A designer component that wraps a TcpListener in an AsyncTcpListener and passes each accepted
 * client to subscribers through CompleteAccept. The listen address, port and client limit are
 * locked while listening: their setters throw SocketSettingAccessViolateException once Start has
 * set _isStarted. Start builds and starts the listener. Stop, disposal of the component, and an
 * accept callback that has no client or no subscriber each dispose the listener and clear the
 * started flag. SocketSettingAccessViolateException carries the name of the rejected property and
 * writes it into serialization data.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Lorvolin.Bus.Asx.FW.APLogLib;


namespace Lorvolin.Bus.Asx.FW.SocketLib
{
    /// <summary>サーバーソケット機能を提供します。</summary>
    /// <remarks>本クラスのメソッドはスレッドセーフです。</remarks>
    public class SocketServerComponent : Component
    {
        /// <summary>クライアント接続（デフォルト無制限）を許可します。</summary>
        /// <remarks>0は無制限を表わします。</remarks>
        public const int ClientUnlimited = 0;

        /// <summary>指定できる最小のポート番号を表わします。</summary>
        public const int MinListenPortNo = 1;

        /// <summary>指定できる最大のポート番号を表わします。</summary>
        public const int MaxListenPortNo = 65535;

        /// <summary>
        /// 1048576 is 1024 × 1024.
        /// </summary>
        private const int DEFAULT_MAX_RECIEVE_BYTES = 1048576; // 1M bytes

        private IContainer components;

        #region SocketServerComponentの定義プロパティ
        /// <summary>
        /// May be set to null. The runtime getter then substitutes a local host address.
        /// </summary>
        private IPAddress _listenIPAddress = IPAddress.Any;
        /// <summary>クライアントからの接続を待機するIPアドレスを取得または設定します。</summary>
        /// <value>クライアントからの接続を待機するIPアドレスを表わすIPAddress。デフォルトはIPAddress.Any。</value>
        [TypeConverter(typeof(IPAddressConverter)), DefaultValue(null)]
        [Description("クライアントからの接続を待機するIPアドレスを取得または設定します。")]
        public IPAddress ListenIPAddress
        {
            get
            {
                // At design time the stored value is returned unchanged, so the designer shows
                // exactly what was set.
                if (DesignMode)
                {
                    return _listenIPAddress;
                }

                // A null field resolves to the first address DNS returns for the local host name.
                // Depending on resolver order, this can be IPv4 or IPv6.
                return (_listenIPAddress != null) ? _listenIPAddress : Dns.GetHostAddresses(Dns.GetHostName())[0];
            }
            set
            {
                if (_isStarted)
                {
                    throw new SocketSettingAccessViolateException("ListenIpAddress");
                }
                _listenIPAddress = value;
            }
        }

        private int _listenport = MinListenPortNo;
        /// <summary>クライアントからの接続を待機するポート番号を取得または設定します。</summary>
        /// <value>クライアントからの接続を待機するポート番号。デフォルトは1。</value>
        [DefaultValue(MinListenPortNo)]
        [Description("クライアントからの接続を待機するポート番号を取得または設定します。")]
        public int ListenPort
        {
            get { return _listenport; }
            set
            {
                if (_isStarted)
                {
                    throw new SocketSettingAccessViolateException("ListenPort");
                }
                // Port 0 and any value above 65535 are rejected. For example, 65536 throws
                // ArgumentOutOfRangeException.
                if ((value < MinListenPortNo) || (MaxListenPortNo < value))
                {
                    string message = string.Format("指定できる範囲は{0}から{1}の範囲です。", MinListenPortNo, MaxListenPortNo);
                    throw new ArgumentOutOfRangeException("ListenPort", value, message);
                }

                _listenport = value;
            }
        }

        private int _maxClient;
        /// <summary>接続可能なクライアント数を取得または設定します（デフォルトは無制限）。</summary>
        /// <value>接続可能なクライアント数（0は無制限）。デフォルトは0。</value>
        [DefaultValue(ClientUnlimited)]
        [Description("接続可能なクライアント数を取得または設定します（デフォルトは無制限）。")]
        public int MaxClient
        {
            get { return _maxClient; }
            set
            {
                if (_isStarted)
                {
                    throw new SocketSettingAccessViolateException("MaxClient");
                }
                // Zero is allowed and means unlimited; only negative values are rejected.
                if (value < 0)
                {
                    string message = string.Format("指定できる範囲は0、または{0}から{1}の範囲です。", 0, int.MaxValue);
                    throw new ArgumentOutOfRangeException("MaxClient", value, message);
                }
                _maxClient = value;
            }
        }

        private int _defaultMaxReceiveBytes = DEFAULT_MAX_RECIEVE_BYTES;
        /// <summary>Socket毎の、一度に受信できる最大バイト数のデフォルトを指定します（デフォルトは1M）。</summary>
        /// <remarks>指定されたバイト数より多くのデータが届いた場合は、OnClientReceiveイベントは指定されたバイト数以内で、複数回呼ばれます（AsyncTcpListener.EmulateReceive）。</remarks>
        /// <value>Socket毎の、一度に受信できる最大バイト数のデフォルトを表わすint。デフォルトは1M。</value>
        [DefaultValue(DEFAULT_MAX_RECIEVE_BYTES)]
        [Description("Socket毎の、一度に受信できる最大バイト数のデフォルトを指定します（デフォルトは1M）。")]
        public int DefaultMaxReceiveBytes
        {
            get { return _defaultMaxReceiveBytes; }
            set
            {
                // Zero is allowed; any other value must be at least the client receive buffer
                // size. Unlike the other settings, this one can be changed while listening.
                if ((value != 0) && (value < AsyncSocketClient.RECEIVE_BUFFER_SIZE))
                {
                    string message = string.Format("指定できる範囲は{0}、または{1}から{2}の範囲です。", 0, AsyncSocketClient.RECEIVE_BUFFER_SIZE, int.MaxValue);
                    throw new ArgumentOutOfRangeException("MaxReceiveBytes", value, message);
                }
                _defaultMaxReceiveBytes = value;
            }
        }

        #endregion

        #region SocketServerComponentの状態変数
        private bool _isStarted;
        /// <summary>待機中か否かを取得します。</summary>
        /// <value>待機中か否かを表すbool。</value>
        [Browsable(false)]
        public bool IsStarted
        {
            get { return _isStarted; }
        }

        /// <summary>現在接続中のクライアント数を取得します。</summary>
        /// <value>現在接続中のクライアント数。</value>
        [Browsable(false)]
        public int ConnectingClientCount
        {
            // Returns 0 when stopped, so the getter never touches the listener while it is null.
            get { return (_isStarted) ? _listener.SocketCount : 0; }
        }


        private AsyncTcpListener _listener;
        /// <summary>
        /// Copied from the listener on every accept callback, so it holds the latest value the
        /// listener reported.
        /// </summary>
        private Exception _listenError;
        /// <summary>クライアントからの接続を待機しているリスナー(TcpListener)の、例外発生を側を取得します。</summary>
        /// <value>TcpListenerのAcceptTcpClientAsync()の例外を格納したExceptionクラスを取得します。</value>
        [Browsable(false)]
        public Exception ListenError
        {
            get { return _listenError; }
        }
        #endregion

        #region SocketServerComponentのイベント
        /// <summary>クライアントから接続を受け付けた後に発生します。</summary>
        /// <remarks>イベントハンドラはCompleteAcceptEventArgs.SocketClientを使い、好きなタイミングでSocket.Receive/BeginReceiveで受信したり、SocketManager.AddManagementで受信スレッドによる受信を開始してください。</remarks>
        public event EventHandler<CompleteAcceptEventArgs> CompleteAccept;
        #endregion


        #region Componentの標準メソッド
        /// <summary>新しいインスタンスを初期化します。</summary>
        public SocketServerComponent()
        {
            InitializeComponent();
            // This static setting turns off the cross-thread check for every WinForms control in
            // the process. Handlers raised on listener threads can then touch controls without
            // InvalidOperationException.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Disposing the component stops listening through this handler.
            Disposed += SocketServerComponent_Disposed;
        }

        /// <summary>IContainerに新しいインスタンスを初期化します。</summary>
        public SocketServerComponent(IContainer container)
        {
            // Adding the component to the container lets disposal of the container dispose it too.
            container.Add(this);
            InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;
            Disposed += SocketServerComponent_Disposed;

        }
        #endregion

        #region SocketServerComponentのメソッド
        /// <summary>クライアント受信を開始し、クライアント接続を待機します。</summary>
        public void Start()
        {
            APLog.Print("TRACE", APLog.LogLevel.PRGFLOW, "SocketServerComponent.Start()");
            // A second Start while listening is logged and ignored.
            if (_isStarted)
            {
                APLog.Print("TRACE", APLog.LogLevel.PRGFLOW, string.Format("SocketServerComponent.Start() - SocketServerComponent is started."));
                return;
            }

            try
            {
                _listenError = null;
                TcpListener listener = new TcpListener(ListenIPAddress, _listenport);
                // The TcpListener constructor does not bind the socket, so LocalEndpoint is the
                // requested endpoint. Copying it back stores the concrete address, for example the
                // DNS-derived one when the field was null.
                _listenIPAddress = ((IPEndPoint)listener.LocalEndpoint).Address;
                _listenport = ((IPEndPoint)listener.LocalEndpoint).Port;

                _listener = new AsyncTcpListener(this, listener);
                // The handler is attached before Start so that the first accept is not missed.
                _listener.CompleteAccept += Listener_CompleteAccept;
                
                lock (_listener)
                {
                    _listener.Start();
                    // The flag is set only after Start succeeds, so a failed start leaves the
                    // component stopped and its settings still editable.
                    _isStarted = true;
                }
            }
            catch
            {
                _listener.Dispose();
                _listener = null;
                throw;
            }
        }

        /// <summary>クライアント受信を停止し、クライアント接続を待機を終了します。</summary>
        public void Stop()
        {
            APLog.Print("TRACE", APLog.LogLevel.PRGFLOW, "SocketServerComponent.Stop()");
            if (_isStarted)
            {
                // Calling Stop when not started does nothing.
                _listener.Dispose();
                _listener = null;
                _isStarted = false;
            }
        }

        private void Listener_CompleteAccept(object sender, CompleteAcceptEventArgs e)
        {
            _listenError = _listener.ListenError;
            // If there is no subscriber, the first completed accept stops the listener, as does a
            // callback that carries no client.
            if ((e.SocketClient != null) && (CompleteAccept != null))
            {
                APLog.Print("TRACE", APLog.LogLevel.PRGFLOW, string.Format("SocketServerComponent.Listener_CompleteAccept() - Raise CompleteAccept event."));
                // The handler runs on whatever thread the listener raises the callback from.
                CompleteAccept(this, e);
            }
            else
            {
                // Locks the same listener object that Start locks, so teardown cannot interleave
                // with setting the started flag.
                lock (_listener)
                {
                    APLog.Print("TRACE", APLog.LogLevel.PRGFLOW, string.Format("SocketServerComponent.Listener_CompleteAccept() - Stop listener."));
                    _listener.Dispose();
                    _listener = null;
                    _isStarted = false;
                }
            }
        }

        private void SocketServerComponent_Disposed(object sender, EventArgs e)
        {
            this.Stop();
        }

        /// <summary>このインスタンスが使用しているすべてのリソースを解放します。</summary>
        /// <param name="disposing">マネージ オブジェクトとアンマネージ オブジェクトの両方を破棄する場合は true。アンマネージ オブジェクトのみを破棄する場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();

                if (_listener != null)
                {
                    _listener.Dispose();
                    _listener = null;
                }
            }
            // Component.Dispose raises the Disposed event, whose handler calls Stop and releases
            // the listener.
            base.Dispose(disposing);
        }   

        #endregion

        private void InitializeComponent()
        {
        }
    }

    /// <summary>SocketServerComponentに対する不正なアクセスに対して発生する例外を表わします。</summary>
    [Serializable()]
    public class SocketSettingAccessViolateException : Exception, ISerializable
    {
        /// <summary>
        /// Written into serialization data under "AccessViolationPropertyName" by GetObjectData.
        /// </summary>
        private string _accessViolationPropertyName;

        /// <summary>新しいインスタンスを初期化します。</summary>
        public SocketSettingAccessViolateException()
            : base()
        {
        }

        /// <summary>新しいインスタンスを初期化します。</summary>
        /// <param name="accessViolationPropertyName">SocketServerComponentに対して不正にアクセスされた定義プロパティ名を指定します</param>
        public SocketSettingAccessViolateException(string accessViolationPropertyName)
            : base(string.Format("受信待機中に設定（{0}）の変更が行なわれました。", accessViolationPropertyName))
        {
            _accessViolationPropertyName = accessViolationPropertyName;
        }

        /// <summary>新しいインスタンスを初期化します。 </summary>
        /// <param name="accessViolationPropertyName">SocketServerComponentに対して不正にアクセスされた定義プロパティ名を指定します</param>
        /// <param name="innerException">内部例外を指定します</param>
        public SocketSettingAccessViolateException(string accessViolationPropertyName, Exception innerException)
            : base(string.Format("受信待機中に設定（{0}）の変更が行なわれました。", accessViolationPropertyName), innerException)
        {
            _accessViolationPropertyName = accessViolationPropertyName;
        }

        /// <summary>このインスタンスがシリアル化されたデータからデシリアル化される場合に実行される特殊なコンストラクタを初期化します。 </summary>
        /// <param name="info">SerializationInfo は、シリアル化されるオブジェクトに関する必須データを保持します。</param>
        /// <param name="context">StreamingContext。転送および格納された情報のコンテキスト。</param>
        protected SocketSettingAccessViolateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>SocketServerComponentに対して不正にアクセスされた定義プロパティ名を取得します。</summary>
        /// <value>SocketServerComponentに対して不正にアクセスされた定義プロパティ名を表すstring。</value>
        public string AccessViolationPropertyName
        {
            get { return _accessViolationPropertyName; }
        }

        /// <summary>SerializationInfo使用し、呼び出し元に例外がシリアライズされた情報を設定します。</summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // A null info skips both the extra value and the base call.
            if (info != null)
            {
                info.AddValue("AccessViolationPropertyName", _accessViolationPropertyName);
                base.GetObjectData(info, context);
            }

        }

    }

}
