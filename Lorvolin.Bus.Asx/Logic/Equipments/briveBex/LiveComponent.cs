/*
 * Starts and stops recorder live video on WebMedia controls and keeps a per-area UID record in
 * shared memory, so several views can share one recorder session. The shared-memory StartLive
 * first calls RecorderLogOnWithInfoShare, which under memMutex either reuses a UID found in other
 * areas or logs on afresh, then writes the resulting UID into each control's slot. It then
 * configures each recorder control through one of the four codec setters plus decode, audio, SSL
 * and cipher settings, and calls StartLiveEx. The setters embed _equipment.Uid in their URLs, so
 * logon must come first. The shared-memory StopLive stops each control and then calls
 * RecorderLogOffWithInfoShare, which clears that control's slot and logs off only when no other
 * area still holds the equipment. Controls whose DisplayImage is 2 are logged as "Camera" and
 * handed to that camera's own "Live" command instead of being configured here.
 */
using System;

using System.Threading;

using Lorvolin.Bus.Asx.Logic.Equipments.Common;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.FW.CgiLib;

using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	/// <summary>
	/// LiveComponent のクラスの概要の説明です。
	/// </summary>
	public class LiveComponent : ILive, Lorvolin.Bus.Asx.FW.Common.ICommand
	{
		/// <summary>
		/// Log identifier passed to every APLog call in this class, including from the static mutex
		/// helpers.
		/// </summary>
		private const string PACKAGE_NAME = "briveBex";

		// ＵＤＰポート名の定数定義
		private const string PORT_RECORDER = "PORT";

		private const int SLEEP_INTERVAL = 50;			// [ms]

        /// <summary>
        /// Permission category checked before single-screen views are given camera control, drag
        /// zoom or VMD settings.
        /// </summary>
        private const string CATEGORY_TYPE_CONTROL  = "control";

		// レコーダ機器インスタンスの定義
		private briveBexComponent _equipment;
		
		/// <summary>
		/// The cast throws InvalidCastException when the equipment is not a briveBexComponent, so a
		/// wrong pairing fails at construction rather than inside a start or stop call.
		/// </summary>
		public LiveComponent(IEquipment equipment)
		{
			_equipment = (briveBexComponent)equipment;
		}

		/// <summary>
		/// 共有メモリ用エリア番号からローカルプロセス枠番号をきめる
		/// </summary>
		/// <param name="areaNo">共有メモリ用エリア番号</param>
		/// <returns>ローカルプロセス枠番号</returns>
		private int infoShareLocalProcCheck(int areaNo)
		{
			// Maps a shared-memory area number to one of four local process slots. Below 32 the
			// result is process 0 or 1, otherwise 2 or 3, and within each run of 8 areas the first
			// four go to the lower process. Example: area 13 gives 13 % 8 = 5, so process 1; area
			// 38 gives 38 % 8 = 6, so process 3; area 34 gives 2, so process 2.
			int localProcNum=0;

			//0-31:プロセス0-第1系統，32-63:プロセス1-第2系統
			if(areaNo < 32)
			{
				//第1系統 Ａ%8==0-3：プロセス0
				//        Ｂ%8==4-7：プロセス1
				if(areaNo%8 < 4)
				{
					//プロセス０
					localProcNum = 0;
				}
				else
				{
					//プロセス１
					localProcNum = 1;
				}
			}
			else
			{
				// Areas from 32 up split the same way into processes 2 and 3. A negative areaNo
				// would land in the first branch with a remainder of zero or below, so it gives
				// process 0.
				if(areaNo%8 < 4)
				{
					//プロセス２
					localProcNum = 2;
				}
				else
				{
					//プロセス３
					localProcNum = 3;
				}
			}

			return localProcNum;
		}

		/// <summary>
		/// Chooses between reusing a UID already present in shared memory, doing a fresh recorder
		/// logon, or reporting HmNotRecordUid. It then records the chosen _equipment.UID in the
		/// slot of every control in activeXList. The mutex is held from the search through the slot
		/// writes, including across RecorderLogOn, so no other mutex holder can change the slots
		/// between the count and the write.
		/// </summary>
		private LogOnResult RecorderLogOnWithInfoShare(SharedMemoryName shareMemName, int areaNo,
			Mutex memMutex, IVideoActiveX[] activeXList)
		{
			// Stays at the enum's zero value only if an exception is caught and ExceptionManager
			// returns instead of rethrowing; that value is then what the caller receives.
			LogOnResult result = default(LogOnResult);
			// Tracks whether this method still owes a ReleaseMutex, so the catch block releases
			// only a mutex it took and never releases one twice after the normal release.
			bool locked = false;

			try
			{
				// The boolean result of WaitMutex is not checked. Because an abandoned mutex is
				// still owned by the waiting thread, setting locked right after is what lets the
				// catch release it.
				WaitMutex(memMutex);
				locked = true;

				long equipIDShare = 0;
				// Turns true as soon as any control needs the recorder's own session. That happens
				// when the memory name is not one of the four listed names, or when the control's
				// DisplayImage is not 2. It stays false only when every control is camera-direct
				// under one of those four names; an empty list also leaves it false.
				bool checkDispImageCameraImage = false;

				// For Preview, History, DataTransfer and TimeAdjustment, a camera-direct control
				// is skipped. The first control that is not skipped ends the loop, with the flag
				// set to true.
				for (int i = 0; i < activeXList.Length; i++)
				{
					APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() " +
						"Ch=" + activeXList[i].ChannelNo.ToString() + ", LiveImageSorce=" +
						(_equipment.DisplayImage[activeXList[i].CameraId] == 2 ? "Camera" : "Recorder")
						);

					// プレビュー、閲覧ログ生成処理・地図機能経由かを調べます。
					if (shareMemName == SharedMemoryName.Preview ||
					    shareMemName == SharedMemoryName.History ||
					    shareMemName == SharedMemoryName.DataTransfer ||
					    shareMemName == SharedMemoryName.TimeAdjustment)
					{
						// In the four listed memory names, a control whose DisplayImage is 2 does
						// not use the recorder's UID, so it does not count toward needing a
						// recorder session.
						if (_equipment.DisplayImage[activeXList[i].CameraId] == 2)
						{
							// カメラ直
							checkDispImageCameraImage = false;
							// Moves on to the next control without setting the flag. The flag
							// therefore becomes true only if a later control reaches the break
							// below.
							continue;
						}
					}

					// Reached for any control not skipped above, including every control when the
					// memory name is outside the four listed names.
					checkDispImageCameraImage = true;
					break;
				}

				// 指定エリアの同一機器が存在しているか確認
				#region 接続数カウント
				equipIDShare = SharedMemoryComponent.EquipmentIDSearchNew(shareMemName, _equipment.EquipmentId, !checkDispImageCameraImage);
				// The first search is told to ignore camera-direct use whenever every control is
				// camera-direct. The second search counts all areas holding this equipment ID.
				// Both must be positive for the UID already in shared memory to be reused.
				long equipIDShareAll = SharedMemoryComponent.EquipmentIDSearch(shareMemName, _equipment.EquipmentId);
				#endregion
				// Decision traced: when both counts are positive and a recorder session is needed,
				// the stored UID is reused. When either count is zero or less and a recorder
				// session is needed, or the equipment is alive and uses UIDs, a fresh logon runs.
				// Otherwise the result is HmNotRecordUid. Example: all controls camera-direct,
				// nothing shared, equipment not alive, so HmNotRecordUid.
				if (!(equipIDShare > 0 && equipIDShareAll > 0)
					&& (checkDispImageCameraImage || (_equipment.IsAlive && !_equipment.IsNoUseUID)))
				{
					// 指定エリアに同一機器が存在していない場合
					_equipment.UID = 0;
					// UID is reset to 0 just before logon. Whatever UID the logon leaves,
					// successful or not, is the value written into the slots below.
					result = _equipment.RecorderLogOn(LogOnCondition.SimpleMode);
				}
				else if (!checkDispImageCameraImage && (!_equipment.IsAlive || _equipment.IsNoUseUID))
				{
					//ＵＩＤが確保されていない場合はコマンド送信失敗とする
					result = LogOnResult.HmNotRecordUid;
				}
				else
				{
					// 指定エリアの同一機器が存在している場合
					_equipment.UID = equipIDShare;
					// The value returned by EquipmentIDSearchNew is used directly as this
					// equipment's UID, so every area shares one recorder session.
					result = LogOnResult.HmSuccess;
				}


				// ログイン情報の配置
				// 共有メモリのプロセス枠を取得する
				int localProcNum = infoShareLocalProcCheck(areaNo);
				// Writes the UID into a slot for each control. The slot is chosen by mapping
				// areaNo to a local process and then adding that process's offset to the control's
				// Tag. Example: areaNo 5 gives process 1, and a control with Tag 2 is written to
				// slot 6.
				foreach(IVideoActiveX ac in activeXList)
				{
					// プロセスの枠を特定して設定する
					int infoShareProcAreaNo = areaNoToShareMemAreaNo(localProcNum, (int)(ac.Tag));
					// The Tag is unboxed to int, so a control whose Tag is null or not an int
					// throws here. The catch then releases the mutex.
					SharedMemoryComponent.EquipmentIDProcPartSet(shareMemName, _equipment.EquipmentId, infoShareProcAreaNo, _equipment.UID);
				}

				// Released on the normal path and locked cleared, so the catch below never
				// releases it a second time.
				ReleaseMutex(memMutex);
				locked = false;
			}
			catch(Exception ex)
			{
				// Logged before ExceptionManager is called, so the exception text reaches the log
				// whatever the manager does with it.
				APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.RecorderLogOnWithInfoShare() ★Exception ex=" + ex.ToString());
				// Only a mutex actually taken by this call is released. A failure before WaitMutex
				// returns leaves nothing to release.
				if (locked)
				{
					ReleaseMutex(memMutex);
				}

				// Hands the exception to ExceptionManager. If it returns rather than throws, the
				// method goes on to return the current result value.
				ExceptionManager.Instance.ThrowException(ex);		// この例外は、上位層にスローして処理を任せます
			}

			return result;
		}

		/// <summary>
		/// Clears this area's UID slot and decides whether the recorder session must end. For
		/// Disconnect, LoginFailed, HealthCheckError and UidLost it never logs off. It clears the
		/// slot only when more than one area holds the equipment. Every other status clears the
		/// slot, recounts, and then logs off fully or keeps the UID for the remaining holders.
		/// </summary>
		private void RecorderLogOffWithInfoShare(NetworkErrorStatus networkErrorStatus,
			SharedMemoryName shareMemName, int areaNo, Mutex memMutex)
		{
			// Stays 0 and is the value written to clear the slot in the default branch.
			long equipIDShare = 0;
			long equipIDShareAll = 0;
			// Same ownership flag as in the logon path, so the catch releases the mutex only while
			// it is held.
			bool locked = false;

			try
			{
				// Normal, and any status not named in the four error cases, takes the default
				// branch that may log off.
				switch(networkErrorStatus)
				{
					case NetworkErrorStatus.Disconnect:
					case NetworkErrorStatus.LoginFailed:
					case NetworkErrorStatus.HealthCheckError:
					case NetworkErrorStatus.UidLost:
						{
							// The error path touches shared memory only and makes no network call,
							// so the whole step runs under the lock.
							WaitMutex(memMutex);
							locked = true;

							// 指定エリアの同一機器が存在しているか確認
							#region 接続数カウント
							if(SharedMemoryComponent.EquipmentIDSearchCount(shareMemName, _equipment.EquipmentId) > 1)
							{
								// 指定エリアに同一機器が他にも存在する場合

								// ログイン情報の削除
								equipIDShareAll = 0;
								// Clears only when another area still holds the equipment. With a
								// count of 1 this area keeps its entry, and no logoff is issued on
								// this path.
								SharedMemoryComponent.EquipmentIDProcPartSet(shareMemName, _equipment.EquipmentId, areaNo, equipIDShareAll);
							}
							#endregion

							ReleaseMutex(memMutex);
							locked = false;

							//ログオフはしない
						}
						// No logoff follows for these four statuses, whatever the count was.
						break;
					default:
						{
							// Clearing this area's slot before the search means the search only
							// finds other areas. Example: two views share the recorder; the first
							// to stop sees one remaining holder and keeps the UID, and the second
							// sees none and logs off.
							WaitMutex(memMutex);
							locked = true;

							// ログイン情報の削除
							SharedMemoryComponent.EquipmentIDProcPartSet(shareMemName, _equipment.EquipmentId, areaNo, equipIDShare);

							// 指定エリアの同一機器が存在しているか確認
							#region 接続数カウント
							equipIDShareAll = SharedMemoryComponent.EquipmentIDSearch(shareMemName, _equipment.EquipmentId);
							#endregion

							// Released before RecorderLogOff, so the network logoff never runs
							// while other processes are blocked on the shared-memory lock.
							ReleaseMutex(memMutex);
							locked = false;

							// Zero or less means no other area holds this equipment, so the
							// session is ended. A positive count means the UID must stay valid for
							// the others.
							if(equipIDShareAll <= 0)
							{
								// 指定エリアの同一機器が存在していない場合
								_equipment.RecorderLogOff(networkErrorStatus);
							}
							else
							{
								// 指定エリアの同一機器が存在している場合
								_equipment.RecorderLogOffNotReleaseUId(networkErrorStatus);
							}
						}
						break;
				}
			}
			catch(Exception ex)
			{
				// Logged before the exception is passed on, so the detail is kept even if the
				// manager swallows it.
				APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.RecorderLogOffWithInfoShare() ★Exception ex=" + ex.ToString());
				if (locked)
				{
					// Covers a failure between WaitMutex and the release inside either branch, for
					// example a shared-memory call throwing.
					ReleaseMutex(memMutex);
				}

				// If ExceptionManager returns without throwing, the method simply ends and the
				// caller sees no failure.
				ExceptionManager.Instance.ThrowException(ex);		// この例外は、上位層にスローして処理を任せます
			}
		}

		/// <summary>
		/// Returns false for a null mutex and for an abandoned one, although in the abandoned case
		/// the thread does own the mutex. Every caller in this class ignores the result.
		/// </summary>
		private static bool WaitMutex(Mutex mutex)
		{
			try
			{
				if (mutex != null)
				{
					// WaitOne with no timeout blocks until the mutex is free, so a holder that
					// never releases stalls live start and stop here.
					return mutex.WaitOne();
				}
			}
			catch(AbandonedMutexException ex)
			{
				APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.WaitMutex() ex=" + ex.ToString());
			}

			return false;
		}

		/// <summary>
		/// Null is accepted and does nothing, matching WaitMutex. A release from a thread that does
		/// not own the mutex is not caught here and reaches the caller's catch block.
		/// </summary>
		private static void ReleaseMutex(Mutex mutex)
		{
			try
			{
				if (mutex != null)
				{
					mutex.ReleaseMutex();
				}
			}
			catch(AbandonedMutexException ex)
			{
				APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.ReleaseMutex() ex=" + ex.ToString());
			}
		}

		#region ILive Members

		/// <summary>
		/// Marks stop as locked, sets each control to Live and logs on through shared memory. It
		/// returns false on a hard logon failure before any control is touched. Otherwise it
		/// configures and starts each recorder control, or delegates camera-direct ones. It returns
		/// true even when a camera command was unavailable and that control was skipped.
		/// </summary>
		public bool StartLive(IVideoActiveX[] activeX, int screenNumber,
			SharedMemoryName shareMemName, int areaNo, Mutex memMutex, bool notStartSST)
		{
			//停止処理を一時ロック
			_equipment.IsStopPlay = true;

			int startTime = Environment.TickCount;						// [ms]
			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() Start ip=" + _equipment.HostName);
			// The null check comes after IsStopPlay is set, so a null array still leaves
			// IsStopPlay true.
			if (activeX == null)
			{
				throw new ArgumentNullException("activeX");
			}

			// プレビュー、閲覧ログイン情報共有メモリ処理
			#region プレビュー、閲覧ログイン情報共有メモリ処理
			for (int i = 0; i < activeX.Length; i++)
			{
				// Status is set to Live before logon and is not reverted when the method returns
				// false after a failed logon.
				activeX[i].Status = VideoActiveXStatus.Live;
			}
			// Clears the sleep flag on the status data, when present, before the logon and the
			// status polling start.
			if (_equipment.Status != null && _equipment.Status.Data != null)
			{
				_equipment.Status.Data.Sleep = false;
			}
			// areaNo is used here to find the local process, and each control's Tag selects its
			// slot within it.
			LogOnResult logOnResult = RecorderLogOnWithInfoShare(shareMemName, areaNo, memMutex, activeX);
			#endregion
			// A fresh logon and a reused shared UID both start status polling with the same
			// arguments; only the logon result passed in differs.
			if (logOnResult == LogOnResult.Success ||
				logOnResult == LogOnResult.HmSuccess)
			{
				// ステータスの取得を開始する
				_equipment.StartStatus(logOnResult, shareMemName, areaNo, memMutex, false);
			}
			else if(logOnResult == LogOnResult.HmNotRecordUid)
			{
				//ＵＩＤ未使用
				APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() レコーダＵＩＤ未使用");

				//ＵＩＤ未使用でログインをしていない場合はログオフをしない
				if (_equipment.IsAlive && _equipment.IsNoUseUID)
				{
					// An alive equipment running without a UID is left as it is, because this view
					// never logged on.
					APLog.PrintEx(PACKAGE_NAME, APLog.LogLevel.Debug, "ＵＩＤ無しステータス動作中のため停止しない");
				}
				else
				{
					// Normal status takes the default logoff branch, which clears the slot at
					// areaNo as passed in; it is not mapped through the process offsets the logon
					// used. Status polling then starts with the last argument true, and control
					// setup continues below.
					RecorderLogOffWithInfoShare(NetworkErrorStatus.Normal, shareMemName, areaNo, memMutex);
				}

				// ステータスの取得を開始する
				_equipment.StartStatus(logOnResult, shareMemName, areaNo, memMutex, true);
			}
			else
			{
				// Elapsed time is measured only for the log line before the early return.
				startTime = Environment.TickCount - startTime;
				APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() ★ログイン失敗=" + logOnResult.ToString());
				// The login-failure event is raised for every failed result, including the four
				// for which status polling is not started below.
				_equipment.FireNetworkErrorEvent(NetworkErrorStatus.LoginFailed, logOnResult);

				//セキュリティ不一致とIP不一致は画面表示をしない
				switch (logOnResult)
				{
					// SecureMisMatch and RestrictedIpAreaError skip status polling, as do
					// AuthenticationError and AuthenticationLock in the inner switch. Any other
					// failure still starts polling with the failed result.
					case LogOnResult.SecureMisMatch:
					case LogOnResult.RestrictedIpAreaError:
						break;
					default:
						switch (logOnResult)
						{
							case LogOnResult.AuthenticationError:	//webから認証エラー
							case LogOnResult.AuthenticationLock:	//webから認証ロック
								break;
							default:
						// ステータスの取得を開始する(ログイン失敗として)
						_equipment.StartStatus(logOnResult, shareMemName, areaNo, memMutex, false);
								break;
						}
						break;
				}

				APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() End ip=" + _equipment.HostName + ", time=" + startTime.ToString());
				return false;
			}

			// Only the JPEG path uses this value, divided by 10 with integer division. Example:
			// 150 gives a maximum view rate of 15, and any value under 10 gives 0.
			int frameRate = FrameRateCalculation.GetRecorderLiveRate(screenNumber, _equipment.AllFrameRate);

			for (int i = 0; i < activeX.Length; i++)
			{

				// A mismatched control throws in the middle of the loop, and controls earlier in
				// the array stay started.
				if (_equipment.EquipmentId != activeX[i].EquipmentId)
				{
					throw new ArgumentException("機器IDと一致しないActiveXが渡されました。");
				}

				APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() " +
					"Ch=" + activeX[i].ChannelNo.ToString() + ", LiveImageSorce=" +
					(_equipment.DisplayImage[activeX[i].CameraId] == 2 ? "Camera" : "Recorder")
					);

				// Camera-direct controls are started by the camera's own "Live" command with
				// notStartSST false and the unmapped areaNo. If that command is not Normal, the
				// control is skipped without an error.
				if (_equipment.DisplayImage[activeX[i].CameraId] == 2)
				{
					// カメラ直
					CommandInfo cameraCommandInfo = EquipmentManager.Instance.QueryCommand(activeX[i].CameraId, "Live");
					if (cameraCommandInfo.CommandStatus == CommandStatus.Normal)
					{
						((ILive)cameraCommandInfo.Command).StartLive(new IVideoActiveX[] {activeX[i]}, screenNumber,
							shareMemName, areaNo,	memMutex, false);
					}
				}
				else
				{
					AxWEBMEDIALib.AxWebMedia webVideoCtrl = (AxWEBMEDIALib.AxWebMedia)activeX[i].AxHost;
					short cameraChannel = activeX[i].ChannelNo;					// カメラチャンネル
                    // Equipment format codes map to setters as 1 JPEG, 2 MPEG4, 3 H264 and 5 H265.
                    // Any other code, 4 included, throws ArgumentException after earlier controls
                    // have already started.
                    int imageFormat = _equipment.ImageFormat[activeX[i].CameraId];
					switch	(imageFormat)
					{
						case 1:
							// JPEG gets the view-rate limit. The other setters set MaxViewRate to
							// 0 themselves.
							webVideoJpegSet(cameraChannel, webVideoCtrl, (frameRate / 10));
							break;
						case 2:
							webVideoMpegSet(cameraChannel, webVideoCtrl);
							break;
						case 3:
							webVideoH264Set(cameraChannel, webVideoCtrl, screenNumber);
							break;
                        case 5:
                            webVideoH265Set(cameraChannel, webVideoCtrl, screenNumber);
                            break;
						default:
							throw new ArgumentException("CompressType");
					}

					// With fish-eye decoding on, only a fit mode of 0 is replaced; any other fit
					// mode the control already has is kept before the crop is applied.
					if (activeX[i].FishEyeDecodeEnabled == 1)
					{
						if (activeX[i].ImageFitToControl == 0) // 0.:Fit to Window
						{
							activeX[i].ImageFitToControl = 2; // 2:60degree
						}
					
						_equipment.SetFishEyeCrop((WebMediaActiveX)activeX[i], false, true);
					}
					else
					{
						// 魚眼展開状態ではない場合、中間コーデックの最大レートを解除
						((WebMediaActiveX)activeX[i]).ClearFishEyeDecodeMaxRate();
					}

                    // The PcMorEnable flag and Monitor of the first control decide the decode mode
                    // for every control in the array, while layout and corridor type come from
                    // each control.
                    if (activeX[0].PcMorEnable == false)
                    {
					    webVideoCtrl.MPEG4DecMode = FrameRateCalculation.GetMpeg4DecModeForRecorder(screenNumber,
						    activeX[0].Monitor, activeX[i].LayoutType, activeX[i].QuoridorType);
                    }
                    else
                    {
                        //PC-MOR利用時用
                        //PCMORがON（１）ならMPEG4DecMode=2　OFF（０）なら MPEG4DecMode＝０
                        if (PCMORComponent.Instance.PcMorFrameRate == 1)
                        {
                            // With PcMorEnable set, the decode mode depends only on the
                            // PcMorFrameRate flag: 2 when it is 1, and 0 for any other value.
                            webVideoCtrl.MPEG4DecMode = 2;
                        }
                        else
                        {
                            webVideoCtrl.MPEG4DecMode = 0;
                        }
                    }
					// Dot-by-dot sizing needs the first control's DotByDotMode to be 1 and a
					// screen count no larger than the DotByDot_PanelNumber constant. Example: with
					// that constant at 4, a 9-screen layout falls to the fixed sizes below.
					if (activeX[0].DotByDotMode == 1 &&
						ConstantManager.Instance.GetAsInt("DotByDot_PanelNumber") >= screenNumber)
					{
						// ドットバイドット
						if (imageFormat == 5)
						{
							// H265 gets its own dot-by-dot width and height from
							// DecodeSizeCalculation; every other format uses the H264/MPEG4 table.
							webVideoCtrl.MPEG4DecWidth = DecodeSizeCalculation.GetDecWidth(screenNumber,
								DecodeSizeCalculation.DotByDot.DotByDot,
								activeX[i].LayoutType,
								activeX[i].QuoridorType,
								DecodeSizeCalculation.ImageFormat.H265);
							webVideoCtrl.MPEG4DecHeight = DecodeSizeCalculation.GetDecHeight(screenNumber,
								DecodeSizeCalculation.DotByDot.DotByDot,
								activeX[i].LayoutType,
								activeX[i].QuoridorType,
								DecodeSizeCalculation.ImageFormat.H265);
						}
						else
						{
							// JPEG and MPEG4 controls also take the H264_MPEG4 entry, since only
							// format 5 is treated differently.
							webVideoCtrl.MPEG4DecWidth = DecodeSizeCalculation.GetDecWidth(screenNumber,
								DecodeSizeCalculation.DotByDot.DotByDot,
								activeX[i].LayoutType, activeX[i].QuoridorType,
								DecodeSizeCalculation.ImageFormat.H264_MPEG4);
							webVideoCtrl.MPEG4DecHeight = DecodeSizeCalculation.GetDecHeight(screenNumber,
								DecodeSizeCalculation.DotByDot.DotByDot,
								activeX[i].LayoutType, activeX[i].QuoridorType,
								DecodeSizeCalculation.ImageFormat.H264_MPEG4);
						}
						// Dot-by-dot view is switched on only in this branch. EleZoom is not
						// touched here, so it keeps any earlier value.
						webVideoCtrl.DotByDotView(1);
					}
					else
					{
                        // Single-screen views, and 3-screen popup areas not of the corridor type,
                        // get the large decode size. Example: screen 3 popup with corridor type
                        // goes to the else branch and gets 1280x1920.
                        if (screenNumber == 1
                            || (screenNumber == 3
                                && activeX[i].LayoutType == AreaLayoutType.Popup
                                && activeX[i].QuoridorType != AreaQuoridorType.QuoridorType
                           ))
						{
							// 画面数が１の場合
							webVideoCtrl.MPEG4DecWidth = 2992;
							// 2992x2992 is the default large size. It is raised to 4000x4000 only
							// when every condition below holds.
							webVideoCtrl.MPEG4DecHeight = 2992;
                            
                            //推奨起動時のGPUによる拡大縮小レスポンスを向上させる為の対処
                            int decodeMode;
                            if (imageFormat == 5)
                            {
                                // H265 reads its own registry decode mode, while all other formats
                                // share the DecodeMode key.
                                decodeMode = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "H265DecodeMode");
                            }
                            else
                            {
                                decodeMode = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "DecodeMode");
                            }
                            // All four must hold: decode mode 1, an OS version check of 1 or more,
                            // a 64-bit OS, and a memory check of 1 or more. If any fails, the 2992
                            // size stays.
                            if (decodeMode == 1
                             && ConstantManager.Instance.CheckOSVersion(ConstantManager.Instance.GetAsString("QSVEnableVersion")) >= 1 
                             && (Environment.Is64BitOperatingSystem == true)
                             && ConstantManager.Instance.CheckTotalVisibleMemorySize(ConstantManager.Instance.GetAsString("EnhancedModeEnableMemory")) >= 1)
                            {
                                webVideoCtrl.MPEG4DecWidth = 4000;
                                webVideoCtrl.MPEG4DecHeight = 4000;
                            }
						}
						else
						{
							// 画面数が１以外の場合
							webVideoCtrl.MPEG4DecWidth = 1280;
							// 1280x960 is the fallback and is overwritten for the cases below.
							// Traced: screen 2 gives 2048x2048; screen 4 with corridor type gives
							// 1280x1920 because that test comes first; screen 4 otherwise gives
							// 1920x1280; screen 9 stays 1280x960; screen 25 or more gives 320x320.
							webVideoCtrl.MPEG4DecHeight = 960;

							if (screenNumber == 2)
							{
								// Screen 2 skips every other size rule, whatever the layout or
								// corridor type.
								webVideoCtrl.MPEG4DecWidth = 2048;
								webVideoCtrl.MPEG4DecHeight = 2048;
							}
							else
							{
								// The corridor-type test is checked before the 4-screen test, so a
								// 4-screen corridor area gets the portrait size, not the landscape
								// one.
								if((screenNumber==3 || screenNumber==4 || screenNumber==5 ||
									screenNumber==6 || screenNumber==7)
									&& activeX[i].QuoridorType ==
										AreaQuoridorType.QuoridorType)
								{
									webVideoCtrl.MPEG4DecWidth = 1280;
									webVideoCtrl.MPEG4DecHeight = 1920;
								}
								else
								if(screenNumber==4 ||
									(screenNumber==7 && activeX[i].LayoutType == AreaLayoutType.Popup
									&& activeX[i].QuoridorType != AreaQuoridorType.QuoridorType)
									|| (screenNumber==10 && activeX[i].LayoutType == AreaLayoutType.Popup)
									|| (screenNumber==13 && activeX[i].LayoutType == AreaLayoutType.Popup))
								{
									// Screens 7, 10 and 13 reach the landscape size only as popup
									// areas; screen 7 must also not be the corridor type.
									webVideoCtrl.MPEG4DecWidth = 1920;
									webVideoCtrl.MPEG4DecHeight = 1280;
								}
								else if (screenNumber >= 25)
								{
									// ２５画面以上はPreview画面の縮小表示サイズ
									webVideoCtrl.MPEG4DecWidth = 320;
									// Any count of 25 or more not matched above gets 320x320.
									// Counts such as 9 or 16 keep 1280x960.
									webVideoCtrl.MPEG4DecHeight = 320;
								}
							}
						}
						// Dot-by-dot view is switched off and electronic zoom set to 1 only on
						// this branch.
						webVideoCtrl.DotByDotView(0);
						webVideoCtrl.EleZoom = 1;
					}
					// Audio mode and recorder type are reset first, so a control reused from an
					// audio view starts without audio unless the next test turns it on.
					webVideoCtrl.AudioMode = 0;				// [normal mode]
					webVideoCtrl.RecorderType = 0;				// [recorder mode]


					// 音声取得設定
					if (activeX[i].AudioPossibleScreen && _equipment.AudioSetting)
					{
						// Audio is turned on only when the control's screen allows audio and the
						// equipment's audio setting is on. Bit rate and interval then come from
						// the per-camera tables.
						webVideoCtrl.AudioMode = 1;						// [音声取得mode]
						webVideoCtrl.Mute = activeX[i].MuteLevel;
						webVideoCtrl.Volume = activeX[i].VolumeLevel;
						webVideoCtrl.VoiceBitRate = _equipment.AudioBitrate[activeX[i].CameraId] ;	// [ﾋﾞｯﾄﾚｰﾄ]
						webVideoCtrl.VoiceInterval = _equipment.AudioInterval[activeX[i].CameraId] ;	// [間隔]
						webVideoCtrl.VoiceFormat = 6;					// [音声ﾌｫｰﾏｯﾄ]
						webVideoCtrl.VoiceBuffer = 500;					// [保持時間]
					}

					// カメラカタログとパターンを渡して、デコーダタイプを取得する
					webVideoCtrl.H264DecoderType = DecodeSizeCalculation.GetH264DecoderType(
						_equipment.CameraDispCatalogName[activeX[i].CameraId],
						screenNumber,
						activeX[i].LayoutType,
						_equipment.CameraBaseCatalogName[activeX[i].CameraId]);

                    // The HEVC decoder type is set only in this overload. The overload without
                    // shared memory leaves the control's earlier value.
                    webVideoCtrl.HEVCDecoderType = DecodeSizeCalculation.GetH265DecoderType(
                        _equipment.CameraDispCatalogName[activeX[i].CameraId],
                        _equipment.CameraBaseCatalogName[activeX[i].CameraId]);

					// デコードバッファの段数を取得する
                    if (imageFormat == 5)
                    {
                        // H265
					    webVideoCtrl.DecodeBufferCount = DecodeSizeCalculation.GetDecodeBufferCount(
						    screenNumber,
						    webVideoCtrl.MPEG4FluctionCtrl,
						    webVideoCtrl.H264DecoderType,
						    _equipment.InternetModeSetting,
                            DecodeSizeCalculation.ImageFormat.H265);
                    }
                    else
                    {
                        // The buffer count reads back the H264DecoderType chosen just above and
                        // the control's current MPEG4FluctionCtrl, so moving the decoder selection
                        // below this line would change the count.
                        webVideoCtrl.DecodeBufferCount = DecodeSizeCalculation.GetDecodeBufferCount(
                            screenNumber,
                            webVideoCtrl.MPEG4FluctionCtrl,
                            webVideoCtrl.H264DecoderType,
                            _equipment.InternetModeSetting);
                    }
					//4K2K通常モードの設定
					if (_equipment.InternetModeSetting == false &&
						_equipment.CameraCatalogName[activeX[i].CameraId] == "CAMERA_4K2K")
					{
						//バッファ数
						webVideoCtrl.ReceiveWaitTime = 
							ConstantManager.Instance.GetAsInt("4K2KCameraReceiveBufferTime");
					}
					else if (_equipment.InternetModeSetting == false &&
						(_equipment.CameraCatalogName[activeX[i].CameraId] == "MULTISENSOR_CAMERA" ||
						_equipment.CameraCatalogName[activeX[i].CameraId] == "RADAR"))
					{
						//バッファ数
						webVideoCtrl.ReceiveWaitTime = 
							ConstantManager.Instance.GetAsInt("MultiSensorCameraReceiveBufferTime");
					}
					else
					{
						// デコードバッファの時間を取得する
						webVideoCtrl.ReceiveWaitTime = DecodeSizeCalculation.GetReceiveWaitTime(
							screenNumber,
							webVideoCtrl.MPEG4FluctionCtrl,
							webVideoCtrl.H264DecoderType,
							_equipment.InternetModeSetting);
					}

					// デバッグ用に出力
					APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() "
						+ "画面数：" + screenNumber.ToString()
						+ ", H264DecoderType = " + webVideoCtrl.H264DecoderType.ToString()
						+ ", MPEG4FluctionCtrl=" + webVideoCtrl.MPEG4FluctionCtrl.ToString());
					APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() "
						+ "DecodeBufferCount = " + webVideoCtrl.DecodeBufferCount.ToString());
					APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() "
						+ "ReceiveWaitTime = " + webVideoCtrl.ReceiveWaitTime.ToString());
					// These URLs are emptied on every start, so no value left from an earlier
					// start on this control is used with the new stream.
					webVideoCtrl.H264PullUrl ="";
					webVideoCtrl.HTTPPullUrl="";
					webVideoCtrl.MPEG4PullUrl ="";
					webVideoCtrl.AudioHealthCheckUrl = "";
					webVideoCtrl.HealthCheckUrl = "";
                    // NetworkMic設定
                    if (_equipment.AudioSetting && ((WebMediaActiveX)webVideoCtrl).AudioPossibleScreen
                        && _equipment.MicInfo[activeX[i].CameraId].CheckNetworkMicLinkageCamera()
                        && _equipment.ImageFormat[activeX[i].CameraId] != 1)        //JPEGはデコードしない
                    {
                        // Network mic linkage needs audio on, an audio-capable screen, a linked
                        // mic for the camera and a format other than 1. Extracted audio is cleared
                        // before the noise reduction setting is applied.
                        activeX[i].UsedNetworkMic = true;
                        _equipment.MicInfo[activeX[i].CameraId].SetNetworkMicCommon(webVideoCtrl);
                        ExtractionAudioManager.Instance.ClearExtractionAudio(activeX[i]);
                        ExtractionAudioManager.Instance.SetPrevNoiseReduction(activeX[i], activeX[i].CameraId);
                    }


					////ハーフトーン有効/無効設定
					if (activeX[0].HalfTone == 1)
					{
						//ハーフトーン有効設定
						webVideoCtrl.InterpolationMode = 5;
					}
					else
					{
						//ハーフトーン無効設定
						webVideoCtrl.InterpolationMode = 0;
					}

                    webVideoCtrl.SleepChkTime = 0;//エラー画像オブジェクトを生成してRepeatを止め、ffmpegを２秒downにするようにデフォルトに戻した。

					
					//■NetworkMicとの連携
					((WebMediaActiveX)webVideoCtrl).OutputWebMediaProperty();

					//2013/12/19追加　M-JPEGプリライトの際に、同じPCモード閲覧で始めて表示する機器直を起動操作すると、
					//MORのみMOR画像（起動時に初回学習が始まってしまう。）場合次第で、内部アボートといったバグを誘発する。
					DateTime curTime = DateTime.UtcNow;
					//最終再生タイムがnullでなく、初回学習モードがログイン時に、続き（パラメータ０）と設定されていて、
					//続き学習が有効である間に、続き時間が切れていない場合は、初回学習モードには入らない。
					if(activeX[i].MORInitialLearnMode == 2
                        && activeX[i].PcMorEnable  //PCモード時のみ
						&& activeX[i].LastTimePlay != null
						&& ((curTime > activeX[i].LastTimePlay.Gmt.AddMinutes(PCMORComponent.Instance.PC_MOR_CONTINUATION_LEARN_TIME))
						|| (curTime < activeX[i].LastTimePlay.Gmt.AddMinutes(PCMORComponent.Instance.PC_MOR_CONTINUATION_LEARN_TIME * -1))))
					{
						// Initial learning restarts only in mode 2 with PcMorEnable set and a
						// recorded last play time. The current UTC time must also lie outside plus
						// or minus the continuation minutes from it. Example: a window of 10, last
						// play 15 minutes ago, gives a restart; 5 minutes ago it is skipped; a
						// clock 15 minutes behind also restarts.
						activeX[i].StartMORInitialLearn();
						// The raw image size at the moment learning starts is kept, so later code
						// on the control can compare against it.
						activeX[i].prevMorLearnImageWidth = activeX[i].RawImageWidth;
						activeX[i].prevMorLearnImageHeight = activeX[i].RawImageHeight;
					}

					//SSL Enable/Disable
					if(_equipment.ChildType == "Camera")
					{
						// With ChildType "Camera", SSL follows the per-camera list. A camera
						// missing from the list leaves IgnoreSSLError and both RTSP schemes as
						// they were.
						if (_equipment.SslList.ContainsKey(activeX[i].CameraId))
						{
							if (_equipment.SslList[activeX[i].CameraId])
							{
								// Bit 0 of SslPlocyMode decides: policy 3 gives IgnoreSSLError 0,
								// and policy 2 gives 1. Both RTSP schemes are set to 1 either way.
								webVideoCtrl.IgnoreSSLError = (CgiSender.Instance.SslPlocyMode & 1) == 1 ? 0 : 1;	//証明書を確認しない設定なら無認証を許可する
								webVideoCtrl.RTSPScheme = 1;
								webVideoCtrl.RTSPSchemeAudio = 1;
							}
							else
							{
								webVideoCtrl.IgnoreSSLError = 0;	//無認証を許可しない
								webVideoCtrl.RTSPScheme = 0;
								webVideoCtrl.RTSPSchemeAudio = 0;
							}
						}
					}
					else
					{
						if (_equipment.SslFlag)
						{
							webVideoCtrl.IgnoreSSLError = (CgiSender.Instance.SslPlocyMode & 1) == 1 ? 0 : 1;	//証明書を確認しない設定なら無認証を許可する
							webVideoCtrl.RTSPScheme = 1;
							webVideoCtrl.RTSPSchemeAudio = 1;
						}
						else
						{
							webVideoCtrl.IgnoreSSLError = 0;	//無認証を許可しない
							webVideoCtrl.RTSPScheme = 0;
							webVideoCtrl.RTSPSchemeAudio = 0;
						}
					}

					webVideoCtrl.SDRecorderMode = 0;//SDレコーダモード無効にする

					//暗号化設定
					if (_equipment.CipherList.ContainsKey(activeX[i].CameraId))
					{
						// A camera missing from CipherList leaves the AES password untouched, as
						// does an encrypted camera with no key in CipherKeyList. Only an entry
						// marked false clears the password.
						if (_equipment.CipherList[activeX[i].CameraId])
						{
							//暗号化されている場合は、暗号化部品に暗号キーを設定する
							if (_equipment.CipherKeyList.ContainsKey(activeX[i].CameraId))
							{
								webVideoCtrl.SetAESPassword(_equipment.CipherKeyList[activeX[i].CameraId]);
							}
						}
						else
						{
							//暗号化されていない場合は、暗号化部品には暗号キーを設定しない
							webVideoCtrl.SetAESPassword("");
						}
					}

					// タイムアウト検出
					APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() "
						+ "axWebMedia.StartLive() Start");
					int startTimeOut = System.Environment.TickCount;

					// The start may change the control's UDP port. A changed port is reported to
					// RandomUdpPort so later port picks know the current one.
					int oldPort = webVideoCtrl.UDPPort;
					// The delay applies only when notStartSST is true and the constant is
					// positive. It runs on the calling thread for each recorder control. Example:
					// 200 ms with four recorder controls adds 800 ms.
					int waittime = ConstantManager.Instance.GetAsInt("StartLiveWaitTime");//画面立ち上げ時のAxWebMedia.StartLive()直前にsleepを入れる
					if (notStartSST && waittime > 0) //状態遷移中のみ
					{
						Thread.Sleep(waittime);
					}
					// ライブ開始
					((WebMediaActiveX)webVideoCtrl).StartLiveEx(
						_equipment.CameraDispCatalogName[activeX[i].CameraId]);

					// JPEG does not assign a UDP port in its setter, so there a change comes only
					// from StartLiveEx itself.
					int newPort = webVideoCtrl.UDPPort;
                    if (oldPort != newPort)
                    {
                        RandomUdpPort.SetCurPort(newPort);
                    }

					// タイムアウト検出
					startTimeOut = System.Environment.TickCount - startTimeOut;
					// Health is set to normal after each control starts, which is what StopLive
					// later checks to choose a normal stop over a forced one.
					APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() "
						+ "axWebMedia.StartLive() End time=" + startTimeOut.ToString());

					// 正常に開始
					_equipment.HealthCheckResult = HealthCheckStatus.NORMAL;
					
					// Camera control is considered only for single-screen views with the control
					// permission, or with ElZoomNoPermissionCheck set to 1, and only when the
					// first control is not in dot-by-dot mode.
					if (screenNumber == 1)
					{
                        if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_CONTROL) || _equipment.ElZoomNoPermissionCheck == 1)
                        {
						    if (activeX[0].DotByDotMode != 1)
						    {
							    bool cameraControlEnable = false;
							    if (activeX[i].Monitor == 0 || ConstantManager.Instance.GetAsInt("LiveMonitorPTZEnable") != 0)
							    {
								    if(activeX[i].Sequence == false)
								    {
									    if (ConstantManager.Lineup == ConstantManager.MyProduct.ASR300
										    || (ConstantManager.Lineup == ConstantManager.MyProduct.ASM20
										    && ConstantManager.Instance.GetAsInt("ASM20PTZEnable") != 0))
									    {
										    cameraControlEnable = true;
										    //PTZ有効
										    APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() "
											    + "カメラ操作可能");

                                            // Camera details are read from the database by camera
                                            // ID. A null model turns drag zoom and VMD off.
                                            CameraModel cameraModel = null;
                                            ASDBRemoteObjectWrapper.GetCameraInfo(activeX[i].CameraId, ref cameraModel);

                                            if (cameraModel != null)
                                            {
                                                // Drag zoom needs one of: drag-zoom support by
                                                // display or base catalog together with the control
                                                // permission, or fixed electronic zoom on the first
                                                // lineup. In every case neither catalog name may
                                                // support fish-eye.
                                                if (((CapabilityInfoCommon.CheckDragZoomFunction(cameraModel.DispCatalogName, cameraModel.VersionNo)
                                                    && PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_CONTROL))

                                                    || (CapabilityInfoCommon.CheckDragZoomFunction(cameraModel.BaseCatalogName, cameraModel.VersionNo)
                                                    && PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_CONTROL))

                                                    || (activeX[i].FixedEleZoomEnable
                                                    && ConstantManager.Lineup == ConstantManager.MyProduct.ASR300))
                                                    && CapabilityInfoCommon.CheckFishEyeFunction(cameraModel.DispCatalogName, cameraModel.VersionNo) == false
                                                    && CapabilityInfoCommon.CheckFishEyeFunction(cameraModel.BaseCatalogName, cameraModel.VersionNo) == false)
												{
													//ドラッグズーム有効
													activeX[i].DragZoomEnable = true;
													// VMDのコントロールできないため 
													webVideoCtrl.VmdEnable = 1;
													// The area limit depends only on the product lineup:
													// 2 for the second product and 1 for all others.
													if(ConstantManager.Lineup == ConstantManager.MyProduct.ASM20)
                                                     {
                                                         webVideoCtrl.VMDAreaMax = 2;
                                                     }else{
                                                         webVideoCtrl.VMDAreaMax = 1;
                                                     }
                                                }
                                                else
                                                {
                                                    //ドラッグズーム無効
                                                    activeX[i].DragZoomEnable = false;
                                                    webVideoCtrl.VmdEnable = 0;
                                                    webVideoCtrl.VMDAreaMax = 0;
                                                }
                                            }
                                            else
                                            {
                                                //ドラッグズーム無効
                                                activeX[i].DragZoomEnable = false;
                                                webVideoCtrl.VmdEnable = 0;
                                                webVideoCtrl.VMDAreaMax = 0;
                                            }
									    }
								    }
							    }
							    // When control is not enabled, VMD and drag zoom are turned off,
							    // but VMDAreaMax keeps its earlier value.
							    if (!cameraControlEnable)
							    {
								    // PTZ無効またはその他
								    APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() "
									    + "カメラ操作不可");
								    webVideoCtrl.VmdEnable = 0;
								    //ドラッグズーム無効
								    activeX[i].DragZoomEnable = false;
							    }
							    // The VMD area pattern is set for every single-screen view that
							    // passed the permission and dot-by-dot checks, whether control was
							    // enabled or not.
							    webVideoCtrl.SetVMDAreaPattern(0, 1, 0, 0);
						    }
                        }
					}
				}
			}

			// TickCount subtraction in int stays correct across one wrap of the counter.
			int	elapsedTime = Environment.TickCount - startTime;
			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() End ip=" + _equipment.HostName + ", time=" + elapsedTime.ToString());

			return true;
		}

		/// <summary>
		/// Same start flow without shared memory. It logs on directly only when some control shows
		/// DisplayImage 1; otherwise it ends any recorder session at once and continues. Decode
		/// size always comes from DecodeSizeCalculation without dot-by-dot. Camera control needs
		/// the control permission, with no override.
		/// </summary>
		public bool StartLive(IVideoActiveX[] activeX, int screenNumber)
		{
			//停止処理を一時ロック
			_equipment.IsStopPlay = true;

			int startTime = Environment.TickCount;						// [ms]
			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() Start ip=" + _equipment.HostName);
			if (activeX == null)
			{
				throw new ArgumentNullException("activeX");
			}

			if (_equipment.Status != null && _equipment.Status.Data != null)
			{
				_equipment.Status.Data.Sleep = false;
			}

			// レコーダにログオン
			bool checkDispImageCameraImage = false;
			// Each control is set to Live here, before logon, and this is not undone when logon
			// fails.
			for(int index=0;index<activeX.Length;index++)
			{
				activeX[index].Status = VideoActiveXStatus.Live;
				// Only an exact value of 1 requires logon here, while the shared-memory overload
				// counts any value other than 2.
				if (_equipment.DisplayImage[activeX[index].CameraId] == 1)
				{
					// レコーダ画像のみ
					checkDispImageCameraImage = true;
				}
			}
			LogOnResult logOnResult;
			if (checkDispImageCameraImage)
			{
				// No shared UID is looked up, so this call always makes its own logon.
				logOnResult = _equipment.RecorderLogOn(LogOnCondition.SimpleMode);
			}
			else
			{
				// カメラ直は、ログオフ状態のチェックを行わない
				logOnResult = LogOnResult.HmNotRecordUid;
			}
			if (logOnResult == LogOnResult.Success ||
				logOnResult == LogOnResult.HmSuccess)
			{
				// ステータスの取得を開始する
				_equipment.StartStatus(logOnResult);
			}
			else if(logOnResult == LogOnResult.HmNotRecordUid)
			{
				//ＵＩＤ未使用
				APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() レコーダＵＩＤ未使用");
				// With no recorder-image control, any recorder session is ended before the
				// camera-direct controls start, and no status polling is started.
				_equipment.RecorderLogOff(NetworkErrorStatus.Normal);
			}
			else
			{
				// A failed logon starts status polling with the failed result and returns before
				// any control is configured.
				startTime = Environment.TickCount - startTime;
				APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() ★ログイン失敗=" + logOnResult.ToString());
				_equipment.FireNetworkErrorEvent(NetworkErrorStatus.LoginFailed, logOnResult);
				// ステータスの取得を開始する(ログイン失敗として)
				_equipment.StartStatus(logOnResult);
				APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() End ip=" + _equipment.HostName + ", time=" + startTime.ToString());
				return false;
			}

			// Used only by the JPEG setter, divided by 10 as in the other overload.
			int frameRate = FrameRateCalculation.GetRecorderLiveRate(screenNumber, _equipment.AllFrameRate);

			for (int i = 0; i < activeX.Length; i++)
			{

				// A mismatch throws partway through, and controls already started are left
				// running.
				if (_equipment.EquipmentId != activeX[i].EquipmentId)
				{
					throw new ArgumentException("機器IDと一致しないActiveXが渡されました。");
				}

				APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() " +
					"Ch=" + activeX[i].ChannelNo.ToString() + ", LiveImageSorce=" +
					(_equipment.DisplayImage[activeX[i].CameraId] == 2 ? "Camera" : "Recorder")
					);

				// Camera-direct controls use the camera's two-argument StartLive, so no
				// shared-memory slot is written for them.
				if (_equipment.DisplayImage[activeX[i].CameraId] == 2)
				{
					// カメラ直
					CommandInfo cameraCommandInfo = EquipmentManager.Instance.QueryCommand(activeX[i].CameraId, "Live");
					if (cameraCommandInfo.CommandStatus == CommandStatus.Normal)
					{
						((ILive)cameraCommandInfo.Command)
							.StartLive(new IVideoActiveX[] {activeX[i]}, screenNumber);
					}
				}
				else
				{
					AxWEBMEDIALib.AxWebMedia webVideoCtrl = (AxWEBMEDIALib.AxWebMedia)activeX[i].AxHost;
					short cameraChannel = activeX[i].ChannelNo;					// カメラチャンネル

					// Same code mapping as the other overload: 1, 2, 3 and 5 pick a setter, and
					// anything else throws.
					int imageFormat = _equipment.ImageFormat[activeX[i].CameraId];
					switch	(imageFormat)
					{
						case 1:
							webVideoJpegSet(cameraChannel, webVideoCtrl, (frameRate / 10));
							break;
						case 2:
							webVideoMpegSet(cameraChannel, webVideoCtrl);
							break;
						case 3:
							webVideoH264Set(cameraChannel, webVideoCtrl,screenNumber);
							break;
						case 5:
							webVideoH265Set(cameraChannel, webVideoCtrl,screenNumber);
							break;
						default:
							throw new ArgumentException("CompressType");
					}

					// Every format except 5 uses the H264/MPEG4 size table.
					DecodeSizeCalculation.ImageFormat imageType = DecodeSizeCalculation.ImageFormat.H264_MPEG4;
					if (imageFormat == 5)
					{
						imageType = DecodeSizeCalculation.ImageFormat.H265;
					}

					// Sizing here never uses dot-by-dot and has no fixed large sizes; the whole
					// choice is made by DecodeSizeCalculation.
					webVideoCtrl.MPEG4DecWidth = DecodeSizeCalculation.GetDecWidth(
						screenNumber, 
						DecodeSizeCalculation.DotByDot.None,
						activeX[i].LayoutType,
						activeX[i].QuoridorType,
						imageType);
					webVideoCtrl.MPEG4DecHeight = DecodeSizeCalculation.GetDecHeight(
						screenNumber, 
						DecodeSizeCalculation.DotByDot.None,
						activeX[i].LayoutType,
						activeX[i].QuoridorType,
						imageType);

                    //PCMORを使用しない
                    if (activeX[0].PcMorEnable == false)
                    {
					    // The decode mode depends on the first control's flags, as in the other
					    // overload.
					    webVideoCtrl.MPEG4DecMode = FrameRateCalculation.GetMpeg4DecModeForRecorder(screenNumber,
						    activeX[0].Monitor, activeX[i].LayoutType, activeX[i].QuoridorType);
                    }
                    else
                    {
                        //PC-MOR利用時用
                        //PCMORがON（１）ならMPEG4DecMode=2　OFF（０）なら MPEG4DecMode＝０
                        if (PCMORComponent.Instance.PcMorFrameRate == 1)
                        {
                            webVideoCtrl.MPEG4DecMode = 2;
                        }
                        else
                        {
                            webVideoCtrl.MPEG4DecMode = 0;
                        }
                    }
					// Electronic zoom is reset to 1 for every recorder control here, since this
					// overload has no dot-by-dot path.
					webVideoCtrl.EleZoom = 1;
					webVideoCtrl.AudioMode = 0;				// [normal mode]
					webVideoCtrl.RecorderType = 0;				// [recorder mode]
					// 音声取得設定
					if (activeX[i].AudioPossibleScreen && _equipment.AudioSetting)
					{
						// Audio needs the control's audio-capable screen and the equipment
						// setting, the same test as in the other overload.
						webVideoCtrl.AudioMode = 1;						// [音声取得mode]
						webVideoCtrl.Mute = activeX[i].MuteLevel;
						webVideoCtrl.Volume = activeX[i].VolumeLevel;
						webVideoCtrl.VoiceBitRate = _equipment.AudioBitrate[activeX[i].CameraId] ;	// [ﾋﾞｯﾄﾚｰﾄ]
						webVideoCtrl.VoiceInterval = _equipment.AudioInterval[activeX[i].CameraId] ;	// [間隔]
						webVideoCtrl.VoiceFormat = 6;					// [音声ﾌｫｰﾏｯﾄ]
						webVideoCtrl.VoiceBuffer = 500;					// [保持時間]
					}
					// カメラカタログとパターンを渡して、デコーダタイプを取得する
					webVideoCtrl.H264DecoderType = DecodeSizeCalculation.GetH264DecoderType(
						_equipment.CameraDispCatalogName[activeX[i].CameraId],
						screenNumber,
						activeX[i].LayoutType,
						_equipment.CameraBaseCatalogName[activeX[i].CameraId]);

					// デコードバッファの段数を取得する
					if (imageFormat == 5)
					{
						// H265 buffer count, which reads the H264DecoderType chosen just above.
						webVideoCtrl.DecodeBufferCount = DecodeSizeCalculation.GetDecodeBufferCount(
							screenNumber,
							webVideoCtrl.MPEG4FluctionCtrl,
							webVideoCtrl.H264DecoderType,
							_equipment.InternetModeSetting,
							DecodeSizeCalculation.ImageFormat.H265);
					}
					else
					{
					// All other formats use the four-argument buffer count; the decoder type must
					// be set before this line.
					webVideoCtrl.DecodeBufferCount = DecodeSizeCalculation.GetDecodeBufferCount(
						screenNumber,
						webVideoCtrl.MPEG4FluctionCtrl,
						webVideoCtrl.H264DecoderType,
						_equipment.InternetModeSetting);
					}
					//4K2K通常モードの設定
					if (_equipment.InternetModeSetting == false &&
						_equipment.CameraCatalogName[activeX[i].CameraId] == "CAMERA_4K2K")
					{
						//バッファ数
						webVideoCtrl.ReceiveWaitTime = 
							ConstantManager.Instance.GetAsInt("4K2KCameraReceiveBufferTime");
					}
					else if (_equipment.InternetModeSetting == false &&
						(_equipment.CameraCatalogName[activeX[i].CameraId] == "MULTISENSOR_CAMERA" ||
						_equipment.CameraCatalogName[activeX[i].CameraId] == "RADAR"))
					{
						//バッファ数
						webVideoCtrl.ReceiveWaitTime = 
							ConstantManager.Instance.GetAsInt("MultiSensorCameraReceiveBufferTime");
					}
					else
					{
						// デコードバッファの時間を取得する
						webVideoCtrl.ReceiveWaitTime = DecodeSizeCalculation.GetReceiveWaitTime(
							screenNumber,
							webVideoCtrl.MPEG4FluctionCtrl,
							webVideoCtrl.H264DecoderType,
							_equipment.InternetModeSetting);
					}

					// These URLs are emptied so no earlier value reaches the new stream.
					webVideoCtrl.H264PullUrl ="";
					webVideoCtrl.HTTPPullUrl="";
					webVideoCtrl.MPEG4PullUrl ="";
					webVideoCtrl.AudioHealthCheckUrl = "";
					webVideoCtrl.HealthCheckUrl = "";

					// NetworkMic設定
					if (_equipment.AudioSetting && ((WebMediaActiveX)webVideoCtrl).AudioPossibleScreen
						   && _equipment.MicInfo[activeX[i].CameraId].CheckNetworkMicLinkageCamera()
						   && _equipment.ImageFormat[activeX[i].CameraId] != 1)        //JPEGはデコードしない
					{
						// Needs a linked network mic and a format other than 1.
						activeX[i].UsedNetworkMic = true;
						_equipment.MicInfo[activeX[i].CameraId].SetNetworkMicCommon(webVideoCtrl);
						ExtractionAudioManager.Instance.ClearExtractionAudio(activeX[i]);
						ExtractionAudioManager.Instance.SetPrevNoiseReduction(activeX[i], activeX[i].CameraId);
					}

					////ハーフトーン有効/無効設定
					if (activeX[0].HalfTone == 1)
					{
						//ハーフトーン有効設定
						webVideoCtrl.InterpolationMode = 5;
					}
					else
					{
						//ハーフトーン無効設定
						webVideoCtrl.InterpolationMode = 0;
					}

					// NetworkMicとの連携
					((WebMediaActiveX)webVideoCtrl).OutputWebMediaProperty();

					//SSL Enable/Disable
					if(_equipment.ChildType == "Camera")
					{
						// A camera missing from SslList leaves the SSL settings unchanged.
						if (_equipment.SslList.ContainsKey(activeX[i].CameraId))
						{
							if (_equipment.SslList[activeX[i].CameraId])
							{
								webVideoCtrl.IgnoreSSLError = (CgiSender.Instance.SslPlocyMode & 1) == 1 ? 0 : 1;	//証明書を確認しない設定なら無認証を許可する
								webVideoCtrl.RTSPScheme = 1;
								webVideoCtrl.RTSPSchemeAudio = 1;
							}
							else
							{
								webVideoCtrl.IgnoreSSLError = 0;	//無認証を許可しない
								webVideoCtrl.RTSPScheme = 0;
								webVideoCtrl.RTSPSchemeAudio = 0;
							}
						}

					}
					else
					{
						if (_equipment.SslFlag)
						{
							// Bit 0 of SslPlocyMode picks IgnoreSSLError, as in the other
							// overload.
							webVideoCtrl.IgnoreSSLError = (CgiSender.Instance.SslPlocyMode & 1) == 1 ? 0 : 1;	//証明書を確認しない設定なら無認証を許可する
							webVideoCtrl.RTSPScheme = 1;
							webVideoCtrl.RTSPSchemeAudio = 1;
						}
						else
						{
							webVideoCtrl.IgnoreSSLError = 0;	//無認証を許可しない
							webVideoCtrl.RTSPScheme = 0;
							webVideoCtrl.RTSPSchemeAudio = 0;
						}
					}
					//暗号化設定
					webVideoCtrl.SDRecorderMode = 0;//SDレコーダモード無効にする

					// Same cipher rules: a camera not in CipherList is left untouched.
					if (_equipment.CipherList.ContainsKey(activeX[i].CameraId))
					{
						if (_equipment.CipherList[activeX[i].CameraId])
						{
							//暗号化されている場合は、暗号化部品に暗号キーを設定する
							if (_equipment.CipherKeyList.ContainsKey(activeX[i].CameraId))
							{
								webVideoCtrl.SetAESPassword(_equipment.CipherKeyList[activeX[i].CameraId]);
							}
						}
						else
						{
							//暗号化されていない場合は、暗号化部品には暗号キーを設定しない
							webVideoCtrl.SetAESPassword("");
						}
					}

					// タイムアウト検出
					APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() "
						+ "axWebMedia.StartLive() Start");
					// Times only the StartLiveEx call, for the log line below.
					int startTimeOut = System.Environment.TickCount;

					// This overload never sleeps before starting, whatever the StartLiveWaitTime
					// constant holds.
					int oldPort = webVideoCtrl.UDPPort;

					// ライブ開始
					((WebMediaActiveX)webVideoCtrl).StartLiveEx(
						_equipment.CameraDispCatalogName[activeX[i].CameraId]);

					int newPort = webVideoCtrl.UDPPort;
					if (oldPort != newPort)
					{
						RandomUdpPort.SetCurPort(newPort);
                    }

					// タイムアウト検出
					startTimeOut = System.Environment.TickCount - startTimeOut;
					APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() "
						+ "axWebMedia.StartLive() End time=" + startTimeOut.ToString());


					// 正常に開始
					_equipment.HealthCheckResult = HealthCheckStatus.NORMAL;

					// Requires the control permission and a single screen. Here drag zoom depends
					// only on fixed electronic zoom and the lineup, with no catalog lookup.
					if (screenNumber == 1
						&& PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_CONTROL)
                        )
					{
						bool cameraControlEnable = false;
						if (activeX[i].Monitor == 0 || ConstantManager.Instance.GetAsInt("LiveMonitorPTZEnable") != 0)
						{
							if (activeX[i].Sequence == false)
							{
								if (ConstantManager.Lineup == ConstantManager.MyProduct.ASR300
									|| (ConstantManager.Lineup == ConstantManager.MyProduct.ASM20
									&& ConstantManager.Instance.GetAsInt("ASM20PTZEnable") != 0))
								{
									cameraControlEnable = true;
									//PTZ有効
									APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() "
										+ "カメラ操作可能");
									// Drag zoom here needs fixed electronic zoom on the first
									// lineup. All other cases turn it off and set VMDAreaMax to 0.
									if (activeX[i].FixedEleZoomEnable && ConstantManager.Lineup == ConstantManager.MyProduct.ASR300)
									{
										//ドラッグズーム有効
										activeX[i].DragZoomEnable = true;
										 // VMDのコントロールできないため
										webVideoCtrl.VmdEnable = 1;
										if(ConstantManager.Lineup == ConstantManager.MyProduct.ASM20) {
                                             webVideoCtrl.VMDAreaMax = 2;
                                         }else{
                                             webVideoCtrl.VMDAreaMax = 1;
                                         }
									}
									else
									{
										//ドラッグズーム無効
										activeX[i].DragZoomEnable = false;
										 webVideoCtrl.VmdEnable = 0;
										webVideoCtrl.VMDAreaMax = 0;
									}
								}
							}
						}
						if (!cameraControlEnable)
						{
							// PTZ無効またはその他
							APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() "
								+ "カメラ操作不可");
							webVideoCtrl.VmdEnable = 0;
							//ドラッグズーム無効
							activeX[i].DragZoomEnable = false;
						}
						// Set for every single-screen view with permission, whether control was
						// enabled or not.
						webVideoCtrl.SetVMDAreaPattern(0, 1, 0, 0);
					}
				}
			}

			// Elapsed time covers logon, setup and every StartLiveEx call.
			int	elapsedTime = Environment.TickCount - startTime;
			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() End ip=" + _equipment.HostName + ", time=" + elapsedTime.ToString());

			return true;
		}

		/// <summary>
		///  WebMediaオブジェクトへJPEGのプロパティをセットする
		/// </summary>
		/// <param name="camCh">カメラチャンネル</param>
		/// <param name="webVideoCtrl">WebMediaオブジェクト</param>
		private void webVideoJpegSet(short camCh, AxWEBMEDIALib.AxWebMedia webVideoCtrl, int viewRate)
		{
			// Sets the JPEG stream: format 0, plain transfer whatever the internet mode, and pull,
			// push and stop URLs built from the current Uid. Each URL except the frame-rate CGI
			// goes through HsSecurity.GetParamUri. Before that step, channel 3 would give
			// pull.cgi?UID= followed by the Uid and &CAM=3.
			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.webVideoJpegSet() Start");

			//==============共通設定開始===============
			webVideoCtrl.RateEstimateMode = 1; 		// [ﾚｰﾄ推定mode]
			// The control's format codes differ from the equipment's: JPEG 0, MPEG4 1, H264 2,
			// H265 3, against the equipment codes 1, 2, 3 and 5.
			webVideoCtrl.ImageFormat = 0;			// [画像圧縮形式]
			webVideoCtrl.HttpPort=_equipment.HttpPort;					   			// [HTTPﾎﾟｰﾄ番号]
			// Without a proxy only AccessType is set, so ProxyName and ProxyPort keep whatever the
			// control held before.
			if (!_equipment.ProxySetting)			// [HTTPﾌﾟﾛｷｼの有無]
			{
				webVideoCtrl.AccessType = 1;
			}
			else
			{
				webVideoCtrl.AccessType = 2;
				webVideoCtrl.ProxyName=_equipment.ConvertedProxyName;			// [HTTPﾌﾟﾛｷｼ名]
				webVideoCtrl.ProxyPort=_equipment.ProxyPort;						// [HTTPﾌﾟﾛｷｼﾎﾟｰﾄ番号]
			}
			webVideoCtrl.RetryCount=-1;								// [ﾘﾄﾗｲ回数]
			webVideoCtrl.RetryTime=10;								// [ﾘﾄﾗｲ時間]

			webVideoCtrl.TransMethod = 0;			// [通信方法]
			webVideoCtrl.ShowMode = 0;							// [表示ﾓｰﾄﾞ]
			// Gets the value already divided by 10 in StartLive. It is reset to 0 below when the
			// host is marked for encryption.
			webVideoCtrl.MaxViewRate=viewRate;							// [上限表示ﾚｰﾄ]

			//==============共通設定終了===============

			//セキュリティ対応
			HsSecurity hs = new HsSecurity();

			// カメラ映像表示用(Pull) 
            webVideoCtrl.JPEGPullUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/pull.cgi"							// [CGI ディレクトリ]
                + "?UID=" + _equipment.Uid														// [UID]
                + "&CAM=" + camCh.ToString();							// [カメラch]
            // Each URL is rewritten through GetParamUri right after it is built, so the control
            // only ever holds the rewritten form.
            webVideoCtrl.JPEGPullUrl = hs.GetParamUri(webVideoCtrl.JPEGPullUrl);

            // カメラ映像表示用(Push)
            webVideoCtrl.JPEGPushUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
                + "?UID=" + _equipment.Uid 														// [UID]
                + "&CAM=" + camCh.ToString() 							// [カメラch]
                + "&CMD=START"															// [コマンド]
                + "&COMP=JPEG";															// [プロトコル]
            webVideoCtrl.JPEGPushUrl = hs.GetParamUri(webVideoCtrl.JPEGPushUrl);

            // 映像表示停止用
            webVideoCtrl.JPEGPushStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
                + "?UID=" + _equipment.Uid 														// [UID]
                + "&CAM=" + camCh.ToString() 							// [カメラch]
                + "&CMD=STOP"																// [コマンド]
                + "&COMP=JPEG";															// [プロトコル]
            webVideoCtrl.JPEGPushStopUrl = hs.GetParamUri(webVideoCtrl.JPEGPushStopUrl);

			// Unlike the stream URLs, this CGI address carries no UID and is not passed through
			// GetParamUri.
			webVideoCtrl.GetLiveFrameRateCgi = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/hdrinfo.cgi";							// [上限表示ﾚｰﾄ指定CGI]

			// 音声のプロパティ
			webVideoCtrl.HTTPPushUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
				+ "?UID=" + _equipment.Uid														// [UID]
				+ "&CAM=" + camCh.ToString()							// [カメラch]
				+ "&CMD=START"															// [コマンド]
				+ "&COMP=AUDIO";														// [プロトコル]
			webVideoCtrl.HTTPPushUrl = hs.GetParamUri(webVideoCtrl.HTTPPushUrl);

			// 映像表示停止用
			webVideoCtrl.HTTPPushStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
				+ "?UID=" + _equipment.Uid														// [UID]
				+ "&CAM=" + camCh.ToString()							// [カメラch]
				+ "&CMD=STOP"															// [コマンド]
				+ "&COMP=AUDIO";														// [プロトコル]
			webVideoCtrl.HTTPPushStopUrl = hs.GetParamUri(webVideoCtrl.HTTPPushStopUrl);
			// JPEG always uses audio method 1 with the HTTP push URLs set above, whatever the
			// internet mode.
			webVideoCtrl.AudioTransMethod = 1;

			//暗号化設定
			Uri uri = new Uri(_equipment.SSLString + "://" + _equipment.ConvertedHostName);
			// The Uri constructor throws UriFormatException if SSLString and the host do not form
			// a valid address. An encrypted host loses the view-rate cap and the frame-rate CGI.
			if (hs.IsEnCrypt(uri.Host))
			{
				webVideoCtrl.MaxViewRate = 0;						// [上限表示ﾚｰﾄ]
				webVideoCtrl.GetLiveFrameRateCgi = string.Empty;	// [上限表示ﾚｰﾄ指定CGI]
			}

			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.webVideoJpegSet() End");
		}

		/// <summary>
		///  WebMediaオブジェクトへMPEG4のプロパティをセットする
		/// </summary>
		/// <param name="camCh">カメラチャンネル</param>
		/// <param name="webVideoCtrl">WebMediaオブジェクト</param>
		private void webVideoMpegSet(short camCh, AxWEBMEDIALib.AxWebMedia webVideoCtrl)
		{
			// Sets the MPEG4 stream. Transfer method is 0 normally or 6 in internet mode, and a
			// fresh UDP port comes from RandomUdpPort. The start URL carries INTERNETMODE=ON only
			// in internet mode, while the stop URL never does.
			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.webVideoMpegSet() Start");

			//==============共通設定開始===============

			webVideoCtrl.RateEstimateMode = 1; 		// [ﾚｰﾄ推定mode]
			webVideoCtrl.ImageFormat = 1;			// [画像圧縮形式]
			webVideoCtrl.HttpPort=_equipment.HttpPort;								// [HTTPﾎﾟｰﾄ番号]
			if (!_equipment.ProxySetting)			// [HTTPﾌﾟﾛｷｼの有無]
			{
				webVideoCtrl.AccessType = 	1;
			}
			else
			{
				webVideoCtrl.AccessType = 2;
				webVideoCtrl.ProxyName=_equipment.ConvertedProxyName;			// 	[HTTPﾌﾟﾛｷｼ名]
				webVideoCtrl.ProxyPort=_equipment.ProxyPort;						//[HTTPﾌﾟﾛｷｼﾎﾟｰﾄ番号]
			}
			webVideoCtrl.RetryCount=-1;								// [ﾘﾄﾗｲ回数]
			webVideoCtrl.RetryTime=10;								// [ﾘﾄﾗｲ時間]

			if (!_equipment.InternetModeSetting)	// [通信方法]
			{
				webVideoCtrl.TransMethod = 0;			// [通常設定]
			}
			else
			{
				webVideoCtrl.TransMethod = 6;			// [インターネット設定]	
			}
			webVideoCtrl.ShowMode = 0;							// [表示ﾓｰﾄﾞ]
			webVideoCtrl.MultiCastMode = 0;							// [ﾏﾙﾁｷｬｽﾄﾓｰﾄﾞ]
			// A new port is drawn on each call, and StartLive compares it with the port after
			// StartLiveEx to record any change.
			int udpPort = RandomUdpPort.NextPortNumber();
			webVideoCtrl.UDPPort =	udpPort;						// [UDPﾎﾟｰﾄ番号]
			// Names the UDP port entry with the "PORT" constant; audio uses the same name below.
			webVideoCtrl.MyPortString = PORT_RECORDER;							// [UDPﾎﾟｰﾄ名]
			webVideoCtrl.FixUDPPort = 0;							// [ﾎﾟｰﾄﾛｯｸ設定]
			webVideoCtrl.MaxViewRate=0;								// [上限表示ﾚｰﾄ]
			webVideoCtrl.MPEG4ViewMode=0;							// [MPEG4表示mode]

			//==============共通設定終了==============

			//セキュリティ対応
			HsSecurity hs = new HsSecurity();
			// カメラ映像表示(Pull)
			if (!_equipment.InternetModeSetting)
			{
				webVideoCtrl.MPEG4Url = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid														// [UID]
					+ "&CAM=" + camCh.ToString()								// [カメラch]
					+ "&CMD=START"																// [コマンド]
					+ "&COMP=MPEG4";													// [プロトコル]
			}
			else
			{
				webVideoCtrl.MPEG4Url = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid														// [UID]
					+ "&CAM=" + camCh.ToString()								// [カメラch]
					+ "&CMD=START"																// [コマンド]
					+ "&INTERNETMODE=ON" 														// [インターネットFLAG]
					+ "&COMP=MPEG4";															// [プロトコル]
			}
			// Start and stop URLs are each rewritten through GetParamUri once.
			webVideoCtrl.MPEG4Url = hs.GetParamUri(webVideoCtrl.MPEG4Url);

			// 映像表示停止用
			webVideoCtrl.MPEG4StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
				+ "?UID=" + _equipment.Uid														// [UID]
				+ "&CAM=" + camCh.ToString()								// [カメラch]
				+ "&CMD=STOP"																// [コマンド]
				+ "&COMP=MPEG4";														// [プロトコル]
			webVideoCtrl.MPEG4StopUrl = hs.GetParamUri(webVideoCtrl.MPEG4StopUrl);

			// 音声のプロパティ

			webVideoCtrl.AudioMyPortString = PORT_RECORDER;						// [RAW_UDPﾎﾟｰﾄ名]
			// The audio port is offset from the video port by the width of the configured port
			// range. Example: with a range of 10000 to 10999, video port 10010 gives audio port
			// 11009.
			webVideoCtrl.AudioUDPPort =	udpPort + ConstantManager.Instance.GetAsInt("MPEG4Port_MaxValue")
			- ConstantManager.Instance.GetAsInt("MPEG4Port_MinValue");		// [RAW_UDPﾎﾟｰﾄ番号]
			webVideoCtrl.ErrorConcealment = 1;						// [ｴﾗｰﾏｽｷﾝｸﾞ補正指示]
			// In normal mode audio uses RTP URLs with method 0; in internet mode it uses HTTP push
			// URLs with method 1. The pair not chosen keeps its earlier value.
			if (!_equipment.InternetModeSetting)
			{
				webVideoCtrl.AudioTransMethod = 0;
				webVideoCtrl.RTPUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid														// [UID]
					+ "&CAM=" + camCh.ToString()								// [カメラch]
					+ "&CMD=START"																// [コマンド]
					+ "&COMP=AUDIO";													// [プロトコル]
				webVideoCtrl.RTPUrl = hs.GetParamUri(webVideoCtrl.RTPUrl);
				// 映像表示停止用
				webVideoCtrl.RTPStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid														// [UID]
					+ "&CAM=" + camCh.ToString()								// [カメラch]
					+ "&CMD=STOP"																// [コマンド]
					+ "&COMP=AUDIO";														// [プロトコル]
				webVideoCtrl.RTPStopUrl = hs.GetParamUri(webVideoCtrl.RTPStopUrl);
			}
			else
			{
				webVideoCtrl.AudioTransMethod = 1;
				webVideoCtrl.HTTPPushUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid														// [UID]
					+ "&CAM=" + camCh.ToString()								//  [カメラch]
					+ "&CMD=START"																// [コマンド]
					+ "&INTERNETMODE=ON" 														// [インターネットFLAG]
					+ "&COMP=AUDIO";													// [プロトコル]
				webVideoCtrl.HTTPPushUrl = hs.GetParamUri(webVideoCtrl.HTTPPushUrl);
				// 映像表示停止用
				webVideoCtrl.HTTPPushStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid														// [UID]
					+ "&CAM=" + camCh.ToString()								// [カメラch]
					+ "&CMD=STOP"																// [コマンド]
					+ "&COMP=AUDIO";														// [プロトコル]
				webVideoCtrl.HTTPPushStopUrl = hs.GetParamUri(webVideoCtrl.HTTPPushStopUrl);
			}

			// The log line marks the end of URL setup; nothing is started yet.
			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.webVideoMpegSet() End");
		}

		/// <summary>
		///  WebMediaオブジェクトへH264のプロパティをセットする
		/// </summary>
		/// <param name="camCh">カメラチャンネル</param>
		/// <param name="webVideoCtrl">WebMediaオブジェクト</param>
		private void webVideoH264Set(short camCh, AxWEBMEDIALib.AxWebMedia webVideoCtrl, int screenNumber)
		{
			// Sets the H264 stream. The ChangeResolution constant picks the URL form: 0 sends
			// resolution and bit rate to camlive.cgi, 1 adds the frame rate, and any other value
			// uses push.cgi with COMP=H264. The stop URL follows the same 0/1 split.
			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.webVideoH264Set() Start");

			//==============共通設定開始===============
			webVideoCtrl.RateEstimateMode = 1; 		// [ﾚｰﾄ推定mode]
			webVideoCtrl.ImageFormat = 2;			// [画像圧縮形式]
			webVideoCtrl.HttpPort=_equipment.HttpPort;								// [HTTPﾎﾟｰﾄ番号]
			if (!_equipment.ProxySetting)			// [HTTPﾌﾟﾛｷｼの有無]
			{
				webVideoCtrl.AccessType = 	1;
			}
			else
			{
				webVideoCtrl.AccessType = 2;
				webVideoCtrl.ProxyName = _equipment.ConvertedProxyName;			// 	[HTTPﾌﾟﾛｷｼ名]
				webVideoCtrl.ProxyPort = _equipment.ProxyPort;						//[HTTPﾌﾟﾛｷｼﾎﾟｰﾄ番号]
			}
			webVideoCtrl.RetryCount=-1;								// [ﾘﾄﾗｲ回数]
			webVideoCtrl.RetryTime=10;								// [ﾘﾄﾗｲ時間]

			if (!_equipment.InternetModeSetting)	// [通信方法]
			{
				webVideoCtrl.TransMethod = 0;			// [通常設定]
			}
			else
			{
				webVideoCtrl.TransMethod = 6;			// [インターネット設定]	
			}
			webVideoCtrl.ShowMode = 0;							// [表示ﾓｰﾄﾞ]
			webVideoCtrl.MultiCastMode = 0;							// [ﾏﾙﾁｷｬｽﾄﾓｰﾄﾞ]
			int udpPort = RandomUdpPort.NextPortNumber();
			webVideoCtrl.UDPPort = udpPort;						// [UDPﾎﾟｰﾄ番号]
			webVideoCtrl.MyPortString = PORT_RECORDER;							// [UDPﾎﾟｰﾄ名]
			webVideoCtrl.FixUDPPort = 0;							// [ﾎﾟｰﾄﾛｯｸ設定]
			webVideoCtrl.MaxViewRate=0;								// [上限表示ﾚｰﾄ]
			webVideoCtrl.MPEG4ViewMode=0;							// [MPEG4表示mode]

			// The name says view rate, but the value only selects among the three URL forms below.
			int maxViewRate = ConstantManager.Instance.GetAsInt("ChangeResolution");						// [上限表示ﾚｰﾄ]
			// These are defaults that GetSreamMode may overwrite by ref for the screen count.
			int bitrate = 4096;
			int frameSize = 1280;
			string quality = "fine";
			int maxFramerate = 30;
			StreamModeCalculation.GetSreamMode(screenNumber, ref bitrate, ref frameSize, ref quality,
				ref maxFramerate);
			//==============共通設定終了==============

			//セキュリティ対応
			HsSecurity hs = new HsSecurity();
			// カメラ映像表示(Pull)
			if (!_equipment.InternetModeSetting)
			{
				// Example: with value 1, channel 2 and the defaults kept, the URL ends in
				// CAM=2&CMD=START&RESOLUTION=1280&FRAMERATE=30&BITRATE=4096.
				switch (maxViewRate)
				{
					case 0:
						webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/camlive.cgi"						// [CGI ディレクトリ]
							+ "?UID=" + _equipment.Uid												// [UID]
							+ "&CAM=" + camCh.ToString()					// [カメラch]
							+ "&CMD=START"
							+ "&RESOLUTION=" + frameSize.ToString()
							+ "&BITRATE=" + bitrate.ToString();
						break;
					case 1:
						webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/camlive.cgi"						// [CGI ディレクトリ]
							+ "?UID=" + _equipment.Uid												// [UID]
							+ "&CAM=" + camCh.ToString()					// [カメラch]
							+ "&CMD=START"
							+ "&RESOLUTION=" + frameSize.ToString()
							+ "&FRAMERATE=" + maxFramerate.ToString()
							+ "&BITRATE=" + bitrate.ToString();
						break;
					default:
						webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"						// [CGI ディレクトリ]
							+ "?UID=" + _equipment.Uid												// [UID]
							+ "&CAM=" + camCh.ToString()					// [カメラch]
							+ "&CMD=START"															// [コマンド]
							+ "&COMP=H264";														// [プロトコル]
						break;
				}
				//■変更点：H264_StartStreamのURLを作成するところ。
				webVideoCtrl.H264StartUrl = hs.GetParamUri(webVideoCtrl.H264StartUrl);
			}
			else
			{
				// In internet mode INTERNETMODE=ON follows CMD=START in each of the three forms.
				switch (maxViewRate)
				{
					case 0:
						webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/camlive.cgi"						// [CGI ディレクトリ]
							+ "?UID=" + _equipment.Uid												// [UID]
							+ "&CAM=" + camCh.ToString()					// [カメラch]
							+ "&CMD=START"															// [コマンド]
							+ "&INTERNETMODE=ON" 													// [インターネットFLAG]
							+ "&RESOLUTION=" + frameSize.ToString()
							+ "&BITRATE=" + bitrate.ToString();
						break;
					case 1:
						webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/camlive.cgi"						// [CGI ディレクトリ]
							+ "?UID=" + _equipment.Uid												// [UID]
							+ "&CAM=" + camCh.ToString()					// [カメラch]
							+ "&CMD=START"															// [コマンド]
							+ "&INTERNETMODE=ON" 													// [インターネットFLAG]
							+ "&RESOLUTION=" + frameSize.ToString()
							+ "&FRAMERATE=" + maxFramerate.ToString()
							+ "&BITRATE=" + bitrate.ToString();
						break;
					default:
						webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"						// [CGI ディレクトリ]
							+ "?UID=" + _equipment.Uid												// [UID]
							+ "&CAM=" + camCh.ToString()					// [カメラch]
							+ "&CMD=START"															// [コマンド]
							+ "&INTERNETMODE=ON" 													// [インターネットFLAG]
							+ "&COMP=H264";														// [プロトコル]
						break;
				}
				//■変更点：インターネット経由
				webVideoCtrl.H264StartUrl = hs.GetParamUri(webVideoCtrl.H264StartUrl);
			}

			// 映像表示停止用
			if (maxViewRate == 0 || maxViewRate == 1)
			{
				// The camlive stop URL carries no COMP or INTERNETMODE parameter, only UID,
				// channel and CMD=STOP.
				webVideoCtrl.H264StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/camlive.cgi"						// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid													// [UID]
					+ "&CAM=" + camCh.ToString()									// [カメラch]
					+ "&CMD=STOP";																// [コマンド]
			}
			else
			{
				webVideoCtrl.H264StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid														// [UID]
					+ "&CAM=" + camCh.ToString()									// [カメラch]
					+ "&CMD=STOP"																	// [コマンド]
					+ "&COMP=H264";															// [プロトコル]
			}
			//■変更点：H264_StopStreamのURLを作成するところ。
			webVideoCtrl.H264StopUrl = hs.GetParamUri(webVideoCtrl.H264StopUrl);

			// 音声のプロパティ

			webVideoCtrl.AudioMyPortString = PORT_RECORDER;						// [RAW_UDPﾎﾟｰﾄ名]
			// Same audio port offset as the MPEG4 setter, based on this call's newly drawn video
			// port.
			webVideoCtrl.AudioUDPPort =	udpPort + ConstantManager.Instance.GetAsInt("MPEG4Port_MaxValue")
			- ConstantManager.Instance.GetAsInt("MPEG4Port_MinValue");		// [RAW_UDPﾎﾟｰﾄ番号]
			webVideoCtrl.ErrorConcealment = 1;						// [ｴﾗｰﾏｽｷﾝｸﾞ補正指示]

			// As with MPEG4, only one pair of audio URLs is written, and the other pair keeps its
			// earlier value.
			if (!_equipment.InternetModeSetting)
			{
				webVideoCtrl.AudioTransMethod = 0;
				webVideoCtrl.RTPUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid														// [UID]
					+ "&CAM=" + camCh.ToString()								// [カメラch]
					+ "&CMD=START"																// [コマンド]
					+ "&COMP=AUDIO";														// [プロトコル]
				//■変更点：ポーリング音声開始のURLを作成するところ。
				webVideoCtrl.RTPUrl = hs.GetParamUri(webVideoCtrl.RTPUrl);
				// 音声表示停止用
				webVideoCtrl.RTPStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid														// [UID]
					+ "&CAM=" + camCh.ToString()								// [カメラch]
					+ "&CMD=STOP"																// [コマンド]
					+ "&COMP=AUDIO";														// [プロトコル]
				webVideoCtrl.RTPStopUrl = hs.GetParamUri(webVideoCtrl.RTPStopUrl);
			}
			else
			{
				webVideoCtrl.AudioTransMethod = 1;
				webVideoCtrl.HTTPPushUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid														// [UID]
					+ "&CAM=" + camCh.ToString()								//  [カメラch]
					+ "&CMD=START"																// [コマンド]
					+ "&INTERNETMODE=ON" 														// [インターネットFLAG]
					+ "&COMP=AUDIO";														// [プロトコル]
				webVideoCtrl.HTTPPushUrl = hs.GetParamUri(webVideoCtrl.HTTPPushUrl);
				// 音声表示停止用
				webVideoCtrl.HTTPPushStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid														// [UID]
					+ "&CAM=" + camCh.ToString()								// [カメラch]
					+ "&CMD=STOP"																// [コマンド]
					+ "&COMP=AUDIO";														// [プロトコル]
				webVideoCtrl.HTTPPushStopUrl = hs.GetParamUri(webVideoCtrl.HTTPPushStopUrl);
			}

			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.webVideoH264Set() End");
		}

		/// <summary>
		///  WebMediaオブジェクトへH265のプロパティをセットする
		/// </summary>
		/// <param name="camCh">カメラチャンネル</param>
		/// <param name="webVideoCtrl">WebMediaオブジェクト</param>
		private void webVideoH265Set(short camCh, AxWEBMEDIALib.AxWebMedia webVideoCtrl, int screenNumber)
		{
			// Same as the H264 setter, except the format code is 3 and push.cgi uses COMP=H265.
			// The URLs still go into the H264StartUrl and H264StopUrl properties.
			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.webVideoH264Set() Start");

			//==============共通設定開始===============
			webVideoCtrl.RateEstimateMode = 1; 		// [ﾚｰﾄ推定mode]
			webVideoCtrl.ImageFormat = 3;			// [画像圧縮形式]
			webVideoCtrl.HttpPort=_equipment.HttpPort;								// [HTTPﾎﾟｰﾄ番号]
			if (!_equipment.ProxySetting)			// [HTTPﾌﾟﾛｷｼの有無]
			{
				webVideoCtrl.AccessType = 	1;
			}
			else
			{
				webVideoCtrl.AccessType = 2;
				webVideoCtrl.ProxyName = _equipment.ConvertedProxyName;			// 	[HTTPﾌﾟﾛｷｼ名]
				webVideoCtrl.ProxyPort = _equipment.ProxyPort;						//[HTTPﾌﾟﾛｷｼﾎﾟｰﾄ番号]
			}
			webVideoCtrl.RetryCount=-1;								// [ﾘﾄﾗｲ回数]
			webVideoCtrl.RetryTime=10;								// [ﾘﾄﾗｲ時間]

			if (!_equipment.InternetModeSetting)	// [通信方法]
			{
				webVideoCtrl.TransMethod = 0;			// [通常設定]
			}
			else
			{
				webVideoCtrl.TransMethod = 6;			// [インターネット設定]	
			}
			webVideoCtrl.ShowMode = 0;							// [表示ﾓｰﾄﾞ]
			webVideoCtrl.MultiCastMode = 0;							// [ﾏﾙﾁｷｬｽﾄﾓｰﾄﾞ]
			int udpPort = RandomUdpPort.NextPortNumber();
			webVideoCtrl.UDPPort = udpPort;						// [UDPﾎﾟｰﾄ番号]
			webVideoCtrl.MyPortString = PORT_RECORDER;							// [UDPﾎﾟｰﾄ名]
			webVideoCtrl.FixUDPPort = 0;							// [ﾎﾟｰﾄﾛｯｸ設定]
			webVideoCtrl.MaxViewRate=0;								// [上限表示ﾚｰﾄ]
			webVideoCtrl.MPEG4ViewMode=0;							// [MPEG4表示mode]

			// Selects the URL form exactly as in the H264 setter: 0, 1 or any other value.
			int maxViewRate = ConstantManager.Instance.GetAsInt("ChangeResolution");						// [上限表示ﾚｰﾄ]
			int bitrate = 4096;
			int frameSize = 1280;
			string quality = "fine";
			int maxFramerate = 30;
			StreamModeCalculation.GetSreamMode(screenNumber, ref bitrate, ref frameSize, ref quality,
				ref maxFramerate);

			//==============共通設定終了==============

			//セキュリティ対応
			HsSecurity hs = new HsSecurity();
			// カメラ映像表示(Pull)
			if (!_equipment.InternetModeSetting)
			{
				// The camlive.cgi forms are the same as for H264, so only the push.cgi form tells
				// the recorder the codec.
				switch (maxViewRate)
				{
					case 0:
						webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/camlive.cgi"						// [CGI ディレクトリ]
							+ "?UID=" + _equipment.Uid												// [UID]
							+ "&CAM=" + camCh.ToString()					// [カメラch]
							+ "&CMD=START"
							+ "&RESOLUTION=" + frameSize.ToString()
							+ "&BITRATE=" + bitrate.ToString();
						break;
					case 1:
						webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/camlive.cgi"						// [CGI ディレクトリ]
							+ "?UID=" + _equipment.Uid												// [UID]
							+ "&CAM=" + camCh.ToString()					// [カメラch]
							+ "&CMD=START"
							+ "&RESOLUTION=" + frameSize.ToString()
							+ "&FRAMERATE=" + maxFramerate.ToString()
							+ "&BITRATE=" + bitrate.ToString();
						break;
					default:
						webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"						// [CGI ディレクトリ]
							+ "?UID=" + _equipment.Uid												// [UID]
							+ "&CAM=" + camCh.ToString()					// [カメラch]
							+ "&CMD=START"															// [コマンド]
							+ "&COMP=H265";														// [プロトコル]
						break;
				}
				//■変更点：H264_StartStreamのURLを作成するところ。
				webVideoCtrl.H264StartUrl = hs.GetParamUri(webVideoCtrl.H264StartUrl);
			}
			else
			{
				switch (maxViewRate)
				{
					case 0:
						webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/camlive.cgi"						// [CGI ディレクトリ]
							+ "?UID=" + _equipment.Uid												// [UID]
							+ "&CAM=" + camCh.ToString()					// [カメラch]
							+ "&CMD=START"															// [コマンド]
							+ "&INTERNETMODE=ON" 													// [インターネットFLAG]
							+ "&RESOLUTION=" + frameSize.ToString()
							+ "&BITRATE=" + bitrate.ToString();
						break;
					case 1:
						webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/camlive.cgi"						// [CGI ディレクトリ]
							+ "?UID=" + _equipment.Uid												// [UID]
							+ "&CAM=" + camCh.ToString()					// [カメラch]
							+ "&CMD=START"															// [コマンド]
							+ "&INTERNETMODE=ON" 													// [インターネットFLAG]
							+ "&RESOLUTION=" + frameSize.ToString()
							+ "&FRAMERATE=" + maxFramerate.ToString()
							+ "&BITRATE=" + bitrate.ToString();
						break;
					default:
						webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"						// [CGI ディレクトリ]
							+ "?UID=" + _equipment.Uid												// [UID]
							+ "&CAM=" + camCh.ToString()					// [カメラch]
							+ "&CMD=START"															// [コマンド]
							+ "&INTERNETMODE=ON" 													// [インターネットFLAG]
							+ "&COMP=H265";														// [プロトコル]
						break;
				}
				//■変更点：インターネット経由
				webVideoCtrl.H264StartUrl = hs.GetParamUri(webVideoCtrl.H264StartUrl);
			}

			// 映像表示停止用
			if (maxViewRate == 0 || maxViewRate == 1)
			{
				webVideoCtrl.H264StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/camlive.cgi"						// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid													// [UID]
					+ "&CAM=" + camCh.ToString()									// [カメラch]
					+ "&CMD=STOP";																// [コマンド]
			}
			else
			{
				webVideoCtrl.H264StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid														// [UID]
					+ "&CAM=" + camCh.ToString()									// [カメラch]
					+ "&CMD=STOP"																	// [コマンド]
					+ "&COMP=H265";															// [プロトコル]
			}
			//■変更点：H264_StopStreamのURLを作成するところ。
			webVideoCtrl.H264StopUrl = hs.GetParamUri(webVideoCtrl.H264StopUrl);

			// 音声のプロパティ

			webVideoCtrl.AudioMyPortString = PORT_RECORDER;						// [RAW_UDPﾎﾟｰﾄ名]
			// Audio port offset computed the same way as in the other setters.
			webVideoCtrl.AudioUDPPort =	udpPort + ConstantManager.Instance.GetAsInt("MPEG4Port_MaxValue")
			- ConstantManager.Instance.GetAsInt("MPEG4Port_MinValue");		// [RAW_UDPﾎﾟｰﾄ番号]
			webVideoCtrl.ErrorConcealment = 1;						// [ｴﾗｰﾏｽｷﾝｸﾞ補正指示]

			if (!_equipment.InternetModeSetting)
			{
				webVideoCtrl.AudioTransMethod = 0;
				webVideoCtrl.RTPUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid														// [UID]
					+ "&CAM=" + camCh.ToString()								// [カメラch]
					+ "&CMD=START"																// [コマンド]
					+ "&COMP=AUDIO";														// [プロトコル]
				//■変更点：ポーリング音声開始のURLを作成するところ。
				webVideoCtrl.RTPUrl = hs.GetParamUri(webVideoCtrl.RTPUrl);
				// 音声表示停止用
				webVideoCtrl.RTPStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid														// [UID]
					+ "&CAM=" + camCh.ToString()								// [カメラch]
					+ "&CMD=STOP"																// [コマンド]
					+ "&COMP=AUDIO";														// [プロトコル]
				webVideoCtrl.RTPStopUrl = hs.GetParamUri(webVideoCtrl.RTPStopUrl);
			}
			else
			{
				webVideoCtrl.AudioTransMethod = 1;
				webVideoCtrl.HTTPPushUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid														// [UID]
					+ "&CAM=" + camCh.ToString()								//  [カメラch]
					+ "&CMD=START"																// [コマンド]
					+ "&INTERNETMODE=ON" 														// [インターネットFLAG]
					+ "&COMP=AUDIO";														// [プロトコル]
				webVideoCtrl.HTTPPushUrl = hs.GetParamUri(webVideoCtrl.HTTPPushUrl);
				// 音声表示停止用
				webVideoCtrl.HTTPPushStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/push.cgi"							// [CGI ディレクトリ]
					+ "?UID=" + _equipment.Uid														// [UID]
					+ "&CAM=" + camCh.ToString()								// [カメラch]
					+ "&CMD=STOP"																// [コマンド]
					+ "&COMP=AUDIO";														// [プロトコル]
				webVideoCtrl.HTTPPushStopUrl = hs.GetParamUri(webVideoCtrl.HTTPPushStopUrl);
			}

			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.webVideoH264Set() End");
		}

		/// <summary>
		/// Stops each control and updates its shared-memory slot. With normal health and a
		/// non-empty Uid it uses StopLiveEx; otherwise it uses StopLiveCompelEx. statusReset
		/// replaces the status data at the end.
		/// </summary>
		public bool StopLive(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus,
			SharedMemoryName shareMemName, int procNo, Mutex memMutex, bool statusReset)
		{
			//停止処理を一時ロック
			_equipment.IsStopPlay = true;

			int startTime = Environment.TickCount;						// [ms]
			int areaNo = 0;
			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StopLive() Start ip=" + _equipment.HostName + ", NetworkErrorStatus=" + networkErrorStatus.ToString());
			if (activeX == null)
			{
				throw new ArgumentNullException("activeX");
			}
			// ライブ停止
			if (_equipment.HealthCheckResult == HealthCheckStatus.NORMAL
				&& !string.IsNullOrEmpty(_equipment.Uid))
			{
				// Normal path, used when the health check is NORMAL and a UID exists.
				for (int i = 0; i < activeX.Length; i++)
				{
					if (_equipment.EquipmentId != activeX[i].EquipmentId)
					{
						throw new ArgumentException("機器IDと一致しないActiveXが渡されました。");
					}

					APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StopLive() " +
						"Ch=" + activeX[i].ChannelNo.ToString() + ", LiveImageSorce=" +
						(_equipment.DisplayImage[activeX[i].CameraId] == 2 ? "Camera" : "Recorder")
						);

					if (_equipment.DisplayImage[activeX[i].CameraId] == 2)
					{
						// カメラ直
						CommandInfo cameraCommandInfo = EquipmentManager.Instance.QueryCommand(activeX[i].CameraId, "Live");
						// The camera's StopLive receives statusReset false. The slot is cleared
						// through this class afterwards even when the camera command was not
						// Normal.
						if (cameraCommandInfo.CommandStatus == CommandStatus.Normal)
						{
							((ILive)cameraCommandInfo.Command).StopLive(new IVideoActiveX[] {activeX[i]},
								networkErrorStatus, shareMemName, procNo, memMutex, false);
						}
						// 共有メモリのエリアNoを取得する
						areaNo = areaNoToShareMemAreaNo(procNo, (int)activeX[i].Tag);
						// 共有メモリＵＩＤの削除（必要時のみ）
						RecorderLogOffWithInfoShare(networkErrorStatus, shareMemName, areaNo, memMutex);
					}
					else
					{
						AxWEBMEDIALib.AxWebMedia webVideoCtrl = (AxWEBMEDIALib.AxWebMedia)activeX[i].AxHost;
						// In this path FrameDate is copied even when null, which clears the resume
						// point; the forced path keeps the earlier value in that case.
						activeX[i].LastTimePlay = activeX[i].FrameDate;
						// タイムアウト検出
						APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StopLive() "
							+ "webVideoCtrl.StopLive() Start");
						int stopTimeOut = System.Environment.TickCount;
						((WebMediaActiveX)webVideoCtrl).StopLiveEx();
						stopTimeOut = System.Environment.TickCount - stopTimeOut;
						APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StopLive() "
							+ "webVideoCtrl.StopLive() End time=" + stopTimeOut.ToString());

						//２２ｐｉｔの場合、切り替え時にはちゃんとH2Dコードで止めるようにする。
						//他は片目のコードで止めて、切り離している。
						if (webVideoCtrl.H264DecoderType == 3)
						{
							// Decoder type 3 is switched back to 1 only after a normal stop; the
							// forced path leaves it.
							webVideoCtrl.H264DecoderType = 1;
						}
						((WebMediaActiveX)webVideoCtrl).ClearFishEyeDecodeMaxRate();

						// The slot update runs after StopLiveEx, so the UID is released only once
						// the stream on it has stopped.
						activeX[i].Status = VideoActiveXStatus.Non;
						// 共有メモリのエリアNoを取得する
						areaNo = areaNoToShareMemAreaNo(procNo, (int)activeX[i].Tag);
						// 共有メモリＵＩＤの削除（必要時のみ）
						RecorderLogOffWithInfoShare(networkErrorStatus, shareMemName, areaNo, memMutex);
						//ドラッグズーム無効
						webVideoCtrl.VmdEnable = 0;
						((WebMediaActiveX)webVideoCtrl).ClearVideoImage();
					}
				}
			}
			else
			{
				// Forced path, for a failed health check or an empty Uid.
				for (int i = 0; i < activeX.Length; i++)
				{
					if (_equipment.EquipmentId != activeX[i].EquipmentId)
					{
						throw new ArgumentException("機器IDと一致しないActiveXが渡されました。");
					}

					APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StopLive() " +
						"Ch=" + activeX[i].ChannelNo.ToString() + ", LiveImageSorce=" +
						(_equipment.DisplayImage[activeX[i].CameraId] == 2 ? "Camera" : "Recorder")
						);

					if (_equipment.DisplayImage[activeX[i].CameraId] == 2)
					{
						// カメラ直
						CommandInfo cameraCommandInfo = EquipmentManager.Instance.QueryCommand(activeX[i].CameraId, "Live");
						if (cameraCommandInfo.CommandStatus == CommandStatus.Normal)
						{
							((ILive)cameraCommandInfo.Command).StopLive(new IVideoActiveX[] {activeX[i]},
								networkErrorStatus, shareMemName, procNo, memMutex, false);
						}
						// 共有メモリのエリアNoを取得する
						areaNo = areaNoToShareMemAreaNo(procNo, (int)activeX[i].Tag);
						// 共有メモリＵＩＤの削除（必要時のみ）
						RecorderLogOffWithInfoShare(networkErrorStatus, shareMemName, areaNo, memMutex);
					}
					else
					{
						AxWEBMEDIALib.AxWebMedia webVideoCtrl = (AxWEBMEDIALib.AxWebMedia)activeX[i].AxHost;
						if (activeX[i].FrameDate != null)
						{
							// A null FrameDate keeps the earlier resume point.
							activeX[i].LastTimePlay = activeX[i].FrameDate;
						}

						// タイムアウト検出
						APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StopLive() "
							+ "webVideoCtrl.StopLiveCompel() Start");
						int stopTimeOut = System.Environment.TickCount;
						((WebMediaActiveX)webVideoCtrl).StopLiveCompelEx();
						stopTimeOut = System.Environment.TickCount - stopTimeOut;
						APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StopLive() "
							+ "webVideoCtrl.StopLiveCompel() End time=" + stopTimeOut.ToString());

						// ClearVideoImage is not guarded here, so an exception from it leaves
						// later controls unstopped.
						activeX[i].Status = VideoActiveXStatus.Non;

						// 共有メモリのエリアNoを取得する
						areaNo = areaNoToShareMemAreaNo(procNo, (int)activeX[i].Tag);
						// 共有メモリＵＩＤの削除（必要時のみ）
						RecorderLogOffWithInfoShare(networkErrorStatus, shareMemName, areaNo, memMutex);
						//ドラッグズーム無効
						webVideoCtrl.VmdEnable = 0;
						((WebMediaActiveX)webVideoCtrl).ClearVideoImage();
					}
				}
			}

			// Replacing the status data after all controls stop means pollers see an empty status.
			if (statusReset)
			{
				_equipment.Status.Data = new StatusInfoData();
			}

			startTime = Environment.TickCount - startTime;
			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StopLive() End ip=" + _equipment.HostName + ", time=" + startTime.ToString());

			return true;
		}

		/// <summary>
		/// Stops the controls without shared memory. After the loop it always calls RecorderLogOff
		/// with the given status, even when every control was camera-direct.
		/// </summary>
		public bool StopLive(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus)
		{
			//停止処理を一時ロック
			_equipment.IsStopPlay = true;

			int startTime = Environment.TickCount;						// [ms]
			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StopLive() Start ip=" + _equipment.HostName + ", NetworkErrorStatus=" + networkErrorStatus.ToString());
			if (activeX == null)
			{
				throw new ArgumentNullException("activeX");
			}
			// ライブ停止
			if (_equipment.HealthCheckResult == HealthCheckStatus.NORMAL
				&& !string.IsNullOrEmpty(_equipment.Uid))
			{
				for (int i = 0; i < activeX.Length; i++)
				{
					if (_equipment.EquipmentId != activeX[i].EquipmentId)
					{
						throw new ArgumentException("機器IDと一致しないActiveXが渡されました。");
					}

					APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StopLive() " +
						"Ch=" + activeX[i].ChannelNo.ToString() + ", LiveImageSorce=" +
						(_equipment.DisplayImage[activeX[i].CameraId] == 2 ? "Camera" : "Recorder")
						);

					if (_equipment.DisplayImage[activeX[i].CameraId] == 2)
					{
						// カメラ直
						CommandInfo cameraCommandInfo = EquipmentManager.Instance.QueryCommand(activeX[i].CameraId, "Live");
						if (cameraCommandInfo.CommandStatus == CommandStatus.Normal)
						{
							((ILive)cameraCommandInfo.Command).StopLive(new IVideoActiveX[] {activeX[i]},
								networkErrorStatus);
						}
					}
					else
					{
						// Camera-direct controls were handled above by the camera's own command;
						// only recorder controls reach here.
						AxWEBMEDIALib.AxWebMedia webVideoCtrl = (AxWEBMEDIALib.AxWebMedia)activeX[i].AxHost;
						// タイムアウト検出
						APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StopLive() "
							+ "webVideoCtrl.StopLive() Start");
						int stopTimeOut = System.Environment.TickCount;
						((WebMediaActiveX)webVideoCtrl).StopLiveEx();
						stopTimeOut = System.Environment.TickCount - stopTimeOut;
						APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StopLive() "
							+ "webVideoCtrl.StopLive() End time=" + stopTimeOut.ToString());

						activeX[i].Status = VideoActiveXStatus.Non;

						//ドラッグズーム無効
						webVideoCtrl.VmdEnable = 0;
						((WebMediaActiveX)webVideoCtrl).ClearVideoImage();
					}
				}
			}
			else
			{
				for (int i = 0; i < activeX.Length; i++)
				{
					if (_equipment.EquipmentId != activeX[i].EquipmentId)
					{
						throw new ArgumentException("機器IDと一致しないActiveXが渡されました。");
					}

					APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StopLive() " +
						"Ch=" + activeX[i].ChannelNo.ToString() + ", LiveImageSorce=" +
						(_equipment.DisplayImage[activeX[i].CameraId] == 2 ? "Camera" : "Recorder")
						);

					if (_equipment.DisplayImage[activeX[i].CameraId] == 2)
					{
						// カメラ直
						CommandInfo cameraCommandInfo = EquipmentManager.Instance.QueryCommand(activeX[i].CameraId, "Live");
						if (cameraCommandInfo.CommandStatus == CommandStatus.Normal)
						{
							((ILive)cameraCommandInfo.Command).StopLive(new IVideoActiveX[] {activeX[i]},
								networkErrorStatus);
						}
					}
					else
					{
						// The forced stop is used when health is not NORMAL or the Uid is empty.
						AxWEBMEDIALib.AxWebMedia webVideoCtrl = (AxWEBMEDIALib.AxWebMedia)activeX[i].AxHost;
						// タイムアウト検出
						APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StopLive() "
							+ "webVideoCtrl.StopLiveCompel() Start");
						int stopTimeOut = System.Environment.TickCount;
						((WebMediaActiveX)webVideoCtrl).StopLiveCompelEx();
						stopTimeOut = System.Environment.TickCount - stopTimeOut;
						APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StopLive() "
							+ "webVideoCtrl.StopLiveCompel() End time=" + stopTimeOut.ToString());

						activeX[i].Status = VideoActiveXStatus.Non;

						//ドラッグズーム無効
						webVideoCtrl.VmdEnable = 0;
						((WebMediaActiveX)webVideoCtrl).ClearVideoImage();
					}
				}
			}

			// 接続停止
			_equipment.RecorderLogOff(networkErrorStatus);

			startTime = Environment.TickCount - startTime;
			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StopLive() End ip=" + _equipment.HostName + ", time=" + startTime.ToString());

			return true;
		}
		#endregion

		/// <summary>
		/// briveBexのプロセス番号とエリア番号から表示画面エリア番号を取得する
		/// </summary>
		/// <param name="procNo">プロセス番号</param>
		/// <param name="areaNo">エリア番号</param>
		/// <returns>表示画面エリア番号</returns>
		public int areaNoToShareMemAreaNo(int procNo, int areaNo)
		{
			// Offsets per process: 0 adds 0, 1 adds 4, 2 adds 32, 3 adds 36, and any other procNo
			// returns 0. Example: Tag 2 gives 2, 6, 34 or 38. The mapping from slot back to
			// process matches only for Tags 0 to 3; for example, process 0 with Tag 5 gives slot
			// 5, which the process lookup puts in process 1.
			int infoShareScreenAreaNo = 0;
			switch(procNo)
			{
				case 0:
					infoShareScreenAreaNo = areaNo;
					break;
				case 1:
					infoShareScreenAreaNo = areaNo + 4;
					break;
				case 2:
					infoShareScreenAreaNo = areaNo + 32;
					break;
				case 3:
					infoShareScreenAreaNo = areaNo + 36;
					break;
			}
			return infoShareScreenAreaNo;
		}

		#region ILive メンバ

		/// <summary>
		/// ヘルスチェック実行結果を設定する
		/// </summary>
		/// <param name="HealthCheckResult"></param>
		public void HealthCheckStatusSet(HealthCheckStatus HealthCheckResult)
		{
			APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.HealthCheckStatusSet()");

			// Sets the value both StartLive and StopLive read: StopLive picks a normal or forced
			// stop from it.
			_equipment.HealthCheckResult = HealthCheckResult;
		}

		public int setASR500CurrentMonitor(IntPtr WindowHandle)
		{
			// Returns a fixed 0 and does nothing with the handle.
			return 0;
		}

		public IVideoActiveX getASR500MultiLiveUC()
		{
			// Always null from this component.
			return null;
		}

		#endregion

		#region ILive メンバ


        /// <summary>
        /// Applies a new AES key to controls showing cameraId. Camera-direct controls pass the
        /// request on to their camera command whatever their own camera ID.
        /// </summary>
        public void setCipherKey(IVideoActiveX[] activeX, int cameraId, string cipherKey)
        {
            if (activeX == null)
            {
                throw new ArgumentNullException("activeX");
            }

            for (int i = 0; i < activeX.Length; i++)
            {

                // A mismatched control throws, and keys already applied to earlier controls stay
                // in place.
                if (_equipment.EquipmentId != activeX[i].EquipmentId)
                {
                    throw new ArgumentException("機器IDと一致しないActiveXが渡されました。");
                }

                APLog.Print(PACKAGE_NAME, APLog.LogLevel.Debug, "LiveComponent.StartLive() " +
                    "Ch=" + activeX[i].ChannelNo.ToString() + ", LiveImageSorce=" +
                    (_equipment.DisplayImage[activeX[i].CameraId] == 2 ? "Camera" : "Recorder")
                    );

                // The camera-direct check comes before the camera-ID check, so delegation happens
                // even for controls showing a different camera.
                if (_equipment.DisplayImage[activeX[i].CameraId] == 2)
                {
                    // カメラ直
                    CommandInfo cameraCommandInfo = EquipmentManager.Instance.QueryCommand(activeX[i].CameraId, "Live");
                    if (cameraCommandInfo.CommandStatus == CommandStatus.Normal)
                    {
						((ILive)cameraCommandInfo.Command).setCipherKey(new IVideoActiveX[] { activeX[i] }, cameraId, cipherKey);
                    }
                }
				else if(activeX[i].CameraId == cameraId)
                {
                    // Only recorder controls whose camera matches cameraId are changed.
                    // SetAESPassword is followed at once by CancelAESPassword on the same control.
                    AxWEBMEDIALib.AxWebMedia webVideoCtrl = (AxWEBMEDIALib.AxWebMedia)activeX[i].AxHost;

                    ((WebMediaActiveX)webVideoCtrl).SetAESPassword(cipherKey);
                    ((WebMediaActiveX)webVideoCtrl).CancelAESPassword();
                }
            }
        }
        #endregion
	}
}
