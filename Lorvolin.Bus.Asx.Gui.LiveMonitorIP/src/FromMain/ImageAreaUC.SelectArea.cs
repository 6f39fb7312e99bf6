/*
 * Moves the selection frame between image areas and then re-runs the area click path.
 * ChangeSelectArea turns a camera ID into an area index and hands it to ChangeSelectAreaCommon.
 * That method may refuse the move; otherwise it fires SelectAreaChanging and resets the fisheye
 * crop number when the position changes, then calls SetAudioArea and raises AreaClick with
 * _isForcedClickFunc set.
 */
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP;
using Lorvolin.Bus.Asx.Logic.Equipments;
using LogicMain = Lorvolin.Bus.Asx.Logic.AsDB.AsLogicMain;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC
    {
        /// <summary>
        /// 指定カメラIDの映像エリアへ選択枠を移動する
        /// </summary>
        /// <param name="cameraID">カメラID</param>
        /// <returns>true:移動した / false:移動しない</returns>
        public bool ChangeSelectArea(int cameraID)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "ChangeSelectArea() cameraID = " + cameraID.ToString());
            bool retOk = false;
            int selectPos = 0;
            // The index is the position in _area of the first entry with this camera ID, e.g. a
            // match in the third entry gives 2. No match returns false without touching the
            // selection.
            foreach (AreaInfo areaInfo in _area)
            {
                if (areaInfo.imageInfo.cameraID == cameraID)
                {
                    retOk = true;
                    break;
                }
                selectPos++;
            }
            if (!retOk)
            {
                return false;
            }
            return ChangeSelectAreaCommon(selectPos, false);
        }

        /// <summary>
        /// 選択枠移動
        /// </summary>
        /// <param name="selectPos">選択エリア</param>
        /// <param name="selectFrameMoveProcessing">選択枠移動処理中フラグ</param>
        /// <returns>true:処理した / false:処理しない</returns>
        public bool ChangeSelectAreaCommon(int selectPos, bool selectFrameMoveProcessing)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "ChangeSelectAreaCommon() selectPos = " + selectPos.ToString());

            // For _liveIPIndex 1 to 3 the move is refused when _parentimageCount is 16 or fewer;
            // other indexes continue.
            var cbMode = _liveIPIndex;
            switch(cbMode)
            {
                case 1:
                case 2:
                case 3:
                {
                    if (_parentimageCount <= 16)
                    {
                        return false;
                    }
                    break;
                }
                default:
                {
                    break;
                }
            }

            int selectPostionOld = _selectPositon;
            // Setting the old position to -1 makes the change branch run even when selectPos
            // equals the current position, so SelectAreaChanging fires and the crop number is
            // reset. This happens when there is no selection frame and no sequence, for the two
            // listed app types, or for other app types when GetLiveMonitorOperation is also false.
            if (_monitor == LogicMain.AppType.ASR500_CONTROL || _monitor == LogicMain.AppType.ASR510_CONNECT_OTHERWINDOW)
            {
                if ((!_selectFrame) && (!_sequence))
                {
                    selectPostionOld = -1;
                    APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "ChangeSelectArea() 別プロセスから選択枠移動");
                }
            }
            else if (((!_selectFrame) && (!_sequence)) && (!GetLiveMonitorOperation()))
            {
                selectPostionOld = -1;
                APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "Area_Click() ライブモニター制御無し");
            }

            //選択枠移動
            if (selectPostionOld != selectPos)
            {
                // The handler is copied to a local before the null check, so the delegate invoked
                // is the one that was checked.
                var selEvent = SelectAreaChanging;
                if (selEvent != null)
                {
                    selEvent(this, null);
                }

                _selectPositon = selectPos;
                _fishEyeCropNumber = 0;
            }

            //映像エリア再生情報変更
            SetAudioArea();
            // The result is true whenever the refusal above did not apply, whether or not
            // AreaClick has handlers.
            if (AreaClick != null)
            {
                // フラグを有効にしてクリックイベント
                _isForcedClickFunc = true;
                _selectFrameMoveProcessing = selectFrameMoveProcessing;
                this.AreaClick(this, null);
            }

            return true;
        }
    }
}
