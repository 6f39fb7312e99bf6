/*
 * Polls a camera's audio status for one encoder channel on a background thread and keeps the
 * latest good reply in AudioInfo. The constructor reads the polling interval from the equipment
 * type's settings. StartCgi starts the loop, and StopCgi sets a stop flag, waits for the thread
 * and empties the buffer. On each pass the loop sends the status CGI only when the interval has
 * passed, the channel has a logon Uid and the health check is not Error. OK replies replace
 * AudioInfo, and an NG reply after an OK one is reported to the equipment once.
 */
using System;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
	/// <summary>
	/// AudioStatus取得スレッドクラス
	/// カメラのAudioStatusを取得する処理を外だしにしたクラス
	/// </summary>
	public class AudioStatusComponent : IDisposable
	{
		// 音声ステータスプロパティ
		public CameraAudioInfo AudioInfo
		{
			get { return _audioInfo; }
			set { _audioInfo = value; }
		}
		/// <summary>
		/// Replaced whole on each OK reply, and set to a fresh empty instance by Initialize and
		/// StopCgi.
		/// </summary>
		private CameraAudioInfo _audioInfo;

		private RadarComponent _equipment;
		private Thread _audioStatusThread;
		private bool _threadStopFlag;
		/// <summary>
		/// Milliseconds slept between loop passes; the CGI itself goes out only once
		/// _statusInterval has passed.
		/// </summary>
		private const int SLEEP_INTERVAL = 50;
		private int _statusInterval;
		/// <summary>
		/// MinValue makes the first elapsed-time check pass, so the first request goes out on the
		/// first pass that meets the other conditions.
		/// </summary>
		private DateTime _lastSendTime = DateTime.MinValue;
		private int _encoderChKey;	// Ch番号
		/// <summary>
		/// Set on an OK reply and cleared when an NG is reported, so a run of NG replies gives one
		/// error report until an OK arrives again.
		/// </summary>
		private bool _statusOk;			// AudioStatusCgi送信完了フラグ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AudioStatusComponent(IEquipment equipment, int encoderChKey)
		{
			// The equipment must be a RadarComponent, otherwise this cast throws
			// InvalidCastException.
			this._equipment = (RadarComponent)equipment;
			this._encoderChKey = encoderChKey;
			Initialize();
		}

		/// <summary>
		/// CGI通信開始
		/// </summary>
		public void StartCgi()
		{
			APLog.Print("Radar", APLog.LogLevel.Low, "AudioStatusComponent.StartStatusCgi Start ip=" + _equipment.HostName);
			_threadStopFlag = false;

			// CGIチェックスレッド開始
			if (_audioStatusThread == null || !_audioStatusThread.IsAlive)
			{
				// A new thread is made only when none exists or the last one has ended, so a
				// second StartCgi call does not start a second poller.
				_audioStatusThread = new Thread(new ThreadStart(SendStatusThread));
				_audioStatusThread.IsBackground = true;
				_audioStatusThread.Start();
			}
			APLog.Print("Radar", APLog.LogLevel.Low, "AudioStatusComponent.StartStatusCgi End ip=" + _equipment.HostName);
		}

		/// <summary>
		/// CGI通信終了
		/// </summary>
		public void StopCgi()
		{
			APLog.Print("Radar", APLog.LogLevel.Low, "AudioStatusComponent.StopStatusCgi() Start ip=" + _equipment.HostName);
			_threadStopFlag = true;
			if (_audioStatusThread != null && _audioStatusThread.IsAlive)
			{
				APLog.Print("Radar", APLog.LogLevel.Low, "AudioStatusComponent.StopStatusCgi Join Start");
				// Blocks the caller until the loop sees the flag and exits, which can take as long
				// as a CGI request already in progress.
				_audioStatusThread.Join();
				APLog.Print("Radar", APLog.LogLevel.Low, "AudioStatusComponent.StopStatusCgi Join End");
			}

			// バッファをクリアしておく
			_audioInfo = new CameraAudioInfo();

			APLog.Print("Radar", APLog.LogLevel.Low, "AudioStatusComponent.StopStatusCgi() End ip=" + _equipment.HostName);
		}

		/// <summary>
		/// 初期化
		/// </summary>
		private void Initialize()
		{
			// Must run after _equipment is set, since the interval comes from its EquipmentType;
			// int.Parse throws if that setting is missing or not a number.
			APLog.Print("Radar", APLog.LogLevel.Low, "AudioStatusComponent.Initialize()");
			_audioInfo = new CameraAudioInfo();
			_threadStopFlag = false;
			_audioStatusThread = null;
			// ステータス取得間隔
			this._statusInterval = int.Parse(this._equipment.EquipmentType.GetInfo("CameraStatusTimerInterval"));
		}

		/// <summary>
		/// カメラのオーディオステータス取得CGI送信スレッド
		/// </summary>
		private void SendStatusThread()
		{
			APLog.Print("Radar", APLog.LogLevel.Low, "AudioStatusComponent.SendStatusThread() Start ip=" + _equipment.HostName);

			while (true)
			{
				try
				{
					if (_threadStopFlag)
					{
						APLog.Print("Radar", APLog.LogLevel.Low, "AudioStatusComponent.SendStatusThread() 停止要求があった為スレッド終了");
						break;
					}

					// 一定時間間隔でステータス取得CGIを送る
					if (((DateTime.Now - _lastSendTime).TotalMilliseconds > this._statusInterval) && (!string.IsNullOrEmpty(this._equipment.EncoderChDictionary[_encoderChKey].LogOnInfo.Uid)))
					{
						// On Error nothing is sent and _lastSendTime is not updated, so a request
						// goes out on the first pass after health recovers.
						if (this._equipment.HealthCheckResult != HealthCheckStatus.Error)
						{
							// --------------------------
							// ステータス取得CGIを送る
							APLog.Print("Radar", APLog.LogLevel.Low, "AudioStatusComponent.SendStatusThread() CGI送信 Start ip=" + _equipment.HostName);
							// HTTP Connectionを作る
							HttpConnection http = new HttpConnection(this._equipment.HostName,
								this._equipment.HttpPort,
								this._equipment.ProxyName,
								this._equipment.ProxyPort,
								this._equipment.ProxySetting,
								this._equipment.UserName,
								this._equipment.Password,
                                this._equipment.SslFlag,
								this._equipment.Authentication,
                                false);
							// AudioStatusCGI送信
							CameraAudioInfo info = AudioStatusCgiSender.SendCgi(this._equipment.EncoderChDictionary[_encoderChKey].LogOnInfo.Uid, http);
							// Status取得時刻を保存
							_lastSendTime = DateTime.Now;
							APLog.Print("Radar", APLog.LogLevel.Low, "AudioStatusComponent.SendStatusThread() CGI送信 End ip=" + _equipment.HostName);

							// Stops before storing a reply that arrives after StopCgi has begun,
							// so a late reply does not replace the buffer StopCgi empties after
							// the join.
							if (_threadStopFlag)
							{
								APLog.Print("Radar", APLog.LogLevel.Low, "AudioStatusComponent.SendStatusThread() 停止要求があった為スレッド終了");
								break;
							}

							// null以外か
							if (info != null)
							{
								// 取得結果OKの場合
								if (info.Result == CameraAudioResult.OK)
								{
									// AudioStatusCgi送信完了フラグ
									_statusOk = true;
									// OutUidが自身のUidではない場合
									if (info.OutStatus == OutStatus.Receipt && info.OutUid != _equipment.EncoderChDictionary[_encoderChKey].LogOnInfo.Uid)
									{
										// 音声出力していない
										info.OutStatus = OutStatus.None;
									}
									// カメラステータスを更新する
									lock (_audioInfo)
									{
										// A Receipt reply whose OutUid is another login's, for
										// example "B" while this channel is "A", was already
										// changed to None above, so AudioInfo shows receipt only
										// for this channel.
										this._audioInfo = info;
									}
								}
								else
								{
									// 取得結果NGの場合
									if (_statusOk)
									{
										// NGにする
										_equipment.Certificate_CameraAudioInfo_Error(info, _encoderChKey);

										// AudioStatusCgi送信完了フラグ
										_statusOk = false;
									}
								}
							}
						}
					}

					Thread.Sleep(SLEEP_INTERVAL);
				}
				catch (System.Exception ex)
				{
					APLog.Print("Radar", APLog.LogLevel.Low, "AudioStatusComponent.SendStatusThread() ★Exception ex=" + ex.ToString());
					// Exceptions are caught inside the loop and passed on to ExceptionManager.
					ExceptionManager.Instance.ThrowException(ex);
				}
			}
			APLog.Print("Radar", APLog.LogLevel.Low, "AudioStatusComponent.SendStatusThread() End ip=" + _equipment.HostName);
		}

		#region IDisposable メンバ
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing && _audioStatusThread != null)
			{
				// Dispose ends the poller with Thread.Abort instead of the stop flag and join that
				// StopCgi uses.
				_audioStatusThread.Abort();
				_audioStatusThread = null;
			}
		}
		#endregion
	}
}
