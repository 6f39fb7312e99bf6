/*
 * Runs face detection on the selected area's decoded frame, and matches a right-click against the
 * detected face boxes. Also drives pan-tilt standby, closes the video controls, and applies,
 * stores and re-applies visibility-enhancement and mask settings on a video control.
 * _colDetectResult is filled by ExecDetectComp, read by GetSelectedFaceInfo and emptied by
 * ClearFaceFrameForResize. _enhancementInfo, the caption fields and _startPos/_endPos are saved by
 * the Set methods and later pushed to a given area by SetEnhancementInfo and SetMaskArea. Negative
 * enhancement or mask return codes are reported to the main application through the
 * "MainAPRemoteObject" remote client, if it is registered.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System.Xml.Serialization;
namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
	public partial class ImageAreaUC : UserControl

	{
		/// <summary>
		/// 選択領域のデコード画像から顔検出を行う
		/// </summary>
		/// <param name="facenum">検出した顔の数</param>
		private bool ExecDetectComp(ref int facenum)
		{
			// デコード画像取得
			VideoImage videoImage = GetVideoDecodeImage(SelectPositon);

			// If no decoded frame is available, the method returns false before anything is
			// allocated; facenum and _colDetectResult are left untouched.
			if (videoImage == null || videoImage.Image == null)
			{
				APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "ExecDetectComp() GetVideoDecodeImage ERROR");
				return false;
			}

			// 検出結果格納用
			DetectResultAsm[] detectResults = new DetectResultAsm[MCT_MAX_DETECT_NUM];
			// Every slot of the result array is constructed before the call, because
			// ExecDetectWrap fills the array by ref, up to MCT_MAX_DETECT_NUM entries.
			CMCTImageContainerAsm imageContainer;

			for (int i = 0; i < MCT_MAX_DETECT_NUM; i++)
			{
				detectResults[i] = new DetectResultAsm();
			}

			imageContainer = new CMCTImageContainerAsm();

			// 顔検出
			if (!_multiCameraTracking.ExecDetectWrap(videoImage.Image, 1, ref imageContainer, ref detectResults, ref facenum))
			{
				// On a detection failure every slot, the frame image and the container are
				// disposed, so the caller gets false and nothing stays allocated.
				APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "ExecDetectComp() ExecDetectWrap ERROR");

				for (int i = 0; i < MCT_MAX_DETECT_NUM; i++)
				{
					detectResults[i].Dispose();
				}

				videoImage.Image.Dispose();
				imageContainer.Dispose();

				return false;
			}

			// 選択枠数まで検出結果を保持する
			for (int i = 0; i < facenum && i < _faceSelectFrameNumber; i++)
			{
				// Results are appended, not replacing earlier ones, and only the first
				// min(facenum, _faceSelectFrameNumber) are kept. For example, facenum 5 with
				// _faceSelectFrameNumber 3 adds entries 0 to 2.
				_colDetectResult.Add(detectResults[i]);

				// dispRect is read as {x, y, width, height}, so the bottom-right corner is
				// x+width, y+height. For example, {100, 50, 40, 60} logs TopLeft=(100,50) and
				// BottomRight=(140,110).
				string log = "ExecDetectComp() trackingID=" + detectResults[i].trackingID.ToString()
					+ ", TopLeft=(" + detectResults[i].dispRect[0].ToString() + "," + detectResults[i].dispRect[1].ToString()
					+ "), BottomRight=(" + (detectResults[i].dispRect[0] + detectResults[i].dispRect[2]).ToString()
					+ "," + (detectResults[i].dispRect[1] + detectResults[i].dispRect[3]).ToString() + ")";

				APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, log);
			}

			// 未使用分を解放
			for (int i = facenum; i < MCT_MAX_DETECT_NUM; i++)
			{
				// Disposal starts at facenum. Entries kept in _colDetectResult are owned by that
				// list from here on and are disposed later by ClearFaceFrameForResize.
				detectResults[i].Dispose();
			}

			// The frame and container are only needed during detection, so both are released on
			// the success path as well.
			videoImage.Image.Dispose();
			imageContainer.Dispose();

			return true;
		}

		/// <summary>
		/// 右クリック位置の顔情報を取得する
		/// </summary>
		public bool GetSelectedFaceInfo()
		{
			// 電子ズーム中は対象外
			if (SelectAreaElectronicZoom != ElectronicZoomType.OneTimes)
			{
				// While electronic zoom is anything other than OneTimes, no hit test is done and
				// the result is false.
				return false;
			}

			// This overload throws away the matched detection result and reports only whether the
			// right-click landed on a stored face box.
			DetectResultAsm detectResult = new DetectResultAsm();

			return GetSelectedFaceInfo(ref detectResult);
		}

		/// <summary>
		/// 右クリック位置の顔情報を取得する
		/// </summary>
		/// <param name="detectResult">選択された顔の検出結果</param>
		public bool GetSelectedFaceInfo(ref DetectResultAsm detectResult)
		{
			// The result stays false when the selected area has no control, when the list is
			// empty, or when no stored box contains the click.
			bool ret = false;

			// 対象のコントロール
			IVideoActiveX iVideoActiveX = GetIVideoActiveXOfSpecifiedArea(_selectPositon);

			if (iVideoActiveX != null)
			{
				// The control's last right-click coordinates are compared directly with dispRect,
				// with no conversion between the two.
				int clickX = iVideoActiveX.RightClickX;
				int clickY = iVideoActiveX.RightClickY;

				// All four edges count as inside, and the first matching entry in list order wins.
				// For example, box {100, 50, 40, 60} matches click (140,110) because x+width = 140
				// and y+height = 110.
				for (int i = 0; i < _colDetectResult.Count; i++)
				{
					// クリック位置が顔枠内か
					if (_colDetectResult[i].dispRect[0] <= clickX
						&& _colDetectResult[i].dispRect[0] + _colDetectResult[i].dispRect[2] >= clickX
						&& _colDetectResult[i].dispRect[1] <= clickY
						&& _colDetectResult[i].dispRect[1] + _colDetectResult[i].dispRect[3] >= clickY)
					{
						detectResult = _colDetectResult[i];
						ret = true;

						string log = "GetSelectedFaceInfo() trackingID=" + detectResult.trackingID.ToString()
							+ ", TopLeft=(" + detectResult.dispRect[0].ToString() + "," + detectResult.dispRect[1].ToString()
							+ "), BottomRight=(" + (detectResult.dispRect[0] + detectResult.dispRect[2]).ToString()
							+ "," + (detectResult.dispRect[1] + detectResult.dispRect[3]).ToString()
							+ "), Click=(" + clickX.ToString() + "," + clickY.ToString() + ")";

						APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, log);
						break;
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// リサイズ時に顔枠をクリアする
		/// </summary>
		public bool ClearFaceFrameForResize()
		{
			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "ClearFaceFrameForResize()");

			// Each stored result is disposed before the list is cleared, so GetSelectedFaceInfo
			// can no longer hit boxes that were drawn at the old size.
			for (int i = _colDetectResult.Count - 1; i >= 0; i--)
			{
				_colDetectResult[i].Dispose();
			}

			_colDetectResult.Clear();

			// The list has already been emptied by this point, so it stays empty even when
			// DeleteFaceFrameForResize fails and false is returned.
			if (!DeleteFaceFrameForResize())
			{
				APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "ClearFaceFrameForResize() DeleteFaceFrame ERROR");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Asr500PanTiltStandby is called on the selected area only while that area shows live
		/// video. The Set method passes 1 and the Reset method below passes 0.
		/// </summary>
		public void ASR500PanTiltSet()
		{
			// ライブ表示時のみ
			if (_area[_selectPositon].imageInfo.isLive)
			{
				Asr500PanTiltStandby(_selectPositon, 1);
			}
		}

		public void ASR500PanTiltReset()
		{
			// ライブ表示時のみ
			if (_area[_selectPositon].imageInfo.isLive)
			{
				Asr500PanTiltStandby(_selectPositon, 0);
			}
		}

		/// <summary>
		/// 映像コントロールを終了・破棄する
		/// </summary>
		public void EvVideoDispose()
		{
			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "EvVideoDispose() Start");

			// The first IVideoActiveX of each VideoCtrs is closed with svClose and then disposed;
			// entries with no UserControl are skipped.
			List<VideoCtrs> videoCtrList = GetVideoCtrList();

			foreach (VideoCtrs videoCtrs in videoCtrList)
			{
				if (videoCtrs.iVideoActiveX[0].UserControl != null)
				{
					// The check uses an exact type match, not "is". Any UserControl whose runtime
					// type is not exactly VIVideo is cast to EvVideo for svClose.
					if (videoCtrs.iVideoActiveX[0].UserControl.GetType() == typeof(VIVideo))
					{
						((VIVideo)videoCtrs.iVideoActiveX[0].UserControl).svClose();
					}
					else
					{
						((EvVideo)videoCtrs.iVideoActiveX[0].UserControl).svClose();
					}

					videoCtrs.iVideoActiveX[0].UserControl.Dispose();
				}
			}

			videoCtrList.Clear();
			videoCtrList = null;

			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "EvVideoDispose() End");
		}
		/// <summary>
		/// 明瞭化パラメータを設定する。
		/// </summary>
		public int SetVisibilityEnhancement(SvVisibleEnhancementNtyData data)
		{
			// The result stays 0 in several cases: no control, _parentimageCount not equal to 1, a
			// sequence or 3DNR control, or data.setting false. In those cases the code below still
			// stores the settings as a success.
			int enhancementRet = 0;

			// パラメータ設定用構造体
			EnhancementInfo info = new EnhancementInfo();

			// Each of the three filter blocks copies its parameters only when its IsUse flag
			// converts to true; otherwise it gets a default-constructed object. This keeps
			// ParamSnow, ParamDtcc and ParamFrmsyn non-null for every later read.
			if (Convert.ToBoolean(data.snowIsUse) == true)
			{
				info.ParamSnow = new EnhancementInfoSnow();

				info.ParamSnow.IsUse = data.snowIsUse;
				info.ParamSnow.Mode = data.snowIsMode;
				info.ParamSnow.Level = data.snowIsLevel;
			}
			else
			{
				info.ParamSnow = new EnhancementInfoSnow();
			}
			if (Convert.ToBoolean(data.dtccIsUse) == true)
			{
				info.ParamDtcc = new EnhancementInfoDtcc();

				info.ParamDtcc.IsUse = data.dtccIsUse;
				info.ParamDtcc.Mode = data.dtccMode;
				info.ParamDtcc.Level = data.dtccLevel;
				info.ParamDtcc.Brightness = data.dtccBrightness;
				info.ParamDtcc.ColorLevel = data.dtccColorLevel;
				info.ParamDtcc.Size = data.dtccSize;
			}
			else
			{
				info.ParamDtcc = new EnhancementInfoDtcc();
			}
			if (Convert.ToBoolean(data.frmsynIsUse) == true)
			{
				info.ParamFrmsyn = new EnhancementInfoFrmsyn();

				info.ParamFrmsyn.IsUse = data.frmsynIsUse;
				info.ParamFrmsyn.Type = data.frmsynType;

				info.ParamFrmsyn.Precision = data.frmsynPrecision;
				info.ParamFrmsyn.Range = data.frmsynRange;
				info.ParamFrmsyn.DetectMode = data.frmsynDetectMode;
				info.ParamFrmsyn.DetectLevel = data.frmsynDetectLevel;
				info.ParamFrmsyn.NoiseLevel = data.frmsynNoiseLevel;
			}
			else
			{
				info.ParamFrmsyn = new EnhancementInfoFrmsyn();
			}
			// The assembled parameters are written to the debug log before anything is applied to
			// the control.
			VisibilityEnhancementDataManager.Instance.WriteDebugLogForVisibilityEnhancementParam("ImageAreaUC", "SetVisibilityEnhancement()", info);

			// 対象のコントロール
			IVideoActiveX iVideoActiveX = GetIVideoActiveXOfSpecifiedArea(_selectPositon);

			// 対象の表示領域が存在する場合
			if (iVideoActiveX != null)
			{
				// ソースを表示しているか
				if (_parentimageCount == 1)
				{
					// 再生画面では使用禁止
					if (iVideoActiveX.Sequence == false && iVideoActiveX.VMREnable != (int)Constant.VMRenableMode.VMRenableMode_3DNR)
					{
						// 設定＆解除の場合
						if (data.setting == true)
						{
							// まずは停止処理
							iVideoActiveX.VisibilityEnhancement(false, true);

							// 明瞭化設定
							iVideoActiveX.VisibilityEnhancementSnowEnable = Convert.ToBoolean(info.ParamSnow.IsUse);
							// The enable flags are written after the stop call and before the
							// start call in the next block, so the start runs with the new set of
							// filters.
							iVideoActiveX.VisibilityEnhancementDtccEnable = Convert.ToBoolean(info.ParamDtcc.IsUse);
							iVideoActiveX.VisibilityEnhancementFrmsynEnable = Convert.ToBoolean(info.ParamFrmsyn.IsUse);
						}

						// 設定＆解除の場合
						if (data.setting == true)
						{
							// 開始処理
							enhancementRet = iVideoActiveX.VisibilityEnhancement(true, false);

							// 処理が正常終了した場合
							if (enhancementRet == 0)
							{
								// 文字列を表示する場合
								if (_textDisp == true)
								{
									int cameraTextPos_X = 0;
									int cameraTextPos_Y = 0;

									// 表示位置が変更されている場合は、再度算出
									ChageCameraTextPositionType(_dispVisibilityEnhancementPos, out cameraTextPos_X, out cameraTextPos_Y);

									// The caption uses the text, font and position saved by
									// SetVisibilityEnhancementText. The coordinates are recomputed
									// from _dispVisibilityEnhancementPos each time.
									iVideoActiveX.SetTitle((int)Constant.CameraTextType.CameraTextType_SomeText,
											_enhancementText, cameraTextPos_X , cameraTextPos_Y,
												(int)_dispVisibilityEnhancementPos, _enhancementFont, 16, 16777215, 0, 0);
								}

								APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "SetVisibilityEnhancement() EnhancementStart:VisibilityEnhancementMode ON");
							}
							else
							{
								// 明瞭化失敗なら文字列も解除しておく、念のため
								iVideoActiveX.DeleteTitle((int)Constant.CameraTextType.CameraTextType_SomeText);
							}
						}

						// Snow
						if (Convert.ToBoolean(info.ParamSnow.IsUse))
						{
							// Per-filter parameters are sent after the start attempt. This happens
							// whatever its return code, and also when data.setting is false and no
							// stop or start was issued.
							iVideoActiveX.SetVisibilityEnhancementSnow(info.ParamSnow.Mode, info.ParamSnow.Level);
						}

						// DTCC
						if (Convert.ToBoolean(info.ParamDtcc.IsUse))
						{
							iVideoActiveX.SetVisibilityEnhancementDtcc(info.ParamDtcc.Mode, info.ParamDtcc.Level, info.ParamDtcc.Brightness, info.ParamDtcc.ColorLevel, info.ParamDtcc.Size);
						}

						// Frmsyn
						if (Convert.ToBoolean(info.ParamFrmsyn.IsUse))
						{
							iVideoActiveX.SetVisibilityEnhancementFrmsyn(info.ParamFrmsyn.Type,
								info.ParamFrmsyn.Precision, info.ParamFrmsyn.Range,
								info.ParamFrmsyn.DetectMode, info.ParamFrmsyn.DetectLevel, info.ParamFrmsyn.NoiseLevel);
						}
					}
				}
			}

			// EnhancementSelectMode is taken from data.ImageInfo only now, after the control has
			// been configured.
			info.EnhancementSelectMode = data.ImageInfo;

			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "SetVisibilityEnhancement() EnhancementRet = " + enhancementRet.ToString());

			// Any non-negative code, including 0 from the skipped paths, saves info and turns
			// _enhancementMode on. A negative code leaves the saved settings unchanged and sends
			// EV_VIDEO_NOT_ENOUGH_PERFORMANCE with that code.
			if (enhancementRet >= 0)
			{
				// メンバ変数に保存
				_enhancementInfo = info;
				_enhancementMode = true;
			}
			else
			{
				// エラーの場合、メッセージを通知
				ReturnInfo returnInfo = new ReturnInfo(Constant.MessageType.EV_VIDEO_NOT_ENOUGH_PERFORMANCE, enhancementRet, 0, null, null);

				// RemoteObject確認
				if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
				{
					// Remote通知
					MainAPRemoteObjectWrapper.NotifyMessageReturn((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), returnInfo);
				}
			}

			return enhancementRet;
		}

		/// <summary>
		/// 明瞭化前後のイメージを送信する
		/// </summary>
		public bool SendVisibilityEnhancement()
		{
			// The enhanced frame and the plain decoded frame of the selected area are fetched
			// separately, and both must be present to send anything.
			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "SendVisibilityEnhancement()");

			// 戻り値
			bool ret = false;

			// 明瞭化後イメージ取得用
			VideoImage videoImage = GetVideoVisibilityEnhancementDecodeImage(SelectPositon);

			// 明瞭化前イメージ取得用
			VideoImage image = GetVideoDecodeImage(SelectPositon);

			// 明瞭化後イメージが有効の場合
			if (videoImage != null
				&& image != null
				&& videoImage.Image != null
				&& image.Image != null)
			{
				// イメージをByteされた配列に変換する
				System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();

				// 明瞭化後イメージ
				byte[] enhanceBuff = (byte[])converter.ConvertTo(videoImage.Image, typeof(byte[]));

				// 明瞭化前イメージ
				byte[] buff = (byte[])converter.ConvertTo(image.Image, typeof(byte[]));

				// 終了処理
				videoImage.Image.Dispose();
				// Both images are disposed once they are converted to byte arrays, because only
				// the arrays go into VisibilityEnhancementResult.
				image.Image.Dispose();

				// 結果を送信
				VisibilityEnhancementResult res = new VisibilityEnhancementResult(enhanceBuff, buff);

				// リモート通知
				if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
				{
					// The method returns true only when the remote client is registered and the
					// result has been passed on. Without the client it returns false, even though
					// both images were already converted and disposed.
					MainAPRemoteObjectWrapper.NotifyVisibilityEnhancementResult((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), res);

					// 後処理
					enhanceBuff.Initialize();
					buff.Initialize();

					// 正常終了
					ret = true;
				}
			}

			return ret;
		}


		/// <summary>
		/// 明瞭化モードのパラメータ調整に使った画像データを送信する処理を開始する
		/// </summary>
		public void StartSendImage()
		{
			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "StartSendImage()");

			// SettingModeをONに設定
			IVideoActiveX iVideoActiveX = GetIVideoActiveXOfSpecifiedArea(_selectPositon);

			if (iVideoActiveX != null)
			{
				// Setting mode is switched on for the selected area's control, if it has one.
				iVideoActiveX.VisibilityEnhancementSettingMode = true;
			}

			// The timer is restarted, at a 1000 ms interval, only when the stop flag is set.
			// Repeated calls while it is running do not restart it.
			if (_timerVisibilityEnhancementStopFlg == true)
			{
				_timerVisibilityEnhancementStopFlg = false;

				_timerVisibilityEnhancement.Interval = 1000;
				_timerVisibilityEnhancement.Start();
			}
		}

		/// <summary>
		/// 明瞭化モードのパラメータ調整に使った画像データを送信する処理を停止する
		/// </summary>
		public void StopSendImage()
		{
			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "StopSendImage()");

			// パラメータ設定Settingモード停止
			IVideoActiveX iVideoActiveX = GetIVideoActiveXOfSpecifiedArea(_selectPositon);

			if (iVideoActiveX != null)
			{
				// Setting mode is switched off for the selected area's control, if it has one.
				iVideoActiveX.VisibilityEnhancementSettingMode = false;
			}

			// タイマーを止める
			_timerVisibilityEnhancementStopFlg = true;
		}

		/// <summary>
		/// 明瞭化モードを解除する
		/// </summary>
		/// <param name="isModeOFF">VisibilityEnhancementModeを解除するか</param>
		public void ClearVisibilityEnhancement(bool isModeOFF)
		{
			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "ClearVisibilityEnhancement() ModeOff = " + isModeOFF.ToString());

			// 明瞭化を解除する
			IVideoActiveX iVideoActiveX = GetIVideoActiveXOfSpecifiedArea(_selectPositon);

			// 対象の表示領域が存在する場合
			if (iVideoActiveX != null)
			{
				// Enhancement is stopped and the caption removed for the selected area's control,
				// if it has one.
				iVideoActiveX.VisibilityEnhancement(false, false);

				// 文字列を解除する
				iVideoActiveX.DeleteTitle((int)Constant.CameraTextType.CameraTextType_SomeText);
			}

			// ModeをOFFする場合は、stsも設定しておく
			if (isModeOFF == true)
			{
				// 設定用データをクリア
				_enhancementMode = false;
				_enhancementInfo.EnhancementSelectMode = (int)Constant.VEnhancementSelectMode.VEnhancementSelectMode_None;

				APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "ClearVisibilityEnhancement() EnhancementStop:VisibilityEnhancementMode OFF");

			}
			else
			{
				APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "ClearVisibilityEnhancement() VisibilityEnhancementMode OFF");
			}
		}

		/// <summary>
		/// 明瞭化を解除し、設定はそのままで、指定領域に再度明瞭化のセットを行う
		/// </summary>
		public int SetEnhancementInfo(int selectPosition)
		{
			// The parameters come from _enhancementInfo as last saved, and _enhancementMode is not
			// checked. Unlike SetVisibilityEnhancement, the target area is given by the caller and
			// _parentimageCount is not tested.
			VisibilityEnhancementDataManager.Instance.WriteDebugLogForVisibilityEnhancementParam("ImageAreaUC", "SetEnhancementInfo()", _enhancementInfo);

			int enhancementRet = 0;

			// 対象のコントロール
			IVideoActiveX iVideoActiveX = GetIVideoActiveXOfSpecifiedArea(selectPosition);

			// 対象の表示領域が存在する場合
			if (iVideoActiveX != null)
			{
				// 再生画面では使用禁止
				if (iVideoActiveX.Sequence == false && iVideoActiveX.VMREnable != (int)Constant.VMRenableMode.VMRenableMode_3DNR)
				{
					// 明瞭化設定OFF
					iVideoActiveX.VisibilityEnhancement(false, false);

					// 明瞭化設定
					if (Convert.ToBoolean(_enhancementInfo.ParamSnow.IsUse) == true)
					{
						// Each enable flag mirrors the stored IsUse value, so a filter left on by
						// a previous area is switched off when it is not in the settings.
						iVideoActiveX.VisibilityEnhancementSnowEnable = true;
					}
					else
					{
						iVideoActiveX.VisibilityEnhancementSnowEnable = false;
					}
					if (Convert.ToBoolean(_enhancementInfo.ParamDtcc.IsUse) == true)
					{
						iVideoActiveX.VisibilityEnhancementDtccEnable = true;
					}
					else
					{
						iVideoActiveX.VisibilityEnhancementDtccEnable = false;
					}
					if (Convert.ToBoolean(_enhancementInfo.ParamFrmsyn.IsUse) == true)
					{
						iVideoActiveX.VisibilityEnhancementFrmsynEnable = true;
					}
					else
					{
						iVideoActiveX.VisibilityEnhancementFrmsynEnable = false;
					}

					// 開始処理
					enhancementRet = iVideoActiveX.VisibilityEnhancement(true, true);

					// 処理が正常終了した場合
					if (enhancementRet == 0)
					{
						// 文字列を表示する場合
						if (_textDisp == true)
						{
							int cameraTextPos_X = 0;
							int cameraTextPos_Y = 0;

							// 表示位置が変更されている場合は、再度算出
							ChageCameraTextPositionType(_dispVisibilityEnhancementPos, out cameraTextPos_X, out cameraTextPos_Y);

							iVideoActiveX.SetTitle((int)Constant.CameraTextType.CameraTextType_SomeText,
									_enhancementText, cameraTextPos_X, cameraTextPos_Y,
										(int)_dispVisibilityEnhancementPos, _enhancementFont, 16, 16777215, 0, 0);
						}
					}
					else
					{
						// 明瞭化失敗なら文字列も解除しておく、念のため
						iVideoActiveX.DeleteTitle((int)Constant.CameraTextType.CameraTextType_SomeText);
					}


					// Snow
					if (Convert.ToBoolean(_enhancementInfo.ParamSnow.IsUse))
					{
						// As in SetVisibilityEnhancement, filter parameters are sent after the
						// start attempt, whatever its return code.
						iVideoActiveX.SetVisibilityEnhancementSnow(_enhancementInfo.ParamSnow.Mode, _enhancementInfo.ParamSnow.Level);
					}

					// DTCC
					if (Convert.ToBoolean(_enhancementInfo.ParamDtcc.IsUse))
					{
						iVideoActiveX.SetVisibilityEnhancementDtcc(_enhancementInfo.ParamDtcc.Mode, _enhancementInfo.ParamDtcc.Level, _enhancementInfo.ParamDtcc.Brightness, _enhancementInfo.ParamDtcc.ColorLevel, _enhancementInfo.ParamDtcc.Size);
					}

					// Frmsyn
					if (Convert.ToBoolean(_enhancementInfo.ParamFrmsyn.IsUse))
					{
						iVideoActiveX.SetVisibilityEnhancementFrmsyn(_enhancementInfo.ParamFrmsyn.Type,
							_enhancementInfo.ParamFrmsyn.Precision, _enhancementInfo.ParamFrmsyn.Range,
							_enhancementInfo.ParamFrmsyn.DetectMode, _enhancementInfo.ParamFrmsyn.DetectLevel, _enhancementInfo.ParamFrmsyn.NoiseLevel);
					}
				}
			}

			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "SetEnhancementInfo() EnhancementRet = " + enhancementRet.ToString());

			// A negative code is only reported; _enhancementInfo and _enhancementMode are left as
			// they were. The method returns 0 when the control is missing or is a sequence or 3DNR
			// control.
			if (enhancementRet < 0)
			{
				// エラーの場合、メッセージを通知
				ReturnInfo returnInfo = new ReturnInfo(Constant.MessageType.EV_VIDEO_NOT_ENOUGH_PERFORMANCE, enhancementRet, 0, null, null);

				// RemoteObject確認
				if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
				{
					// Remote通知
					MainAPRemoteObjectWrapper.NotifyMessageReturn((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), returnInfo);
				}
			}

			return enhancementRet;
		}

		/// <summary>
		/// 明瞭化のマスク処理を設定する。
		/// </summary>
		/// <param name="startPos">設定する左上位置</param>
		/// <param name="endPos">設定する右下位置</param>
		public void SetVisibilityEnhancementMaskArea(Point startPos, Point endPos)
		{
			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "SetVisibilityEnhancementMaskArea() startPos(X = " + startPos.X + ",Y = " + startPos.Y + "), endPos(X = " + endPos.X + ",Y = " + endPos.Y + ")");

			// 戻り値
			int maskRet = 0;

			// 対象のコントロール
			IVideoActiveX iVideoActiveX = GetIVideoActiveXOfSpecifiedArea(SelectPositon);

			// 対象の表示領域が存在する場合
			if (iVideoActiveX != null)
			{
				// マスク設定
				maskRet = iVideoActiveX.SetVisibilityEnhancementMaskArea(startPos.X, startPos.Y, endPos.X, endPos.Y);
			}

			// maskRet stays 0 when the selected area has no control, so the rectangle is still
			// saved and _maskMode set.
			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "SetVisibilityEnhancementMaskArea() MaskRet = " + maskRet.ToString());

			// The saved rectangle is what SetMaskArea later applies to another area. A negative
			// code keeps the previous rectangle and sends MASK_VIDEO_NOT_ENOUGH_PERFORMANCE.
			if (maskRet >= 0)
			{
				// メンバ変数に保存
				_startPos = startPos;
				_endPos = endPos;
				_maskMode = true;
			}
			else
			{
				// エラーの場合、メッセージを通知
				ReturnInfo returnInfo = new ReturnInfo(Constant.MessageType.MASK_VIDEO_NOT_ENOUGH_PERFORMANCE, maskRet, 0, null, null);

				// RemoteObject確認
				if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
				{
					// Remote通知
					MainAPRemoteObjectWrapper.NotifyMessageReturn((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), returnInfo);
				}
			}
		}

		/// <summary>
		/// 明瞭化のマスク処理を解除する
		/// </summary>
		public void ClearVisibilityEnhancementMaskArea()
		{
			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "ClearVisibilityEnhancementMaskArea()");

			// 明瞭化を解除する
			IVideoActiveX iVideoActiveX = GetIVideoActiveXOfSpecifiedArea(SelectPositon);

			// 対象の表示領域が存在する場合
			if (iVideoActiveX != null)
			{
				// マスク領域解除
				iVideoActiveX.ClearVisibilityEnhancementMaskArea();
			}

			// _maskMode is cleared even when there is no control, but _startPos and _endPos are
			// kept.
			_maskMode = false;
		}

		/// <summary>
		/// 明瞭化の表示文字列を設定する
		/// </summary>
		public void SetVisibilityEnhancementText(bool isDisp, int pos, string title, string fontName)
		{
			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "SetVisibilityEnhancementText()");

			// Only the saved caption fields change here; the caption on screen changes on the next
			// successful enhancement start.
			_textDisp = isDisp;

			// 表示位置タイプ設定
			switch (pos)
			{
				// 左上
				case (int)CameraTextPositionType.TopLeft:
					_dispVisibilityEnhancementPos = CameraTextPositionType.TopLeft;
					break;

				case (int)CameraTextPositionType.TopCenter:
					_dispVisibilityEnhancementPos = CameraTextPositionType.TopCenter;
					break;

				case (int)CameraTextPositionType.TopRight:
					_dispVisibilityEnhancementPos = CameraTextPositionType.TopRight;
					break;

				case (int)CameraTextPositionType.BottomLeft:
					_dispVisibilityEnhancementPos = CameraTextPositionType.BottomLeft;
					break;

				case (int)CameraTextPositionType.BottomCenter:
					_dispVisibilityEnhancementPos = CameraTextPositionType.BottomCenter;
					break;

				case (int)CameraTextPositionType.BottomRight:
					_dispVisibilityEnhancementPos = CameraTextPositionType.BottomRight;
					break;

				// A pos that matches none of the six positions leaves the previous
				// _dispVisibilityEnhancementPos in place.
				default:
					break;
			}

			_enhancementText = title;
			_enhancementFont = fontName;
		}

		/// <summary>
		/// マスク領域の設定
		/// </summary>
		/// <param name="isSet">設定：true 解除：false</param>
		public void SetMaskArea(int selectPosition, bool isSet)
		{
			// With isSet true, the saved _startPos/_endPos rectangle is applied to the given area
			// without checking _maskMode. With isSet false, the area's mask is removed but
			// _maskMode is left unchanged.
			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "SetMaskArea() isSet = " + isSet.ToString());

			// 対象のコントロール
			IVideoActiveX iVideoActiveX = GetIVideoActiveXOfSpecifiedArea(selectPosition);

			// 対象の表示領域が存在する場合
			if (iVideoActiveX != null)
			{
				// 設定の場合
				if (isSet == true)
				{
					// 戻り値
					int maskRet = 0;

					// マスク設定
					maskRet = iVideoActiveX.SetVisibilityEnhancementMaskArea(_startPos.X, _startPos.Y, _endPos.X, _endPos.Y);

					APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "SetMaskArea() MaskRet = " + maskRet.ToString());

					// On a negative code the error is reported and the method returns; no saved
					// state changes on either outcome.
					if (maskRet < 0)
					{
						// エラーの場合、メッセージを通知
						ReturnInfo returnInfo = new ReturnInfo(Constant.MessageType.MASK_VIDEO_NOT_ENOUGH_PERFORMANCE, maskRet, 0, null, null);

						// RemoteObject確認
						if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
						{
							// Remote通知
							MainAPRemoteObjectWrapper.NotifyMessageReturn((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), returnInfo);
						}

						return;
					}
				}
				else
				{
					// マスク設定解除
					iVideoActiveX.ClearVisibilityEnhancementMaskArea();
				}
			}
		}

		/// <summary>
		/// Builds the same EnhancementInfo as SetVisibilityEnhancement, with default objects for
		/// unused filters, but only saves it. No control is touched and nothing is checked for
		/// errors.
		/// </summary>
		public void SetVisibilityEnhancementParam(SvVisibleEnhancementNtyData data)
		{
			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "SetVisibilityEnhancementParam()");

			// パラメータ設定用構造体
			EnhancementInfo info = new EnhancementInfo();

			if (Convert.ToBoolean(data.snowIsUse) == true)
			{
				info.ParamSnow = new EnhancementInfoSnow();

				info.ParamSnow.IsUse = data.snowIsUse;
				info.ParamSnow.Mode = data.snowIsMode;
				info.ParamSnow.Level = data.snowIsLevel;
			}
			else
			{
				info.ParamSnow = new EnhancementInfoSnow();
			}
			if (Convert.ToBoolean(data.dtccIsUse) == true)
			{
				info.ParamDtcc = new EnhancementInfoDtcc();

				info.ParamDtcc.IsUse = data.dtccIsUse;
				info.ParamDtcc.Mode = data.dtccMode;
				info.ParamDtcc.Level = data.dtccLevel;
				info.ParamDtcc.Brightness = data.dtccBrightness;
				info.ParamDtcc.ColorLevel = data.dtccColorLevel;
				info.ParamDtcc.Size = data.dtccSize;
			}
			else
			{
				info.ParamDtcc = new EnhancementInfoDtcc();
			}
			if (Convert.ToBoolean(data.frmsynIsUse) == true)
			{
				info.ParamFrmsyn = new EnhancementInfoFrmsyn();

				info.ParamFrmsyn.IsUse = data.frmsynIsUse;
				info.ParamFrmsyn.Type = data.frmsynType;

				info.ParamFrmsyn.Precision = data.frmsynPrecision;
				info.ParamFrmsyn.Range = data.frmsynRange;
				info.ParamFrmsyn.DetectMode = data.frmsynDetectMode;
				info.ParamFrmsyn.DetectLevel = data.frmsynDetectLevel;
				info.ParamFrmsyn.NoiseLevel = data.frmsynNoiseLevel;
			}
			else
			{
				info.ParamFrmsyn = new EnhancementInfoFrmsyn();
			}

			info.EnhancementSelectMode = data.ImageInfo;

			// メンバ変数に保存
			_enhancementInfo = info;
			_enhancementMode = true;
		}

		/// <summary>
		/// This state-only form of ClearVisibilityEnhancement(true) clears the saved mode without
		/// stopping enhancement or removing the caption on any control.
		/// </summary>
		public void SetVisibilityEnhancementClear()
		{
			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "SetVisibilityEnhancementClear()");

			_enhancementInfo.EnhancementSelectMode = (int)Constant.VEnhancementSelectMode.VEnhancementSelectMode_None;
			_enhancementMode = false;
		}

		/// <summary>
		/// Saves the mask rectangle and sets _maskMode without applying it to a control;
		/// SetMaskArea applies it later.
		/// </summary>
		public void SetMaskParam(Point startPos, Point endPos)
		{
			APLog.Print("ImageAreaUC", APLog.LogLevel.FUNCTION_INFO, "SetMaskParam()");

			// メンバ変数に保存

			_startPos = startPos;
			_endPos = endPos;
			_maskMode = true;
		}
	}
}
