/*
 * Runs an HTTP command endpoint on a background thread. Start spawns DoListener, which builds a
 * prefix from ListeningUri and ListeningPort and then waits for one request at a time. Each
 * request goes to HttpCommandoAnalyzer, and HttpCommandArrval is raised when the analyzer reports
 * OK and a handler is attached. Every request is answered with the resulting status code as text.
 * Port and URI must be set before Start, because the prefix is built once when the thread begins.
 * Stop halts the shared HttpListener, and CheckUsableListenePort probes a port with its own
 * short-lived listener.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Text;
using System.ServiceProcess;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.HttpCommandLib
{
	/// <summary>
	/// HTTP指令受け
	/// </summary>
	public class HttpCommandListener : Component
	{
		/// <summary>
		/// HTTP指令を受け取ったときのイベント定義
		/// </summary>
		public event HttpCommandEventHandler HttpCommandArrval;
		/// <summary>
		/// Handlers receive this component as sender and the parsed command values in e.
		/// </summary>
		public delegate void HttpCommandEventHandler(Object sender, HttpCommandEventArgs e);

		/// <summary>
		/// HTTPリクエストの待ち受けポート
		/// </summary>
		/// <value></value>
		private int _listeningPort;
		
		/// <summary>
		/// HTTPリクエストの待ち受けポートを取得または設定
		/// </summary>
		/// <value>HTTPリクエストの待ち受けポート</value>
		/// <returns>現在設定されたHTTPリクエストの待ち受けポート</returns>
		public int ListeningPort
		{
			get { return _listeningPort; }
			set { _listeningPort = value; }
		}

		/// <summary>
		/// HTTPリクエストの待ち受けURIを取得または設定
		/// </summary>
		/// <value>HTTPリクエストの待ち受けURI</value>
		/// <returns>現在設定されたHTTPリクエストの待ち受けURI</returns>
		public string ListeningUri
		{
			get { return _listeningUri; }
			set { _listeningUri = value; }
		}

		private string _listeningUri = "http://+";

		/// <summary>
		/// HTTP指令受信スレッド
		/// </summary>

		private Thread _threadDoListener;

		/// <summary>
		/// HTTPサーバー
		/// </summary>
		private HttpListener _httpListener = new HttpListener();

		/// <summary>
		/// コンポーネントのコンテナ
		/// </summary>
		private IContainer components;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HttpCommandListener()
		{
			InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HttpCommandListener(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}


		/// <summary>
		/// サービス開始時に呼ばれる
		/// </summary>

		public void Start()
		{
			MethodBase method = MethodBase.GetCurrentMethod();
			APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.Info, "Start");
			// A new thread is made on each call. It is a background thread, so it does not keep
			// the process alive at shutdown.
			_threadDoListener = new Thread(new ThreadStart(DoListener));
			_threadDoListener.IsBackground = true;
			_threadDoListener.Start();
		}

		/// <summary>
		/// サービス停止時に呼ばれる
		/// </summary>
		public void Stop()
		{
			MethodBase method = MethodBase.GetCurrentMethod();
			APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.Info, "Stop");
			// Does nothing when Start was never called or the listener is not listening. Stopping
			// the listener makes the blocked GetContext throw, and DoListener's outer handler logs
			// that and ends the thread. The thread is not joined.
			if (_threadDoListener != null)
			{
				if (_httpListener.IsListening == true)
				{
					_httpListener.Stop();
				}
			}
		}

        public bool CheckUsableListenePort(int listeningPort)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.Info, String.Format("Start listeningPort={0}", listeningPort));
            //プレフィックスを決める
            HttpListener httpListener = new HttpListener();

            try
            {
                //プレフィックス 別のポートを使用している場合、開始を行うとexceptionが発生
                string prefix = "http://localhost:" + listeningPort.ToString() + "/";

                // This throw is caught below, so an unsupported OS also yields false rather than
                // an exception.
                if (!HttpListener.IsSupported)
                {
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.Severe, "HttpCommandListener.CheckUsableListenePort() 現在のOSではHttpListenerがサポートされていません");
                    throw new Exception("現在のOSではHttpListenerがサポートされていません");
                }

                httpListener.Prefixes.Add(prefix);

                // Start is the step that fails when the prefix cannot be registered.
                httpListener.Start();

                //利用可能なポート確認
                httpListener.Close();

                return true;
            }
            catch (Exception ex)
            {
                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.Severe, "Error ポート番号重複可能性あり ★ex=" + ex.ToString());
                return false;
            }

        }
		/// <summary>
		/// 受信スレッド
		/// </summary>
		private void DoListener()
		{
			MethodBase method = MethodBase.GetCurrentMethod();
			APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.Info, "Start");
			try
			{
				//受信ループフラグ
				Boolean isContinue = true;

				String prefix = _listeningUri + ":" + _listeningPort.ToString() + "/";

				//プレフィックス
				if (!HttpListener.IsSupported)
				{
					throw new Exception("listeningUri");
				}

				// Task a URI "prefix" to listen to.
				if (prefix == null || prefix.Length == 0)
				{
					throw new ArgumentException("listeningUri");
				}

				//リスナーの開始
				_httpListener.Prefixes.Add(prefix);
				// From here each GetContext call blocks until a request arrives. Requests are
				// handled strictly one after another on this thread.
				_httpListener.Start();

				//EKフロントからのCGIを受信／解析し、結果を返す
				while (isContinue)
				{
					//HTTPリクエストを受信
					HttpListenerContext context = _httpListener.GetContext();

					HttpListenerRequest request = context.Request;
					// Obtain a response object.
					HttpListenerResponse response = context.Response;

					APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.Info, "HttpCommandListener.DoListener() Url = " + request.Url.ToString());

					// Starts as 500, so a failure in the analyzer or in a handler still gets a 500
					// reply.
					HttpStatusCode statusCode = HttpStatusCode.InternalServerError;
					try
					{
					HttpCommandoAnalyzer commandAnalyzer = new HttpCommandoAnalyzer(request);

					// When no handler is attached the event is skipped, but the analyzer's status
					// is still sent back.
					if (commandAnalyzer.StatusCode == HttpStatusCode.OK && HttpCommandArrval != null)
					{
						HttpCommandEventArgs e = new HttpCommandEventArgs(
							commandAnalyzer.CgiType,
							commandAnalyzer.CommandoTyep,
							commandAnalyzer.PosInfos,
							commandAnalyzer.AlarmFrameInfos,
							commandAnalyzer.ScreenCount,
							commandAnalyzer.GroupNo,
							commandAnalyzer.SequenceNo,
							commandAnalyzer.Interval,
							commandAnalyzer.JudgeScreenType);

						// Handlers run synchronously on the listener thread, so the next request
						// waits until they return. An exception from a handler lands in the catch
						// below and the reply stays 500.
						HttpCommandArrval(this, e);
					}
					// Assigned only after the event returns, so the analyzer's status is used only
					// if both analysis and handlers finished without throwing.
					statusCode = commandAnalyzer.StatusCode;
					}
					catch (Exception ex)
					{
						APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.Severe, "Exception = " + ex.ToString());
					}

					//ステータスコードを応答
					try
					{
						// The body is the enum name, for example "OK" or "InternalServerError",
						// encoded as UTF-8. The length is set before writing so the header matches
						// the bytes sent.
						response.StatusCode = (int)statusCode;
						string result = statusCode.ToString();
						byte[] bs = System.Text.Encoding.UTF8.GetBytes(result);
						response.ContentLength64 = bs.Length;
						response.OutputStream.Write(bs, 0, bs.Length);
						response.Close();
					}
					catch (Exception ex)
					{
						// A failed reply to one client is logged and the loop goes on to the next
						// request.
						APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.Severe, "Exception = " + ex.ToString());
					}
				}

				_httpListener.Stop();
			}
			catch (ThreadAbortException abortex)
			{
				// Logs the abort and cancels its automatic rethrow, so the thread ends normally.
				APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.Severe, "ThreadAbortException = " + abortex.ToString());
				Thread.ResetAbort();
			}
			catch (Exception ex)
			{
				// Failures outside the per-request handlers end the thread after logging, for
				// example a prefix that cannot be registered or GetContext failing after Stop.
				APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.Severe, " Exception = " + ex.ToString());
			}
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップする
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true</param>
		protected override void Dispose(bool disposing)
		{
			// Only the container made in InitializeComponent is disposed here; the HttpListener is
			// not touched.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// コンポーネントの初期化
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
		}
	}
}
