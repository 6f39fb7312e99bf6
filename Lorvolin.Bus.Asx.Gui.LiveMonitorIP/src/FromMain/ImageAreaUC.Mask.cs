/*
 * Forwards speech-extraction and audio requests from the main application to the
 * ExtractionAudioManager singleton. Except where it reads the selected area, it acts on the video
 * control of area 0. The control-facing methods fetch that control with
 * GetIVideoActiveXOfSpecifiedArea and skip their work when it is null. The mode, menu and execute
 * paths also require the control's runtime type name to contain "WebMediaActiveX".
 * CheckSelectAreaExtractionAudioEnable combines an INI limit, the manager's check and the
 * control's fisheye, VMR and sequence state, and can report back to the main process over the
 * MainAPRemoteObject client. The group ID, reload and register calls reach only the manager, so
 * their state is shared with every user of ExtractionAudioManager.Instance.
 */
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;
using System;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using WEBMEDIALib;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP;


namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : UserControl
    {
        /// <summary>
        /// Only resets the _maskMode flag; it reaches neither a video control nor the manager.
        /// </summary>
        public void SetMaskClear()
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetMaskClear()");
            _maskMode = false;
        }

        /// <summary>
        /// 発話抽出モードを設定する
        /// </summary>
        /// <param name="mode">発話抽出モード</param>
        public void SetExtractionAudioMode(bool mode)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetExtractionAudioMode()");
            IVideoActiveX iLorvolinVideoActiveX = GetIVideoActiveXOfSpecifiedArea(0);
            // The runtime type name test limits this to WebMediaActiveX-based controls, and a
            // control in sequence mode is skipped, so in either case the call changes nothing.
            if ((iLorvolinVideoActiveX != null) && (!iLorvolinVideoActiveX.Sequence) && iLorvolinVideoActiveX.GetType().ToString().Contains("WebMediaActiveX"))
            {
                ExtractionAudioManager.Instance.SetExtractionAudioMode(mode, iLorvolinVideoActiveX);
                // Turning the mode off re-enables VMD on area 0, passing in the fisheye receive
                // and decode modes that GetFishEyeMode currently reports, so the fisheye setup is
                // kept as it is.
                if (!mode)
                {
                    FishEyeReceiveModeType receiveMode;
                    FishEyeDecodeModeType decodeMode;
                    GetFishEyeMode(0, out receiveMode, out decodeMode);
                    SetVMDEnable(0, receiveMode, decodeMode, true);
                }
            }
        }

        /// <summary>
        /// メニューを閉じるかを判定する
        /// </summary>
        /// <param name="mode">メニュー種別</param>
        /// <returns>true:閉じる / false:閉じない</returns>
        public bool CheckMenuClose(int mode)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "CheckMenuClose()");
            IVideoActiveX iLorvolinVideoActiveX = GetIVideoActiveXOfSpecifiedArea(0);
            if ((iLorvolinVideoActiveX != null) && (!iLorvolinVideoActiveX.Sequence) && iLorvolinVideoActiveX.GetType().ToString().Contains("WebMediaActiveX"))
            {
                // Menu kinds 1 and 2 close when the extraction icon is off, while kind 3 and every
                // other kind close when it is on. Example: mode 5 with the icon shown returns
                // true, and mode 1 with the icon shown falls through to false.
                if ((mode == 1) || (mode == 2))
                {
                    if (!iLorvolinVideoActiveX.ExtractionAudioIconMode)
                    {
                        return true;
                    }
                }
                if ((mode == 3) && iLorvolinVideoActiveX.ExtractionAudioIconMode)
                {
                    return true;
                }
                if ((mode != 1) && (mode != 2) && (mode != 3) && iLorvolinVideoActiveX.ExtractionAudioIconMode)
                {
                    return true;
                }
                return false;
            }
            // No area-0 control, a control in sequence mode or a control that is not
            // WebMediaActiveX-based always keeps the menu open.
            return false;
        }

        /// <summary>
        /// 発話抽出の有効/無効を設定する
        /// </summary>
        public void SetExtractionAudio(int no, bool enable)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetExtractionAudio()");
            IVideoActiveX iLorvolinVideoActiveX = GetIVideoActiveXOfSpecifiedArea(0);
            if (iLorvolinVideoActiveX != null)
            {
                // Any non-null area-0 control is passed on, without the type or sequence checks
                // that SetExtractionAudioMode makes.
                ExtractionAudioManager.Instance.SetExtractionAudioEnable(no, enable, iLorvolinVideoActiveX);
            }
        }

        /// <summary>
        /// 音声クリアのレベルを設定する
        /// </summary>
        public void SetVoiceClear(int level)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetVoiceClear()");
            IVideoActiveX iLorvolinVideoActiveX = GetIVideoActiveXOfSpecifiedArea(0);
            if (iLorvolinVideoActiveX != null)
            {
                // The level is not range-checked here; it goes to the manager as given.
                ExtractionAudioManager.Instance.SetVoiceClear(iLorvolinVideoActiveX, level);
            }
        }

        /// <summary>
        /// 選択エリアで発話抽出が可能かを確認する
        /// </summary>
        /// <param name="notification">true:結果をメインへ通知する</param>
        /// <returns>true:発話抽出可能 / false:不可</returns>
        public bool CheckSelectAreaExtractionAudioEnable(bool notification)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "CheckSelectAreaExtractionAudioEnable() notification = " + notification.ToString());
            // bRet is the value returned to the caller and ret is the code sent to the main
            // process; both stay false and 0 when area 0 has no control.
            bool bRet = false;
            int ret = 0;
            IVideoActiveX iLorvolinVideoActiveX = GetIVideoActiveXOfSpecifiedArea(0);
            if (iLorvolinVideoActiveX != null)
            {
                //INIファイルから選択枠最大数取得
                int exAudioMaxScreen = ConstantManager.Instance.GetAsInt("ExtractionAudioMaxScreen");
                // The INI value is clamped to 1..16. Example: 0 or a negative value becomes 1, and
                // 20 becomes 16.
                if (exAudioMaxScreen <= 0)
                {
                    exAudioMaxScreen = 1;
                }
                else if (exAudioMaxScreen > 16)
                {
                    exAudioMaxScreen = 16;
                }

                // Because of the short-circuit &&, too many parent images gives false and 0
                // without asking the manager. Example: a limit of 4 with _parentimageCount 9 gives
                // false and 0.
                if ((_parentimageCount <= exAudioMaxScreen) && ExtractionAudioManager.Instance.CheckEctractionAudioEnable(iLorvolinVideoActiveX))
                {
                    bRet = true;
                    // Code 1 also needs the first area selected, and either fisheye receive 0 with
                    // decode 0 or receive 9. It further needs VMREnable other than 2 and no
                    // sequence. Otherwise bRet can be true while 0 is sent.
                    if ((_selectPositon == 0) &&
                        (((iLorvolinVideoActiveX.FishEyeReceiveMode == 0) && (iLorvolinVideoActiveX.FishEyeDecodeMode == 0)) || (iLorvolinVideoActiveX.FishEyeReceiveMode == 9)) &&
                        (iLorvolinVideoActiveX.VMREnable != 2) && (!iLorvolinVideoActiveX.Sequence))
                    {
                        ret = 1;
                    }
                    else
                    {
                        ret = 0;
                    }
                }
                else
                {
                    bRet = false;
                    ret = 0;
                }
            }

            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "CheckSelectAreaExtractionAudioEnable() bRet = " + bRet.ToString() + ", ret = " + ret.ToString());
            // The notification goes out even when no control was found, carrying 0, but only if
            // the MainAPRemoteObject client is registered.
            if (notification)
            {
                ReturnInfo data = new ReturnInfo(2, ret, 0, null, null);
                if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                {
                    MainAPRemoteObjectWrapper.NotifyMessageReturn((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), data);
                }
            }
            return bRet;
        }

        /// <summary>
        /// 発話抽出を実行／解除する
        /// </summary>
        public void ExecExtractionAudio(bool exec)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "ExecExtractionAudio()　exec = " + exec.ToString());
            IVideoActiveX iLorvolinVideoActiveX = GetIVideoActiveXOfSpecifiedArea(0);
            if ((iLorvolinVideoActiveX != null) && iLorvolinVideoActiveX.GetType().ToString().Contains("WebMediaActiveX"))
            {
                // true restores the manager's saved previous settings and returns early, and false
                // clears extraction. Unlike the mode setter, sequence mode is not checked here.
                if (exec)
                {
                    ExtractionAudioManager.Instance.SetExtractionAudioPrevSettings(iLorvolinVideoActiveX);
                    return;
                }
                ExtractionAudioManager.Instance.ClearExtractionAudio(iLorvolinVideoActiveX);
            }
        }

        /// <summary>
        /// 発話マイクのグループIDを設定する
        /// </summary>
        public void SetExtractionAudioGroupID(int grpID)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetExtractionAudioGroupID() grpID = " + grpID.ToString());
            // The group ID is stored on the singleton, so it outlives this call and is shared with
            // every user of ExtractionAudioManager.Instance.
            ExtractionAudioManager.Instance.GroupSeqID = grpID;
        }

        /// <summary>
        /// 発話抽出情報を読み直す
        /// </summary>
        public void ReloadExtractionAudioInfo()
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "ReloadExtractionAudioInfo()");
            // Reload and register take no area and touch no video control; they act only on the
            // manager's own data.
            ExtractionAudioManager.Instance.ReadExtractionAudioInfo();
        }

        /// <summary>
        /// 発話抽出情報を登録する
        /// </summary>
        public void RegExtractionAudioInfo()
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "RegExtractionAudioInfo()");
            ExtractionAudioManager.Instance.RegExtractionAudioInfo();
        }

        /// <summary>
        /// 選択エリアの発話抽出アイコン表示状態を取得する
        /// </summary>
        public bool CheckExtractionAudioIconMode()
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "CheckExtractionAudioIconMode()");
            // Unlike the other methods here, this reads the selected area rather than area 0, and
            // a missing control reads as icon off.
            IVideoActiveX iLorvolinVideoActiveX = GetIVideoActiveXOfSpecifiedArea(_selectPositon);
            return (iLorvolinVideoActiveX != null) && iLorvolinVideoActiveX.ExtractionAudioIconMode;
        }

        /// <summary>
        /// ノイズリダクションのレベルを設定する
        /// </summary>
        public void SetNoiseReduction(int level)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "SetNoiseReduction()");
            IVideoActiveX iLorvolinVideoActiveX = GetIVideoActiveXOfSpecifiedArea(0);
            if (iLorvolinVideoActiveX != null)
            {
                // As with voice clear and mic volume, the level reaches the manager unchecked and
                // nothing happens without an area-0 control.
                ExtractionAudioManager.Instance.SetNoiseReduction(iLorvolinVideoActiveX, level);
            }
        }

        /// <summary>
        /// マイク音量を変更する
        /// </summary>
        public void ChgMicVolume(int level)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "ChgMicVolume()");
            IVideoActiveX iLorvolinVideoActiveX = GetIVideoActiveXOfSpecifiedArea(0);
            if (iLorvolinVideoActiveX != null)
            {
                ExtractionAudioManager.Instance.ChgMicVolume(iLorvolinVideoActiveX, level);
            }
        }
    }
}
