/*
 * Switches the live display to a chosen camera on a recorder, either by collapsing the screen to
 * one area showing that camera or by placing it into the selected area of the current layout. The
 * single method first stops the control timer and area reporting and sends audio and cropping
 * notices through LiveIP_Assist.WcfCtl. It then decides whether the camera may be shown, rewrites
 * the shared _G._areaInfo table of 64 area slots, and sends the matching start, clear and layout
 * notices. Play then either resumes through PlayContinue or falls back to STILL, and a timeline
 * fetch is started for a window around the timeline's display date. The cu950 event manager's
 * DisposeDataMode is raised for the duration and lowered in finally only when no play-continue
 * pause is recorded.
 */
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using static Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvLiveStartNtyData;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
	public partial class DisplayControl : WcfCall
	{
		/// <summary>
		/// カメラ選択APII
		/// </summary>
		#region Equipments Live

		public void EquipmentsLive(int cameraId, int cameraCh, int equipmentId, string equipmentName, int equipmentType, string cameraName, ConstantManager.CallControls callControl)
		{
			APLog.Print("MainForm", APLog.LogLevel.TRACE, "EquipmentsLive()");

			// Without an owner, none of the controls used below can be reached, so the method logs
			// and returns before stopping or changing anything.
			if (_owner == null)
			{
				APLog.Print("EquipmentsLive:", APLog.LogLevel.ERROR, "_owner is null");
				return;
			}

			// DisposeDataMode is raised before any notice is sent, and the finally block is the
			// only place in this method that lowers it again, so it spans the whole switch,
			// including a failed one.
			if (_owner.cu950Control.cu950ControllerEventManager != null)
			{
				_owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
			}

			// This call is made before the try, so an exception from it is not covered by the
			// finally block below.
			StopControlTimer();
			try
			{
				//映像領域レポートの停止
				StopImageAreaReportEntry();

				// When continuous play is enabled and the state is not STILL, the server is told
				// before the switch that play should continue; PlayContinue later resumes it for
				// the new equipment.
				if ((_G.PlayState != LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.STILL)
					&& Assistants.RegistryAssistant.Instance.PlayContiniue)
				{
					LiveIP_Assist?.WcfCtl?.PlayContinueStartNty();
				}

				// Both notices go out before the layout changes, so the cropping notice carries
				// the area mode and selected area as they were before this call.
				LiveIP_Assist?.WcfCtl?.ExtractionAudioNty((SvExtractionAudioNtyData.AudioType)STROKES_SWITCH_64_TAGNO, "0");
				LiveIP_Assist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.PIP_BIG, "0",
					(int)_G._areaMode, _G._selectArea);

				//最終記録モードを失効させる
				_G._lastGroupID = 0;

				// マイクまたはスピーカーがアクティブであれば、ソロに戻す。
				if ((_G.cameraControlPanelPage == 2) || (_G.cameraControlPanelPage == 3))
				{
					// The click handler is called directly with a null sender and null arguments,
					// so it must not rely on either.
					_owner.commonControl.picMicReturn_MouseClick(null, null);
				}

				LiveMonitorIP.FromMain.ImageAreaUC.ImageInfo imageInfo = default(LiveMonitorIP.FromMain.ImageAreaUC.ImageInfo);

				//起動モードを指定する。
				imageInfo.equipmentID = equipmentId;
				imageInfo.equipmentName = equipmentName;
				imageInfo.equipmentType = equipmentType;
				imageInfo.cameraID = cameraId;
				imageInfo.cameraCH = cameraCh;
				imageInfo.cameraName = cameraName;
				imageInfo.type = "NW";
				imageInfo.iconType = EquipmentManager.Instance.GetInfo(equipmentId, "IconType");
				imageInfo.additionImageInfo.alarmMessage = "";
				imageInfo.getTarget = 0;

				//起動モード
				bool availableCamera = true;
				// The camera record is read first because the privacy-guard test below uses its
				// AIPrivacyGuard field. For example, lineup 300, a user without the aiPrivacyGuard
				// command category, equipment type 0 and AIPrivacyGuard 1 together give
				// availableCamera false. The same camera under lineup 290 is blocked only when the
				// registry value AiPrivacyGuardOffDisplay is 0.
				Logic.DataModel.OperationDataModel.CameraModel cam = GetCameraInfo(cameraId);

				// ユーザーにAI Privacy Guardの使用を認可しない && NVのAI Privacy Guardが再生対象
				if ((((int)ConstantManager.Lineup == 300 && !PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
					|| ((int)ConstantManager.Lineup == 290 && (RegistryAssistant.Instance.AiPrivacyGuardOffDisplay == 0)))
					&& (equipmentType == 0)
					&& (cam.AIPrivacyGuard == 1))
				{
					// 再生不可
					availableCamera = false;
				}

				// displayMethod is the target area index, and displayMethod_W is passed as the
				// second LiveStartNty argument. W_equipmentID and W_cameraID hold the ids that are
				// written into the chosen slot.
				int displayMethod = 0;      //aredMode
				int displayMethod_W = 0;    //0:1-Wに表示する
				int W_equipmentID = 0;
				int W_cameraID = 0;

				// The reset path is taken when GetCameraSelectDisplay() returns true or the screen
				// is currently SPLIT_64. The layout becomes SPLIT_1 and the camera fills area 0;
				// otherwise the camera goes into the selected area of the current layout.
				if (GetCameraSelectDisplay() || _G._areaMode == AreaModeType.SPLIT_64)
				{
					if ((_G._areaMode == AreaModeType.SPLIT_64)
						|| (PrevAreaMode == AreaModeType.SPLIT_64))
					{
						PrevAreaMode = AreaModeType.SPLIT_1;
					}

					displayMethod = 0;              //エリアモード
					displayMethod_W = 1;            //1:1-W以外に表示する
					W_equipmentID = equipmentId;
					W_cameraID = cameraId;

					_G._selectArea = 0;

					// Area images are switched off and all areas are stopped before the mode
					// changes. AreaImageNty(true) further down switches them back on once the slot
					// table has been rewritten.
					LiveIP_Assist?.WcfCtl?.AreaImageNty(false);

					LiveIP_Assist?.WcfCtl?.StopAllAreaNty(0);

					// コントロールモード変更
					_G._areaMode = AreaModeType.SPLIT_1;
					// The mode is set to SPLIT_1 before the resize runs, so the resize works from
					// the single-area mode.
					liveMainFormIP_resize();

					//第１エリア
					LiveIP_Assist?.WcfCtl?.LiveStartNty(LiveType.NORMAL, displayMethod_W, 0, equipmentId, cameraId, "");

					// プライバシーガード対象
					if (!availableCamera)
					{
						// The stream is started first and then cleared when the camera is guarded,
						// so area 0 ends up blank on the server, and the loop below leaves slot 0
						// empty as well.
						LiveIP_Assist?.WcfCtl?.AreaClearNty(0);
					}

					//他のエリアをクリア
					for (int i = 0; i < 64; i++)
					{
						// Slot 0 receives the camera only when it may be shown. Every other slot,
						// and slot 0 for a guarded camera, is emptied, so after this loop at most
						// one slot holds a camera.
						if ((i == displayMethod) & availableCamera)
						{
							CameraModel cm = null;
							_G._areaInfo[i].imageInfo.equipmentID = W_equipmentID;
							_G._areaInfo[i].imageInfo.equipmentName = GetEquipmentName(W_equipmentID);
							_G._areaInfo[i].imageInfo.equipmentType = GetEquipmentType(W_equipmentID);
							_G._areaInfo[i].imageInfo.cameraID = W_cameraID;
							_G._areaInfo[i].imageInfo.cameraCH = GetCameraCh(W_cameraID);
							_G._areaInfo[i].imageInfo.cameraName = GetCameraName(W_cameraID);
							_G._areaInfo[i].imageInfo.type = "NW";   //★固定値
							_G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
							_G._areaInfo[i].imageInfo.getTarget = 0;

							if (W_equipmentID == 0)
							{
								_G._areaInfo[i].imageInfo.iconType = "";
							}
							else
							{
								_G._areaInfo[i].imageInfo.iconType = EquipmentManager.Instance.GetInfo(W_equipmentID, "IconType");

								// getTarget is taken from the database camera record only when
								// GetCameraInfo returns 0; on any other result it stays 0 as set
								// above. Equipment id 0 skips both the icon lookup and this read.
								if (ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[i].imageInfo.cameraID, ref cm) == 0)
								{
									_G._areaInfo[i].imageInfo.getTarget = cm.GetTarget;
								}
							}
						}
						else
						{
							_G._areaInfo[i].imageInfo.equipmentID = 0;
							_G._areaInfo[i].imageInfo.equipmentName = "";
							_G._areaInfo[i].imageInfo.equipmentType = 0;
							_G._areaInfo[i].imageInfo.cameraID = 0;
							_G._areaInfo[i].imageInfo.cameraCH = 0;
							_G._areaInfo[i].imageInfo.cameraName = "";
							_G._areaInfo[i].imageInfo.type = "NW";   //★固定値
							_G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
							_G._areaInfo[i].imageInfo.iconType = "";
							_G._areaInfo[i].imageInfo.getTarget = 0;
						}
					}
					// The new mode, area 0 and the caller's callControl are passed on only after
					// the slot table is consistent.
					ChangeRaiseNumberOfArea(_G._areaMode, _G._selectArea, callControl);

					_owner.cu950Control.CuController_selectModeChange(false, false, true);

					// If play was running and continuous play is on, PlayContinue resumes it for
					// the new equipment; otherwise the state is forced to STILL.
					if ((_G.PlayState != LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.STILL)
						&& Assistants.RegistryAssistant.Instance.PlayContiniue)
					{
						PlayContinue(equipmentId);
					}
					else
					{
						_G.PlayState = LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.STILL;
					}

					LiveIP_Assist?.WcfCtl?.AreaImageNty(true);

					// シングルエリアモードフラグをクリア
					_G._singleAreaMode = false;

					// The fetch window runs from one day before DisplayDate to one second before
					// two days after it. For a DisplayDate at midnight on day D, that is D-1
					// 00:00:00 through D+1 23:59:59, three whole days.
					DateTime psd = _owner.TimeLine.DisplayDate.AddDays(-1);
					DateTime ped = _owner.TimeLine.DisplayDate.AddDays(2).AddSeconds(-1);
					StartTimeLineDataGetThread(
						psd,
						ped,
						_owner.TimeLine.DisplayStartDateTime,
						_owner.TimeLine.DisplayEndDateTime);
				}
				else
				{
					//直前の種別が１画面の場合は、解除する。
					if (PrevAreaMode == AreaModeType.SPLIT_64)
					{
						PrevAreaMode = AreaModeType.SPLIT_1;
					}

					// The slot table is rebuilt only when the display is STILL, the selected area
					// shows a different camera, or continuous play is off. Choosing the camera
					// already in the selected area while playing continuously skips straight to
					// the caption, refresh and timeline steps.
					if (_G.PlayState == LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.STILL
						|| _G._areaInfo[_G._selectArea].imageInfo.cameraID != cameraId
						|| !Assistants.RegistryAssistant.Instance.PlayContiniue)
					{
						// The list is filled only in the single-area path and becomes the 64-entry
						// area list sent with ImageInfoNty.
						List<Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.ImageAreaInfoData> Area = new List<Logic.WcfLiveIP.Server.Data.ImageAreaInfoData>();
						displayMethod_W = 0;
						W_equipmentID = equipmentId;
						W_cameraID = cameraId;

						//シングルエリアモードフラグOn時
						if (_G._singleAreaMode)
						{
							//カメラが存在する場合は画像を消去する
							for (int i = 0; i < 64; i++)
							{
								// Any slot already showing this camera is emptied, so the camera
								// is never shown twice. When that slot is the selected one, it is
								// cleared here and then refilled by the next test in the same
								// pass.
								if (_G._areaInfo[i].imageInfo.cameraID == W_cameraID)
								{
									_G._areaInfo[i].imageInfo.equipmentID = 0;
									_G._areaInfo[i].imageInfo.equipmentName = "";
									_G._areaInfo[i].imageInfo.equipmentType = 0;
									_G._areaInfo[i].imageInfo.cameraID = 0;
									_G._areaInfo[i].imageInfo.cameraCH = 0;
									_G._areaInfo[i].imageInfo.cameraName = "";
									_G._areaInfo[i].imageInfo.type = "NW";   //★固定値
									_G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
									_G._areaInfo[i].imageInfo.iconType = "";
									_G._areaInfo[i].imageInfo.getTarget = 0;
								}
								if (i == _G._selectArea)
								{
									// プライバシーガード対象
									if (availableCamera)
									{
										CameraModel cm = null;
										_G._areaInfo[i].imageInfo.equipmentID = W_equipmentID;
										_G._areaInfo[i].imageInfo.equipmentName = GetEquipmentName(W_equipmentID);
										_G._areaInfo[i].imageInfo.equipmentType = GetEquipmentType(W_equipmentID);
										_G._areaInfo[i].imageInfo.cameraID = W_cameraID;
										_G._areaInfo[i].imageInfo.cameraCH = GetCameraCh(W_cameraID);
										_G._areaInfo[i].imageInfo.cameraName = GetCameraName(W_cameraID);
										_G._areaInfo[i].imageInfo.type = "NW";   //★固定値
										_G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
										_G._areaInfo[i].imageInfo.getTarget = 0;

										if (W_equipmentID == 0)
										{
											_G._areaInfo[i].imageInfo.iconType = "";
										}
										else
										{
											_G._areaInfo[i].imageInfo.iconType = EquipmentManager.Instance.GetInfo(W_equipmentID, "IconType");

											if (ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[i].imageInfo.cameraID, ref cm) == 0)
											{
												_G._areaInfo[i].imageInfo.getTarget = cm.GetTarget;
											}
										}
									}
									else
									{
										_G._areaInfo[i].imageInfo.equipmentID = 0;
										_G._areaInfo[i].imageInfo.equipmentName = "";
										_G._areaInfo[i].imageInfo.equipmentType = 0;
										_G._areaInfo[i].imageInfo.cameraID = 0;
										_G._areaInfo[i].imageInfo.cameraCH = 0;
										_G._areaInfo[i].imageInfo.cameraName = "";
										_G._areaInfo[i].imageInfo.type = "NW";   //★固定値
										_G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
										_G._areaInfo[i].imageInfo.iconType = "";
										_G._areaInfo[i].imageInfo.getTarget = 0;
									}
								}
							}

							//通知
							for (int i = 0; i < 64; i++)
							{
								Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.ImageAreaInfoData a = new Logic.WcfLiveIP.Server.Data.ImageAreaInfoData();
								// Only entry 0 carries data: the selected area's size, position
								// and image fields are copied into it. Entries 1 to 63 are zeros
								// and empty strings, and selectArea is sent as 0 to match.
								if (i == 0)
								{
									// シングルエリアモード中は選択カメラ分のみ通知する。
									a.width = _G._areaInfo[_G._selectArea].width;
									a.height = _G._areaInfo[_G._selectArea].height;
									a.locationX = _G._areaInfo[_G._selectArea].locationX;
									a.locationY = _G._areaInfo[_G._selectArea].locationY;
									a.equipmentID = _G._areaInfo[_G._selectArea].imageInfo.equipmentID;
									a.cameraID = _G._areaInfo[_G._selectArea].imageInfo.cameraID;
									a.cameraCH = _G._areaInfo[_G._selectArea].imageInfo.cameraCH;
									a.getTarget = _G._areaInfo[_G._selectArea].imageInfo.getTarget;
									a.type = _G._areaInfo[_G._selectArea].imageInfo.type;
									a.alarmMessage = _G._areaInfo[_G._selectArea].imageInfo.additionImageInfo.alarmMessage;
									Area.Add(a);
								}
								else
								{
									// 選択カメラ以外はクリア
									a.width = 0;
									a.height = 0;
									a.locationX = 0;
									a.locationY = 0;
									a.equipmentID = 0;
									a.cameraID = 0;
									a.cameraCH = 0;
									a.getTarget = 0;
									a.type = string.Empty;
									a.alarmMessage = string.Empty;
									Area.Add(a);
								}
							}

							// The stop and image-info notices are sent while AsmMutex.MutexMessage
							// is held, waited on with a timeout argument of -1. The finally block
							// releases the mutex even if a notice throws.
							AsmMutex.WaitMutex(AsmMutex.MutexMessage, -1);
							try
							{
								Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvImageInfoNtyData aasa = new SvImageInfoNtyData();
								aasa.areaMode = (int)_G._areaMode;
								aasa.selectArea = 0;
								aasa.area = Area;
								LiveIP_Assist?.WcfCtl?.StopAllAreaNty(0);
								LiveIP_Assist?.WcfCtl?.ImageInfoNty(aasa);
							}
							finally
							{
								AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);
							}

							if ((_G.PlayState != LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.STILL)
								&& Assistants.RegistryAssistant.Instance.PlayContiniue)
							{
								PlayContinue(equipmentId);
							}
							else
							{
								_G.PlayState = LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.STILL;
							}
						}
						else
						{
							//新規にカメラが選択された場合は、直前のカメラを解除する。
							for (int i = 0; i < 64; i++)
							{
								// Unlike the single-area path, each slot holding this camera is
								// also cleared on the server through AreaClearSearchNty before its
								// entry is emptied.
								if (_G._areaInfo[i].imageInfo.cameraID == W_cameraID)
								{
									LiveIP_Assist?.WcfCtl?.AreaClearSearchNty((int)_G._areaMode, i);
									_G._areaInfo[i].imageInfo.equipmentID = 0;
									_G._areaInfo[i].imageInfo.equipmentName = "";
									_G._areaInfo[i].imageInfo.equipmentType = 0;
									_G._areaInfo[i].imageInfo.cameraID = 0;
									_G._areaInfo[i].imageInfo.cameraCH = 0;
									_G._areaInfo[i].imageInfo.cameraName = "";
									_G._areaInfo[i].imageInfo.type = "NW";   //★固定値
									_G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
									_G._areaInfo[i].imageInfo.iconType = "";
									_G._areaInfo[i].imageInfo.getTarget = 0;
								}
							}

							//1-W以外は、選択エリアに表示する
							int ret = childAreaNoToFullAreaNo(_G._areaMode, _G.liveMonitorIPIdx, _G.selectPositon);
							// childAreaNoToFullAreaNo maps the monitor index and selected position
							// to a full area number. A negative result leaves _selectArea
							// unchanged, so the camera goes to the area that is already selected.
							if (ret > -1)
							{
								_G._selectArea = ret;
							}
							displayMethod = _G._selectArea;

							//第１エリア
							LiveIP_Assist?.WcfCtl?.LiveStartNty(LiveType.SELECT, displayMethod_W, displayMethod, equipmentId, cameraId, "");

							//プライバシーガード対象
							if (!availableCamera)
							{
								LiveIP_Assist?.WcfCtl?.AreaClearNty(displayMethod);
							}

							//他のエリアをクリア
							for (int i = 0; i < 64; i++)
							{
								// Only the entry at displayMethod is rewritten in this loop.
								// Entries for other areas keep what they held, except those
								// emptied above because they showed the same camera.
								if (i == displayMethod)
								{
									if (availableCamera)
									{
										Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.CameraModel cm = null;
										_G._areaInfo[i].imageInfo.equipmentID = W_equipmentID;
										_G._areaInfo[i].imageInfo.equipmentName = GetEquipmentName(W_equipmentID);
										_G._areaInfo[i].imageInfo.equipmentType = GetEquipmentType(W_equipmentID);
										_G._areaInfo[i].imageInfo.cameraID = W_cameraID;
										_G._areaInfo[i].imageInfo.cameraCH = GetCameraCh(W_cameraID);
										_G._areaInfo[i].imageInfo.cameraName = GetCameraName(W_cameraID);
										_G._areaInfo[i].imageInfo.type = "NW";   //★固定値
										_G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
										_G._areaInfo[i].imageInfo.getTarget = 0;

										if (W_equipmentID == 0)
										{
											_G._areaInfo[i].imageInfo.iconType = "";
										}
										else
										{
											_G._areaInfo[i].imageInfo.iconType = EquipmentManager.Instance.GetInfo(W_equipmentID, "IconType");

											if (ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[i].imageInfo.cameraID, ref cm) == 0)
											{
												_G._areaInfo[i].imageInfo.getTarget = cm.GetTarget;
											}
										}
									}
									else
									{
										_G._areaInfo[i].imageInfo.equipmentID = 0;
										_G._areaInfo[i].imageInfo.equipmentName = "";
										_G._areaInfo[i].imageInfo.equipmentType = 0;
										_G._areaInfo[i].imageInfo.cameraID = 0;
										_G._areaInfo[i].imageInfo.cameraCH = 0;
										_G._areaInfo[i].imageInfo.cameraName = "";
										_G._areaInfo[i].imageInfo.type = "NW";   //★固定値
										_G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
										_G._areaInfo[i].imageInfo.iconType = "";
										_G._areaInfo[i].imageInfo.getTarget = 0;
									}
								}
							}

							if ((_G.PlayState != LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.STILL)
								&& Assistants.RegistryAssistant.Instance.PlayContiniue)
							{
								PlayContinue(equipmentId);
							}
							else
							{
								_G.PlayState = LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.STILL;
							}
						}
					}

					// プライバシーガード対象
					_owner.Dispatcher.BeginInvoke(
						new Action(delegate
						{
							// The block is queued with BeginInvoke and runs later on the owner's
							// dispatcher thread, so it reads _G._selectArea and _G._areaInfo as
							// they are then, not as they are here. For a blocked camera on any
							// lineup other than 290, a system error log and a PRIVACY_GUARD_OFF
							// network error event are raised.
							if ((((int)ConstantManager.Lineup != 290) && !availableCamera))
							{
								ASDBRemoteObjectWrapper.AddSystemErrorLog(
									"SYS_LOG_PRIVACY_GUARD_OFF", 0, 0, 0);

								// パーシャルイベント通知取得(ネットワーク異常通知)
								NetworkErrorEventArgs e = new NetworkErrorEventArgs(0, 0, "NW_LOG_PRIVACY_GUARD_OFF"
										, NetworkErrorStatus.PRIVACY_GUARD_OFF, AsDateTime.FromNow(), false);

								// パーシャルイベント発行（起動画面：「イベント」タブ）
								App.MasterWindow.AlarmEventControl.NetworkErrorEventHandler(e);
							}

							// The caption joins the equipment and camera names of the selected
							// area with a space and is updated only while the owner's tab is the
							// live tab. A guarded camera leaves both ids as 0 in that slot.
							if (_owner.TabId == (short)Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.TabID.live)
							{
								//レコーダー名+カメラ名の表示
								_owner.RecorderAndCamNameTextBlock.Text =
									GetEquipmentName(_G._areaInfo[_G._selectArea].imageInfo.equipmentID)
									+ " "
									+ GetCameraName(_G._areaInfo[_G._selectArea].imageInfo.cameraID);

							}
						}));

					// Refresh is requested every time this path runs, including when the rebuild
					// above was skipped.
					LiveIP_Assist?.WcfCtl?.AreaRefleshNty(true);

					// タイムラインのデータ取得
					DateTime sd = _owner.TimeLine.DisplayDate.AddDays(-1);
					DateTime ed = _owner.TimeLine.DisplayDate.AddDays(2).AddSeconds(-1);
					StartTimeLineDataGetThread(
						sd,
						ed,
						_owner.TimeLine.DisplayStartDateTime,
						_owner.TimeLine.DisplayEndDateTime);
				}
			}
			catch (Exception ecx)
			{
				// The exception is logged and rethrown with throw; so callers see the original
				// stack, and the finally block below still runs.
				APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, "Error = " + ecx);
				throw;
			}
			finally
			{
				// DisposeDataMode is lowered only when _playContinuePause equals
				// DateTime.MinValue; otherwise it stays true after this call returns.
				if (_owner.cu950Control.cu950ControllerEventManager != null
					&& _G._playContinuePause == DateTime.MinValue)
				{
					_owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
				}
			}
		}
		#endregion
	}
}
