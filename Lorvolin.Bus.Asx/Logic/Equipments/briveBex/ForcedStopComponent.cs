/*
 * Stops video on the WebMedia ActiveX controls tied to one briveBex recorder, then posts an
 * SD-clear CGI to that recorder. Each ForcedStop overload walks the controls it is given. A
 * control whose camera is marked ForcedStopCamera is handed to that camera's own ForcedStop
 * command; every other control is stopped here. The stop is a normal one when the health check is
 * NO_ERROR and a UID is held, and a compelled one otherwise. The overload with shared-memory
 * arguments maps each control's Tag to a global area through areaNoToShareMemAreaNo and settles
 * logoff per area in RecorderLogOffWithInfoShare, under the caller's mutex; the short overload
 * logs the recorder off once at the end.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	using System;
	using System.Threading;
	using Lorvolin.Bus.Asx.FW.APLogLib;
	using Lorvolin.Bus.Asx.FW.Common;
	using Lorvolin.Bus.Asx.FW.Equipments;
	using Lorvolin.Bus.Asx.FW.Exceptions;
	using Lorvolin.Bus.Asx.Logic.Equipments.Common;

	/// <summary>
	/// 録画機停止コンポーネントクラス
	/// </summary>
	public class ForcedStopComponent : IForcedStop, ICommand
	{
		/// <summary>
		/// 全プロキシ経由失敗時に発生するエラー
		/// </summary>
		private int _error = 0;

		/// <summary>
		/// 設備クラス
		/// </summary>
		private briveBexComponent _equipment;

		/// <summary>
		/// 録画機停止コンポーネントインスタンス生成
		/// </summary>
		/// <param name="equipment">設備クラス</param>
		public ForcedStopComponent(IEquipment equipment)
		{
			// The cast throws InvalidCastException at construction when the equipment is not a
			// briveBexComponent, so a wrong registration fails here rather than on first use.
			_equipment = (briveBexComponent)equipment;
		}

		/// <summary>
		/// RecorderLogOffWithInfoShare
		/// </summary>
		/// <param name="networkErrorStatus">ネットワークエラーステータス</param>
		/// <param name="shareMemName">共有メモリ名</param>
		/// <param name="areaNo">エリア番号</param>
		/// <param name="memMutex">共有メモリ専用Mutex</param>
		private void RecorderLogOffWithInfoShare(
			NetworkErrorStatus networkErrorStatus,
			SharedMemoryName shareMemName,
			int areaNo,
			Mutex memMutex)
		{
			// uid stays 0 on every path through this method; it is the value written into the
			// shared-memory entry for this area.
			long uid = 0;
			bool logOffOnly = false;
			try
			{
				// Only RECONNECTED, RECONNECT_SUSPEND, TIMEOUT_SUSPEND and
				// RECONNECT_TIMEOUT_SUSPEND set logOffOnly. NOT_ERROR, DISCONNECTED, EXCEPTION,
				// CONTINUED, RECONNECTED_SUSPEND and any value not listed leave it false and take
				// the shared-memory search path.
				switch (networkErrorStatus)
				{
					case NetworkErrorStatus.NOT_ERROR:						// 0:通常
						break;

					case NetworkErrorStatus.DISCONNECTED:						// 1:切断
						break;

					case NetworkErrorStatus.EXCEPTION:							// 2:システムエラー
						break;

					// ★★★★★★★★★★★★★★★★★★★★★★★
					// 以下のネットワークエラーステータスの場合は
					// 録画機のログオフのみ実施
					// ★★★★★★★★★★★★★★★★★★★★★★★
					case NetworkErrorStatus.RECONNECTED:						// 3;再接続			画面停止には到達しないはずだが念のため
						logOffOnly = true;
						break;

					case NetworkErrorStatus.CONTINUED:							// 4:継続			画面停止には到達しないはずだが念のため
						break;

					case NetworkErrorStatus.RECONNECT_SUSPEND:					// 5:再接続中断		画面停止には到達しないはずだが念のため
						logOffOnly = true;
						break;

					case NetworkErrorStatus.RECONNECTED_SUSPEND:				// 6:再接続済中断	画面停止には到達しないはずだが念のため
						break;

					case NetworkErrorStatus.TIMEOUT_SUSPEND:					// 7:タイムアウト中断
						logOffOnly = true;
						break;

					case NetworkErrorStatus.RECONNECT_TIMEOUT_SUSPEND:			// 8:再接続TO中断	画面停止には到達しないはずだが念のため
						logOffOnly = true;
						break;
				}

				// When false, this area is recorded in shared memory and the search result chooses
				// between a full logoff and a logoff that keeps the UID. When true, no logoff call
				// is made here; the area entry is only reset when several same-name entries exist.
				if (logOffOnly == false)
				{
					// 要求されたエリア番号から共有メモの録画機用のエリアを探す
					WaitMutex(memMutex);
					// This is declared outside the try so the search result outlives the mutex
					// release. The logoff calls below therefore run after the mutex is freed.
					long lHitEquipNo = 0;
					try
					{
						SharedMemoryComponent.EquipmentIDProcPartSet(shareMemName, _equipment.EquipmentId, areaNo, uid);
						// 同名設備一致機器番号を取得
						lHitEquipNo = SharedMemoryComponent.EquipmentIDSearch(shareMemName, _equipment.EquipmentId);
					}
					finally
					{
						// Releasing in finally frees the shared-memory mutex even when the set or
						// search call throws.
						ReleaseMutex(memMutex);
					}

					// Zero or a negative value means no same-name equipment number was found, so
					// the recorder is fully logged off. A positive value means another entry still
					// uses this equipment, so the UID is kept.
					if (lHitEquipNo <= 0)
					{
						// 同名の設備が存在しなかった場合　⇒　ログオフする
						_equipment.RecorderLogOff(networkErrorStatus);
					}
					else
					{
						// 同名の設備が存在した場合　⇒　ログオフしないでUIDを解放しないようにする
						_equipment.RecorderLogOffNotReleaseUId(networkErrorStatus);
					}
				}
				else
				{
					//ログオフのバグ対応で共有メモリの値をクリアするように修正（IP:reconnect、Port、Proxy）
					WaitMutex(memMutex);
					try
					{
						// Example: a count of 2 overwrites this area's entry with uid 0. A count
						// of 1 or 0 leaves the entry as it is.
						int sameName = SharedMemoryComponent.EquipmentIDSearchCount(shareMemName, _equipment.EquipmentId);
						if(sameName > 1)
						{
							// 同名設備が複数あるならば共有の使用状態を解除
							uid = 0;
							SharedMemoryComponent.EquipmentIDProcPartSet(shareMemName, _equipment.EquipmentId, areaNo, uid);
						}
					}
					finally
					{
						ReleaseMutex(memMutex);
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is logged and then passed to ExceptionManager. By this point the
				// inner finally blocks have already released the mutex.
				APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.RecorderLogOffWithInfoShare() ★Exception ex=" + ex.ToString());
				ExceptionManager.Instance.ThrowException(ex);
			}
		}

		/// <summary>
		/// WaitMutex
		/// </summary>
		/// <param name="mutex">Mutex</param>
		/// <returns></returns>
		private static bool WaitMutex(Mutex mutex)
		{
			try
			{
				// A null mutex skips locking and returns false, so the shared-memory calls then
				// run without the lock.
				if (mutex != null)
				{
					// WaitOne with no timeout blocks until the mutex is free. If the previous
					// owner abandoned it, WaitOne throws AbandonedMutexException but this thread
					// still owns the mutex, so the caller's later ReleaseMutex keeps the count
					// balanced; false is returned in that case.
					return mutex.WaitOne();
				}
			}
			catch (AbandonedMutexException ex)
			{
				APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.WaitMutex + ex=" + ex.ToString());
			}
			return false;
		}

		/// <summary>
		/// ReleaseMutex
		/// </summary>
		/// <param name="mutex">Mutex</param>
		private static void ReleaseMutex(Mutex mutex)
		{
			try
			{
				// A null mutex is skipped, which matches WaitMutex taking no lock for null.
				if (mutex != null)
				{
					mutex.ReleaseMutex();
				}
			}
			catch (AbandonedMutexException ex)
			{
				APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ReleaseMutex + ex=" + ex.ToString());
			}
		}

		/// <summary>
		/// ForcedStop
		/// </summary>
		/// <param name="activeX">関連付けられたVideoActiveX</param>
		/// <param name="shareMemName">共有メモリ名</param>
		/// <param name="procNo">プロセス番号</param>
		/// <param name="memMutex">共有メモリ専用Mutex</param>
		/// <param name="networkErrorStatus">ネットワークエラーステータス</param>
		/// <returns>コマンド実行結果</returns>
		public bool ForcedStop(IVideoActiveX[] activeX, SharedMemoryName shareMemName, int procNo, Mutex memMutex, NetworkErrorStatus networkErrorStatus)
		{
			APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ForcedStop() Start");
			// IsStopPlay is set before the null check, so it becomes true even when the method
			// then throws ArgumentNullException.
			_equipment.IsStopPlay = true;

			// Environment.TickCount is in milliseconds. Example: a start of 1000 and an end of
			// 1250 logs time=250.
			int tick = Environment.TickCount;
			// areaNo is recomputed for each control before it is used, so the initial 0 is never
			// passed on.
			int areaNo = 0;
			// 不正パラメータチェック
			if (activeX == null)
			{
				throw new ArgumentNullException("activeX");
			}
			// ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
			// ★ポーリングでHealthCheckでエラー以外ならば★
			// ☆Uidが非nullならばログオフする　　　　☆
			// ☆nullならば何もしない　　　　　　　　　☆
			// ★エラーならばログオフしないで即戻る　　★
			// ★かつ通常ならron画面停止=LivePlay画面停止★
			// ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
			if ( (_equipment.HealthCheckResult == HealthCheckStatus.NO_ERROR) && 
				(string.IsNullOrEmpty(_equipment.Uid) == false) )
			{
				// A control with a different EquipmentId throws partway through the loop. Controls
				// earlier in the array are already stopped and their shared memory updated; later
				// ones are left untouched.
				for (int i = 0; i < activeX.Length; i++)
				{
					if (_equipment.EquipmentId != activeX[i].EquipmentId)
					{
						throw new ArgumentException("機器IDと一致しないActiveXが渡されました。");
					}

					// DisplayImage is indexed by CameraId. For ForcedStopCamera entries, the
					// camera's own ForcedStop gets a one-element array and the same shared-memory
					// arguments. If the query status is not OK, the camera stop is skipped, but
					// the recorder logoff below still runs.
					if (_equipment.DisplayImage[activeX[i].CameraId] == Constance.ForcedStopCamera)
					{
						// カメラクラスの停止処理をコール
						CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(activeX[i].CameraId, "ForcedStop", null);
						if (cmdInfo.CommandStatus == CommandStatus.OK)
						{
							((IForcedStop)cmdInfo.Command).ForcedStop(new IVideoActiveX[] { activeX[i] }, shareMemName, procNo, memMutex, networkErrorStatus);
						}
						// Tag is unboxed to int as this control's area number within its process,
						// then turned into the global shared-memory area for procNo.
						areaNo = areaNoToShareMemAreaNo(procNo, (int)activeX[i].Tag);
						RecorderLogOffWithInfoShare(networkErrorStatus, shareMemName, areaNo, memMutex);
					}
					else
					{
						// ★ログオフ以外で処理★
						int swatch = Environment.TickCount;
						APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ForcedStop() webVideoCtrl.StopLive()&StopPlay() Start");
						// Bug438対策  FrameDate()に現時刻を取得しない
						if( activeX[i].FrameDate != null ){
							// LastTimePlay is overwritten only when FrameDate is non-null, so a
							// missing frame date keeps the earlier value.
							activeX[i].LastTimePlay = activeX[i].FrameDate;
						}

						AxWEBMEDIALib.AxWebMedia axWebMedia = (AxWEBMEDIALib.AxWebMedia)activeX[i].AxHost;
						((WebMediaActiveX)axWebMedia).StopLiveEx();
						((WebMediaActiveX)axWebMedia).StopPlayEx();
						activeX[i].Status = VideoActiveXStatus.IDLE;
						// An NTT decoder setting is switched back to WEBMEDIA, so the control is
						// left with the WEBMEDIA decoder after the stop.
						if (axWebMedia.H264DecoderType == (int)H264DecoderType.NTT) 
						{
							axWebMedia.H264DecoderType = (int)H264DecoderType.WEBMEDIA ;
						}
						((WebMediaActiveX)axWebMedia).ClearFishEyeDecodeMaxRate();
						areaNo = areaNoToShareMemAreaNo(procNo, (int)activeX[i].Tag);
						RecorderLogOffWithInfoShare(networkErrorStatus, shareMemName, areaNo, memMutex);
						// ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
						// ★アクティブX表示解放処理追加        ★
						// ★ネットワーク品質評価で、画像有りで★
						// ★ネットワークエラーが発生した場合、  ★
						// ★画像が静止画にならないため、       ★
						// ★静止画にする為にここで解放のみ    ★
						// ★実施しても解放しない               ★
						// ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
						try
						{
							((WebMediaActiveX)axWebMedia).ClearVideoImage();
						}
						catch (Exception ex)
						{
							// A ClearVideoImage failure is logged and swallowed, so the remaining
							// controls and the SD-clear post still run.
							APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ForcedStop() ★Exception ex=" + ex.ToString());
						}
						int swatchEnd = Environment.TickCount;
						swatchEnd -= swatch;
						APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ForcedStop() webVideoCtrl.StopLive()&StopPlay() End time=" + swatchEnd.ToString());
					}
				}
			}
			else
			{
				// This branch runs when the health check reports an error or no UID is held.
				// Direct stops use StopLiveCompelEx instead of StopLiveEx plus StopPlayEx.
				for (int i = 0; i < activeX.Length; i++)
				{
					if (_equipment.EquipmentId != activeX[i].EquipmentId)
					{
						throw new ArgumentException("機器IDと一致しないActiveXが渡されました。");
					}

					if (_equipment.DisplayImage[activeX[i].CameraId] == Constance.ForcedStopCamera)
					{
						// カメラクラスの停止処理をコール
						CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(activeX[i].CameraId, "ForcedStop", null);
						if (cmdInfo.CommandStatus == CommandStatus.OK)
						{
							((IForcedStop)cmdInfo.Command).ForcedStop(new IVideoActiveX[] { activeX[i] }, shareMemName, procNo, memMutex, networkErrorStatus);
						}
						areaNo = areaNoToShareMemAreaNo(procNo, (int)activeX[i].Tag);
						RecorderLogOffWithInfoShare(networkErrorStatus, shareMemName, areaNo, memMutex);
					}
					else
					{
						AxWEBMEDIALib.AxWebMedia axWebMedia = (AxWEBMEDIALib.AxWebMedia)activeX[i].AxHost;
						// 理由は分からないがLastPlayが未設定の場合は
						// 常に録画機の映像GetViewPeriodで取れる範囲外となり
						// 画像取得エラーになるため、現像に着けれた情報を未設定とはしない
						// ※連携しているとLastPlayが未設定の場合が有るため
						if (activeX[i].FrameDate != null)
						{
							activeX[i].LastTimePlay = activeX[i].FrameDate;
						}

						// Only the compelled stop call is timed here; the decoder reset and the
						// logoff are not included in the logged time.
						int swatch = Environment.TickCount;
						APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ForcedStop() StopLiveCompel Start");	// Bug099,100対処
						((WebMediaActiveX)axWebMedia).StopLiveCompelEx();
						int swatchEnd = Environment.TickCount;
						swatchEnd -= swatch;
						APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ForcedStop() StopLiveCompel End time=" + swatchEnd.ToString());
						
						if (axWebMedia.H264DecoderType == (int)H264DecoderType.NTT) 
						{
							axWebMedia.H264DecoderType = (int)H264DecoderType.WEBMEDIA ;
						}
						((WebMediaActiveX)axWebMedia).ClearFishEyeDecodeMaxRate();

						// Here the status is set to IDLE after the decoder reset. In the NO_ERROR
						// branch it is set before.
						activeX[i].Status = VideoActiveXStatus.IDLE;
						areaNo = areaNoToShareMemAreaNo(procNo, (int)activeX[i].Tag);
						RecorderLogOffWithInfoShare(networkErrorStatus, shareMemName, areaNo, memMutex);
						// ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
						// ★アクティブX表示解放処理追加        ★
						// ★ネットワーク品質評価で、画像有りで★
						// ★ネットワークエラーが発生した場合、  ★
						// ★画像が静止画にならないため、       ★
						// ★静止画にする為にここで解放のみ    ★
						// ★実施しても解放しない               ★
						// ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
						try
						{
							((WebMediaActiveX)axWebMedia).ClearVideoImage();
						}
						catch(Exception ex)
						{
							APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ForcedStop() ★Exception ex=" + ex.ToString());
						}
					}
				}
			}

			// ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
			// ★ポーリング完了処理　　　　　　　　★
			// ★もう一度実施しておく。　　　　　　★
			// ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
			//【XMLDL対応の対処】SDカード関連の状態を未確認にする。
			ControlCgiSender.Instance.PostEquipmentCgi(
							_equipment.HostName,						// 機器IPアドレス
							_equipment.HttpPort,						// ポート番号
							_equipment.UserName,						// ユーザ名
							_equipment.Password,						// パスワード
							_equipment.ProxySetting,					// プロキシ設定
							_equipment.ProxyName,						// プロキシサーバ名/IPアドレス
							_equipment.ProxyPort,						// プロキシポート番号
							_equipment.HealthCheckResult,				// Healthチェック結果
							"briveBex_SDClear_Cgi",						// SDClearCGIキー
							_equipment.Uid,								// UID
							null,										// 引数
							_equipment.SslFlag,
							_equipment.Authentication,
							ref _error);

			// _error is a field filled by ref from PostEquipmentCgi and handed to
			// Certificate_Error. It keeps its value between calls.
			_equipment.Certificate_Error(_error);

			tick = Environment.TickCount - tick;
			APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ForcedStop() End time=" + tick.ToString());
			// The method returns true whenever it finishes; failures surface only as exceptions.
			return true;
		}

		/// <summary>
		/// ForcedStop
		/// </summary>
		/// <param name="activeX">関連付けられたVideoActiveX</param>
		/// <param name="networkErrorStatus">ネットワークエラーステータス</param>
		/// <returns>コマンド実行結果</returns>
		public bool ForcedStop(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus)
		{
			APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ForcedStop() Start");
			// As in the other overload, IsStopPlay is set before the null check.
			_equipment.IsStopPlay = true;

			int tick = Environment.TickCount;
			// 不正パラメータチェック
			if (activeX == null)
			{
				throw new ArgumentNullException("activeX");
			}
			// ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
			// ★ポーリングでHealthCheckでエラー以外ならば★
			// ☆Uidが非nullならばログオフする　　　　☆
			// ☆nullならば何もしない　　　　　　　　　☆
			// ★エラーならばログオフしないで即戻る　　★
			// ★かつ通常ならron画面停止=LivePlay画面停止★
			// ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
			if ( (_equipment.HealthCheckResult == HealthCheckStatus.NO_ERROR) && 
				(string.IsNullOrEmpty(_equipment.Uid) == false) )
			{

				// The checks and delegation match the shared-memory overload, but there is no area
				// mapping, no RecorderLogOffWithInfoShare and no LastTimePlay copy.
				for (int i = 0; i < activeX.Length; i++)
				{
					if (_equipment.EquipmentId != activeX[i].EquipmentId)
					{
						throw new ArgumentException("機器IDと一致しないActiveXが渡されました。");
					}

					if (_equipment.DisplayImage[activeX[i].CameraId] == Constance.ForcedStopCamera)
					{
						// カメラクラスの停止処理をコール
						CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(activeX[i].CameraId, "ForcedStop", null);
						// The camera is stopped through its two-argument overload, so no
						// shared-memory arguments are passed along.
						if (cmdInfo.CommandStatus == CommandStatus.OK)
						{
							((IForcedStop)cmdInfo.Command).ForcedStop(new IVideoActiveX[] { activeX[i] }, networkErrorStatus);
						}
					}
					else
					{
						// ★ログオフ以外で処理★
						int swatch = Environment.TickCount;
						APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ForcedStop() webVideoCtrl.StopLive()&StopPlay() Start");
						AxWEBMEDIALib.AxWebMedia axWebMedia = (AxWEBMEDIALib.AxWebMedia)activeX[i].AxHost;
						((WebMediaActiveX)axWebMedia).StopLiveEx();
						((WebMediaActiveX)axWebMedia).StopPlayEx();
						activeX[i].Status = VideoActiveXStatus.IDLE;
						if (axWebMedia.H264DecoderType == (int)H264DecoderType.NTT) 
						{
							axWebMedia.H264DecoderType = (int)H264DecoderType.WEBMEDIA ;
						}
						((WebMediaActiveX)axWebMedia).ClearFishEyeDecodeMaxRate();
						// ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
						// ★アクティブX表示解放処理追加        ★
						// ★ネットワーク品質評価で、画像有りで★
						// ★ネットワークエラーが発生した場合、  ★
						// ★画像が静止画にならないため、       ★
						// ★静止画にする為にここで解放のみ    ★
						// ★実施しても解放しない               ★
						// ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
						try
						{
							((WebMediaActiveX)axWebMedia).ClearVideoImage();
						}
						catch (Exception ex)
						{
							APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ForcedStop() ★Exception ex=" + ex.ToString());
						}
						int swatchEnd = Environment.TickCount;
						swatchEnd -= swatch;
						APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ForcedStop() webVideoCtrl.StopLive()&StopPlay() End time=" + swatchEnd.ToString());
					}
				}
			}
			else
			{
				// In this compelled branch the controls get no H264 decoder reset and no
				// ClearFishEyeDecodeMaxRate call.
				for (int i = 0; i < activeX.Length; i++)
				{
					if (_equipment.EquipmentId != activeX[i].EquipmentId)
					{
						throw new ArgumentException("機器IDと一致しないActiveXが渡されました。");
					}

					if (_equipment.DisplayImage[activeX[i].CameraId] == Constance.ForcedStopCamera)
					{
						// カメラクラスの停止処理をコール
						CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(activeX[i].CameraId, "ForcedStop", null);
						if (cmdInfo.CommandStatus == CommandStatus.OK)
						{
							((IForcedStop)cmdInfo.Command).ForcedStop(new IVideoActiveX[] { activeX[i] }, networkErrorStatus);
						}
					}
					else
					{
						// ★ログオフ以外で処理★
						AxWEBMEDIALib.AxWebMedia axWebMedia = (AxWEBMEDIALib.AxWebMedia)activeX[i].AxHost;
						int swatch = Environment.TickCount;
						APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ForcedStop() StopLiveCompel Start");	// Bug099,100対処
						((WebMediaActiveX)axWebMedia).StopLiveCompelEx();
						int swatchEnd = Environment.TickCount;
						swatchEnd -= swatch;
						APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ForcedStop() StopLiveCompel End time=" + swatchEnd.ToString());
						activeX[i].Status = VideoActiveXStatus.IDLE;
						// ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
						// ★アクティブX表示解放処理追加        ★
						// ★ネットワーク品質評価で、画像有りで★
						// ★ネットワークエラーが発生した場合、  ★
						// ★画像が静止画にならないため、       ★
						// ★静止画にする為にここで解放のみ    ★
						// ★実施しても解放しない               ★
						// ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
						try
						{
							((WebMediaActiveX)axWebMedia).ClearVideoImage();
						}
						catch (Exception ex)
						{
							APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ForcedStop() ★Exception ex=" + ex.ToString());
						}
					}
				}
			}

			// ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
			// ★ポーリング完了処理　　　　　　　　★
			// ★もう一度実施しておく。　　　　　　★
			// ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
			//【XMLDL対応の対処】SDカード関連の状態を未確認にする。
			ControlCgiSender.Instance.PostEquipmentCgi(
							_equipment.HostName,						// 機器IPアドレス
							_equipment.HttpPort,						// ポート番号
							_equipment.UserName,						// ユーザ名
							_equipment.Password,						// パスワード
							_equipment.ProxySetting,					// プロキシ設定
							_equipment.ProxyName,						// プロキシサーバ名/IPアドレス
							_equipment.ProxyPort,						// プロキシポート番号
							_equipment.HealthCheckResult,				// Healthチェック結果
							"briveBex_SDClear_Cgi",						// SDClearCGIキー
							_equipment.Uid,								// UID
							null,										// 引数
							_equipment.SslFlag,
							_equipment.Authentication,
							ref _error);

			_equipment.Certificate_Error(_error);
			// Unlike the shared-memory overload, this one always ends with a recorder logoff using
			// NOT_ERROR, whatever networkErrorStatus was passed in, and after the SD-clear post
			// has used the UID.
			_equipment.RecorderLogOff(NetworkErrorStatus.NOT_ERROR);

			tick = Environment.TickCount - tick;
			APLog.Print(Constance.LogId, APLog.LogLevel.Information, "ForcedStopComponent.ForcedStop() End time=" + tick.ToString());
			return true;
		}

		/// <summary>
		/// エリア番号を共有メモリのエリア番号に変換
		/// </summary>
		/// <param name="procNo">プロセス番号</param>
		/// <param name="areaNo">共有メモリのエリア番号</param>
		public int areaNoToShareMemAreaNo(int procNo, int areaNo)
		{
			int shareMemAreaNo = 0;
			// Each process owns a block of areas that starts at a fixed multiple of MonitorArea.
			// Example: if MonitorArea were 4, area 2 maps to 2 for MASTER, 6 for SUB0, 34 for SUB1
			// and 38 for SUB2.
			switch (procNo)
			{
				case ((int)ProcName.MASTER):
					shareMemAreaNo = areaNo;
					break;

				case ((int)ProcName.SUB0):
					shareMemAreaNo = areaNo + Constance.MonitorArea;
					break;

				case ((int)ProcName.SUB1):
					shareMemAreaNo = areaNo + (Constance.MonitorArea * 8);
					break;

				case ((int)ProcName.SUB2):
					shareMemAreaNo = areaNo + (Constance.MonitorArea * 9);
					break;
			}
			// A procNo matching none of the cases returns 0, whatever areaNo was passed in.
			return shareMemAreaNo;
		}
	}
}
