/*
 * Drives pan and tilt for cameras behind a briveBex recorder by posting named control CGIs through
 * ControlCgiSender, mostly to the recorder and, for drag zoom, straight to the camera. Every
 * public operation first looks the channel up in the camera list read from the database at
 * construction. A channel marked for direct control is handed to that camera's own CameraPanTilt
 * command, and a channel in four-stream mode makes the moves, and ScreenPt unless it is radar, do
 * nothing. Start and the direction moves store a CGI name and arguments, send them once in
 * TimerStart, then resend them every second from PanTiltClock until StopTimer disposes the timer.
 * ScreenPt, PtPadEnd and DragAndZoom send a single request, and any send error reaches
 * Certificate_Error only when a failure follows a success.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Timers;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex {
    /// <summary>
    /// カメラのパンチルトテンプレート(NVRコンポーネント)クラス
    /// </summary>
    public class CameraPanTiltComponent : ICameraPanTilt, ICommand {

        #region フィールド

        /// <summary>
        /// Area number passed to the last Start or direction move. PtPadEnd reuses it so that its
        /// zero request names the same fisheye quadrant as the move it ends, and a value outside 1
        /// to 4 means no AREA part there either.
        /// </summary>
        private int  _fourPtzNo;

        /// <summary>
        /// パラメタ
        /// </summary>
        protected static string[] _args;

        /// <summary>
        /// タイマ
        /// </summary>
        private static Timer _timer;

        /// <summary>
        /// 親コンポーネント
        /// </summary>
        protected briveBexComponent _equipment;

        /// <summary>
        /// コマンド
        /// </summary>
        private const string COMMAND_NAME = "CameraPanTilt";

        /// <summary>
        /// タイマ間隔(ミリ秒)
        /// </summary>
        private int _interval = 1000;

        /// <summary>
        /// Cgi名称
        /// </summary>
        private string _cgiName = "Pt_End_Cgi";

        /// <summary>
        /// エラーコード
        /// </summary>
        private int _error;

        /// <summary>
        /// カメラ一覧
        /// </summary>
        protected Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

        #endregion 

        #region コンストラクタ

        /// <summary>
        /// パンチルト制御のNVRコンポーネント
        /// </summary>
        /// <param name="equipment">親コンポーネント</param>
        public CameraPanTiltComponent(IEquipment equipment) {
            // The camera list is read only here and nothing in this class reloads it, so every
            // later lookup (direct control, four-stream mode, radar, drag-zoom capability)
            // reflects the database as it was when the component was built.
            APLog.Print("briveBex", APLog.LogLevel.ALL
                        , "CameraPanTiltComponent.CameraPanTiltComponent()");

            // The cast throws unless the equipment really is a briveBexComponent.
            _equipment = (briveBexComponent)equipment;

            //DBよりカメラ一覧取得
            ASDBRemoteObjectWrapper.GetCameraList(_equipment.EquipmentId, ref _cameraModels);
        }

        #endregion

        #region ICameraPanTilt メンバ

        /// <summary>
        /// パン・チルト(開始)
        /// </summary>
        /// <param name="chNo">カメラのチャンネル番号</param>
        /// <param name="coordinatesX">カメラのパンの座標値</param>
        /// <param name="coordinatesY">カメラのチルトの座標値</param>
        /// <param name="fourPtzNo">魚眼カメラ4分割の座標値</param>
        ///  <remarks>
        /// 　1度、座標値が16変化する。0～32
        /// </remarks>
        public virtual void Start(int chNo, int coordinatesX, int coordinatesY,int fourPtzNo) {
            // Unlike the direction moves, Start carries a pan and tilt offset. Each coordinate
            // goes through Change16Param: coordinatesX 0 gives 16, 16 gives 0 and 32 gives -16.
            // The area suffix goes on the tilt argument rather than the channel, and Pt_Pad_Cgi is
            // resent each second until stopped, normally by PtPadEnd.
            APLog.Print("briveBex", APLog.LogLevel.ALL, "CameraPanTiltComponent.Start()");

            ICommand targetCommand;
            // A directly controlled channel is passed on to the camera's own command and nothing
            // is sent from here. When the channel was found but the query returned no command, the
            // call is dropped without any message.
            if (CheckDirectCamera(chNo, out targetCommand)) {

                //直接制御可能なとき
                if (targetCommand != null) {
                    ((ICameraPanTilt)targetCommand).Start(chNo, coordinatesX, coordinatesY, fourPtzNo);
                }
                return;
            }

            // The return comes before StopTimer, so a four-stream channel leaves any repeat
            // already running for an earlier move untouched.
            if (CheckFourStreamMode(chNo)) {
                return;
            }

            //タイマ停止
            StopTimer();

            //パラメタセット
            _args = new string[3];
            // _args is static and shared by every instance. PanTiltClock reads it on each tick, so
            // all three slots must be filled before TimerStart runs.
            _args[0] = Convert.ToString(chNo);
            _args[1] = Convert.ToString(ChangeCoordinatesPan(coordinatesX));
            _args[2] = Convert.ToString(ChangeCoordinatesTilt(coordinatesY));
            // Area 1 to 4 selects a quadrant of a four-way split fisheye view, and any other
            // value, 0 included, adds nothing. Example: fourPtzNo 2 with a tilt offset of -4 gives
            // the third argument "-4&AREA=2".
            if (fourPtzNo >= 1 && fourPtzNo <= 4) {
                _args[2] += "&" + "AREA" + "=" + fourPtzNo.ToString();
            }
            // Stored even when outside 1 to 4, so a later PtPadEnd also leaves out the AREA part.
            _fourPtzNo = fourPtzNo;

            // The name must be set before TimerStart, which sends _cgiName at once and again on
            // every tick.
            _cgiName = "Pt_Pad_Cgi";

            // タイマ開始
            TimerStart();
        }

        /// <summary>
        /// チルトダウン
        /// </summary>
        /// <param name="chNo">カメラのチャンネル番号</param>
        public virtual void Down(int chNo,int fourPtzNo) {
            // Same sequence as every direction move: hand off to a direct camera, skip four-stream
            // channels, stop any repeat, build a one-element argument, then start the repeating
            // send.
            APLog.Print("briveBex", APLog.LogLevel.ALL, "CameraPanTiltComponent.Down()");

            ICommand targetCommand;
            if (CheckDirectCamera(chNo, out targetCommand)) {

                //直接制御可能なとき
                if (targetCommand != null) 
                {
                    ((ICameraPanTilt)targetCommand).Down(chNo, fourPtzNo);
                }
                return;
            }

            if (CheckFourStreamMode(chNo)) {
                return;
            }

            //タイマ停止
            StopTimer();

            //パラメタセット
            _args = new string[1];
            _args[0] = chNo.ToString(CultureInfo.CurrentCulture);
            // Here the area suffix rides on the channel argument. Example: channel 3 with area 4
            // gives "3&AREA=4".
            if (fourPtzNo >= 1 && fourPtzNo <= 4) {
                _args[0] += "&" + "AREA" + "=" + fourPtzNo.ToString();
            }
            _fourPtzNo = fourPtzNo;

            // Pt_Down_Cgi is resent about every second until End, PtPadEnd, ScreenPt or another
            // move reaches StopTimer.
            _cgiName = "Pt_Down_Cgi";

            // タイマ開始
            TimerStart();
        }

        /// <summary>
        /// パンLeft
        /// </summary>
        /// <param name="chNo">カメラのチャンネル番号</param>
	    public virtual void Left(int chNo, int fourPtzNo) {
            // Left differs from Down only in the CGI name. Calling it while Down is repeating
            // stops that repeat first, so only one direction is resent at a time.
            APLog.Print("briveBex", APLog.LogLevel.ALL, "CameraPanTiltComponent.Left()");

            ICommand targetCommand;
            if (CheckDirectCamera(chNo, out targetCommand)) {

                //直接制御可能なとき
                if (targetCommand != null) {
                    ((ICameraPanTilt)targetCommand).Left(chNo, fourPtzNo);
                }
                return;
            }

            if (CheckFourStreamMode(chNo)) {
                return;
            }

            //タイマ停止
            StopTimer();

            //パラメタセット
            _args = new string[1];
            _args[0] = chNo.ToString(CultureInfo.CurrentCulture);
            if (fourPtzNo >= 1 && fourPtzNo <= 4) {
                _args[0] += "&" + "AREA" + "=" + fourPtzNo.ToString();
            }
            _fourPtzNo = fourPtzNo;

            _cgiName = "Pt_Left_Cgi";

            // タイマ開始
            TimerStart();
        }

        /// <summary>
        /// パンLeftチルトDown
        /// </summary>
        /// <param name="chNo">カメラのチャンネル番号</param>
        public virtual void LeftDown(int chNo, int fourPtzNo) {
            // Diagonal moves send one combined CGI, Pt_Ld_Cgi here, rather than alternating a left
            // request and a down request.
            APLog.Print("briveBex", APLog.LogLevel.ALL, "CameraPanTiltComponent.LeftDown()");

            ICommand targetCommand;
            if (CheckDirectCamera(chNo, out targetCommand)) {

                //直接制御可能なとき
                if (targetCommand != null) {
                    ((ICameraPanTilt)targetCommand).LeftDown(chNo, fourPtzNo);
                }
                return;
            }

            if (CheckFourStreamMode(chNo)) {
                return;
            }

            //タイマ停止
            StopTimer();

            //パラメタセット
            _args = new string[1];
            _args[0] = chNo.ToString(CultureInfo.CurrentCulture);
            if (fourPtzNo >= 1 && fourPtzNo <= 4) {
                _args[0] += "&" + "AREA" + "=" + fourPtzNo.ToString();
            }
            _fourPtzNo = fourPtzNo;

            _cgiName = "Pt_Ld_Cgi";

            // タイマ開始
            TimerStart();
        }

        /// <summary>
        /// パンRightチルトDown
        /// </summary>
        /// <param name="chNo">カメラのチャンネル番号</param>
        public virtual void RightDown(int chNo, int fourPtzNo) {
            // The right-and-down diagonal uses Pt_Rd_Cgi and otherwise follows the same path as
            // LeftDown.
            APLog.Print("briveBex", APLog.LogLevel.ALL, "CameraPanTiltComponent.RightDown()");

            ICommand targetCommand;
            if (CheckDirectCamera(chNo, out targetCommand)) {

                //直接制御可能なとき
                if (targetCommand != null) {
                    ((ICameraPanTilt)targetCommand).RightDown(chNo, fourPtzNo);
                }
                return;
            }

            if (CheckFourStreamMode(chNo)) {
                return;
            }

            //タイマ停止
            StopTimer();

            //パラメタセット
            _args = new string[1];
            _args[0] = chNo.ToString(CultureInfo.CurrentCulture);
            if (fourPtzNo >= 1 && fourPtzNo <= 4) {
                _args[0] += "&" + "AREA" + "=" + fourPtzNo.ToString();
            }
            _fourPtzNo = fourPtzNo;

            _cgiName = "Pt_Rd_Cgi";

            // タイマ開始
            TimerStart();
        }

        /// <summary>
        /// パンRight
        /// </summary>
        /// <param name="chNo">カメラのチャンネル番号</param>
        public virtual void Right(int chNo, int fourPtzNo) {

            // Pan right, repeated through Pt_Right_Cgi, with the area suffix on the channel
            // argument as in the other direction moves.
            APLog.Print("briveBex", APLog.LogLevel.ALL, "CameraPanTiltComponent.Right()");

            ICommand targetCommand;
            if (CheckDirectCamera(chNo, out targetCommand)) {

                //直接制御可能なとき
                if (targetCommand != null) {
                    ((ICameraPanTilt)targetCommand).Right(chNo, fourPtzNo);
                }
                return;
            }

            if (CheckFourStreamMode(chNo)) {
                return;
            }

            //タイマ停止
            StopTimer();

            //パラメタセット
            _args = new string[1];
            _args[0] = chNo.ToString(CultureInfo.CurrentCulture);
            if (fourPtzNo >= 1 && fourPtzNo <= 4) {
                _args[0] += "&" + "AREA" + "=" + fourPtzNo.ToString();
            }
            _fourPtzNo = fourPtzNo;

            _cgiName = "Pt_Right_Cgi";

            // タイマ開始
            TimerStart();
        }

        /// <summary>
        /// Up
        /// </summary>
        /// <param name="chNo">カメラのチャンネル番号</param>
        public virtual void Up(int chNo, int fourPtzNo) {
            // Tilt up, repeated through Pt_Up_Cgi. Calling it again while it repeats restarts the
            // timer, and TimerStart sends one request at once.
            APLog.Print("briveBex", APLog.LogLevel.ALL, "CameraPanTiltComponent.Up()");

            ICommand targetCommand;
            if (CheckDirectCamera(chNo, out targetCommand)) {

                //直接制御可能なとき
                if (targetCommand != null) {
                    ((ICameraPanTilt)targetCommand).Up(chNo, fourPtzNo);
                }
                return;
            }

            if (CheckFourStreamMode(chNo)) {
                return;
            }

            //タイマ停止
            StopTimer();

            //パラメタセット
            _args = new string[1];
            _args[0] = chNo.ToString(CultureInfo.CurrentCulture);
            if (fourPtzNo >= 1 && fourPtzNo <= 4) {
                _args[0] += "&" + "AREA" + "=" + fourPtzNo.ToString();
            }
            _fourPtzNo = fourPtzNo;

            _cgiName = "Pt_Up_Cgi";

            // タイマ開始
            TimerStart();
        }

        /// <summary>
        /// Leftチルトup
        /// </summary>
        /// <param name="chNo">カメラのチャンネル番号</param>
        public virtual void LeftUp(int chNo, int fourPtzNo) {
            // The left-and-up diagonal uses Pt_Lu_Cgi.
            APLog.Print("briveBex", APLog.LogLevel.ALL, "CameraPanTiltComponent.LeftUp()");

            ICommand targetCommand;
            if (CheckDirectCamera(chNo, out targetCommand)) {

                //直接制御可能なとき
                if (targetCommand != null) {
                    ((ICameraPanTilt)targetCommand).LeftUp(chNo, fourPtzNo);
                }
                return;
            }

            if (CheckFourStreamMode(chNo)) {
                return;
            }

            //タイマ停止
            StopTimer();

            //パラメタセット
            _args = new string[1];
            _args[0] = chNo.ToString(CultureInfo.CurrentCulture);
            if (fourPtzNo >= 1 && fourPtzNo <= 4) {
                _args[0] += "&" + "AREA" + "=" + fourPtzNo.ToString();
            }
            _fourPtzNo = fourPtzNo;

            _cgiName = "Pt_Lu_Cgi";

            // タイマ開始
            TimerStart();
        }

        /// <summary>
        /// Rightチルトup
        /// </summary>
        /// <param name="chNo">カメラのチャンネル番号</param>
        public virtual void RightUp(int chNo, int fourPtzNo) {
            // The right-and-up diagonal uses Pt_Ru_Cgi. It has the same four-stream and
            // direct-camera early returns as the other moves.
            APLog.Print("briveBex", APLog.LogLevel.ALL, "CameraPanTiltComponent.RightUp()");

            ICommand targetCommand;
            if (CheckDirectCamera(chNo, out targetCommand)) {

                //直接制御可能なとき
                if (targetCommand != null) {
                    ((ICameraPanTilt)targetCommand).RightUp(chNo, fourPtzNo);
                }
                return;
            }

            if (CheckFourStreamMode(chNo)) {
                return;
            }

            //タイマ停止
            StopTimer();

            //パラメタセット
            _args = new string[1];
            _args[0] = chNo.ToString(CultureInfo.CurrentCulture);

            if (fourPtzNo >= 1 && fourPtzNo <= 4) {
                _args[0] += "&" + "AREA" + "=" + fourPtzNo.ToString();
            }
            _fourPtzNo = fourPtzNo;

            _cgiName = "Pt_Ru_Cgi";

            // タイマ開始
            TimerStart();
        }

        /// <summary>
        /// 停止
        /// </summary>
        /// <param name="chNo">カメラのチャンネル番号</param>
        public virtual void End(int chNo) {
            // End sends no CGI of its own and only halts the resends, whereas PtPadEnd also posts
            // a zero Pt_Pad_Cgi. The direct-camera hand-off still comes first, so a direct
            // channel's End reaches that camera's command.
            APLog.Print("briveBex", APLog.LogLevel.ALL, "CameraPanTiltComponent.End()");

            ICommand targetCommand;
            if (CheckDirectCamera(chNo, out targetCommand)) {

                //直接制御可能なとき
                if (targetCommand != null) {
                    ((ICameraPanTilt)targetCommand).End(chNo);
                }
                return;
            }

            // With no timer running there is nothing to stop, and StopTimer would do nothing in
            // that case as well.
            if (_timer == null) {
                return;
            }

            StopTimer();
        }

        /// <summary>
        /// 停止
        /// </summary>
        /// <param name="chNo">カメラのチャンネル番号</param>
        public void PtPadEnd(int chNo) {
            // Ends a Start move. It stops the repeat and, only if one was running, posts
            // Pt_Pad_Cgi once with pan and tilt 0 in place of an end request.
            APLog.Print("briveBex", APLog.LogLevel.ALL, "CameraPanTiltComponent.PtPadEnd()");

            ICommand targetCommand;
            if (CheckDirectCamera(chNo, out targetCommand)) {

                //直接制御可能なとき
                if (targetCommand != null) {
                    ((ICameraPanTilt)targetCommand).PtPadEnd(chNo);
                }
                return;
            }

            // Without a running timer no zero request is sent, so PtPadEnd after End, or twice in
            // a row, posts nothing.
            if (_timer == null) {
                return;
            }

            // タイマ停止
            StopTimer();

            //Pt_Pad_Cgi(Pt_Pad_Endの代わりに実行する) No0：0 No1：0 No2：0

            string[] args = new string[3];
            args[0] = Convert.ToString(chNo);
            args[1] = Convert.ToString(0);
            args[2] = Convert.ToString(0);

            // Uses the area stored by the last Start or move, not a parameter, so the zero request
            // targets the same quadrant that was being moved.
            if (_fourPtzNo >= 1 && _fourPtzNo <= 4) {
                args[2] += "&" + "AREA" + "=" + _fourPtzNo.ToString();
            }

            int error = 0;

            // Sent after StopTimer has reset _error to 0, so any failure here is reported to
            // Certificate_Error.
            ControlCgiSender.Instance.PostEquipmentCgi(
                _equipment.HostName
                    , _equipment.HttpPort
                    , _equipment.UserName
                    , _equipment.Password
                    , _equipment.ProxySetting
                    , _equipment.ProxyName
                    , _equipment.ProxyPort
                    , _equipment.HealthCheckResult
                    , "Pt_Pad_Cgi"
                    , _equipment.Uid
                    , args
                    , _equipment.SslFlag
                    , _equipment.Authentication
                    , ref error);

            // Certificate_Error fires only when a send fails after a success, or after StopTimer
            // reset _error. Example: results 0, E, E, 0, E for a nonzero E report at the second
            // and fifth sends only.
            if (error != 0 && _error == 0){
                _equipment.Certificate_Error(error);
            }

            // Keeps the last result for the next comparison, whichever method sends next.
            _error = error;
        }

        /// <summary>
        /// パン・チルト
        /// </summary>
        /// <param name="chNo">カメラのチャンネル番号</param>
        /// <param name="coordinatesX">カメラのパンの座標値</param>
        /// <param name="coordinatesY">カメラのチルトの座標値</param>
        /// <param name="coordinatesX_org">カメラのパンの座標値</param>
        /// <param name="coordinatesY_org">カメラのチルトの座標値</param>
        /// <param name="fourPtzNo">魚眼カメラ4分割の座標値</param>
        ///  <remarks>
        /// 　0～320
        /// 　カメラのチャンネル毎に、ビデオフォーマットの解像度とアスペクトの設定により、座標値の範囲が異なります。
        /// </remarks>
        public void ScreenPt(int chNo, int coordinatesX, int coordinatesY,int coordinatesX_org, int coordinatesY_org, int fourPtzNo) {

            // Single click-to-point move. It stops any repeating move, posts one request with the
            // screen coordinates, and starts no timer.
            APLog.Print("briveBex", APLog.LogLevel.ALL, "CameraPanTiltComponent.ScreenPt()");

            ICommand targetCommand;
            if (CheckDirectCamera(chNo, out targetCommand)) {

                //直接制御可能なとき
                if (targetCommand != null) {
                    ((ICameraPanTilt)targetCommand).ScreenPt(chNo, coordinatesX, coordinatesY, coordinatesX_org, coordinatesY_org, fourPtzNo);
                }
                return;
            }

            //迅速なPTにレーダーが対応していない可能性があるためレーダーのチェックを行う。
            bool isRadar = CheckRadarCh(chNo);

            // A four-stream channel is skipped only when it is not radar, so a radar channel still
            // gets its request in four-stream mode.
            if (CheckFourStreamMode(chNo) && !isRadar) {
                return;
            }

            // タイマ停止
            StopTimer();

            //パラメタセット
            string[] args = new string[3];
            string cgiplus = "";

            // Any nonzero fourPtzNo, not just 1 to 4, remaps the coordinates into the quadrant and
            // adds AREA to the channel argument. For example, (20, 10) with area 1 sends X 8, Y 20
            // and channel "n&AREA=1".
            if (fourPtzNo != 0) {
                Point p = ChangePosForFishEyeCropFour(coordinatesX, coordinatesY);
                coordinatesX = p.X;
                coordinatesY = p.Y;
                args[0] = Convert.ToString(chNo) + "&AREA=" + fourPtzNo.ToString();
            }
            else {
                args[0] = Convert.ToString(chNo);
            }

            args[1] = coordinatesX.ToString(CultureInfo.CurrentCulture);
            args[2] = coordinatesY.ToString(CultureInfo.CurrentCulture);

            cgiplus = "Pt_Start_Cgi";
            // Radar channels get the centering variant of the start CGI. Others get the plain
            // Pt_Start_Cgi.
            if (isRadar) {
                cgiplus = "Pt_Start_Cgi_Centering";
            }

            int error = 0;

            //CGI を発行する。
            ControlCgiSender.Instance.PostEquipmentCgi(
                _equipment.HostName
                    , _equipment.HttpPort
                    , _equipment.UserName
                    , _equipment.Password
                    , _equipment.ProxySetting
                    , _equipment.ProxyName
                    , _equipment.ProxyPort
                    , _equipment.HealthCheckResult
                    , cgiplus
                    , _equipment.Uid
                    , args
                    , _equipment.SslFlag
                    , _equipment.Authentication
                    , ref error);

            // Same report-once rule as the other sends. _error was reset by the StopTimer call
            // above only if a timer was running.
            if (error != 0 && _error == 0) {
                _equipment.Certificate_Error(error);
            }

            _error = error;
        }

        /// <summary>
        /// 映像画面ズーム設定
        /// </summary>
        /// <param name="chNo">カメラのチャンネル番号</param>
        /// <param name="sx">ドラッグ開始座標X</param>
        /// <param name="sy">ドラッグ開始座標Y</param>
        /// <param name="ex">ドラッグ終了座標X</param>
        /// <param name="ey">ドラッグ終了座標Y</param>
        public virtual void DragAndZoom(int chNo, int sx, int sy, int ex, int ey) {

            // Sends one drag-zoom request straight to the camera rather than through the recorder.
            // It does not check four-stream mode and does not touch the timer.
            ICommand targetCommand;
            if (CheckDirectCamera(chNo, out targetCommand)) {

                //直接制御可能なとき
                if (targetCommand != null) {
                    ((ICameraPanTilt)targetCommand).DragAndZoom(chNo, sx, sy, ex, ey);
                }
                return;
            }

            //対象CH情報取得
            CameraModel targetCh = null;
            // The first camera whose ChannelId matches is used. An unknown channel ends the call
            // with nothing sent.
            foreach (CameraModel cameraModel in _cameraModels) {
                if (cameraModel.ChannelId == chNo) {
                    targetCh = cameraModel;
                    break;
                }
            }

            if (targetCh == null) {
                return;
            }

            //カメラがドラッグズーム非対応の時ドラッグズーム指示を中断する。
            //ドラッグズームの対応は、ASX機種フラグで判定する。
            //「CAMERA_ONLY」と「DISP_CATALOG」- ビュー表示用機種名称、「BASE_CATALOG」- ある機種のバージョンアップ対応IPCAMの機種名称の組み合わせで設定されているので、カタログ名称が「NS202A」でも完全に区別ができないため、
            //VerSetによる対応機種のチェックを行う。

            if (targetCh.CatalogName != "NS202A"
                && !CapabilityInfoCommon.CheckDragZoomFunction(targetCh.DispCatalogName, targetCh.VersionNo)
                && !CapabilityInfoCommon.CheckDragZoomFunction(targetCh.BaseCatalogName, targetCh.VersionNo)) {

                // Reached only when the catalog name is not NS202A and neither the display nor the
                // base catalog name supports drag zoom at the camera's VersionNo.
                return;
            }

            string cgiName = "";
            // The array has six slots: start X, start Y, end X, end Y, the fixed value 640, and an
            // RS485 flag. The flag is filled only in the RS485 branch and is otherwise left null.
            _args = new string[6];

            _args[0] = Convert.ToString(sx);
            _args[1] = Convert.ToString(sy);
            _args[2] = Convert.ToString(ex);
            _args[3] = Convert.ToString(ey);
            _args[4] = Convert.ToString(640);

            //カタログに応じたCGIを切り替える
            switch (targetCh.CatalogName) {
                case "CAMERA_4K2K":
                    cgiName = "Drag_Zoom_Cgi_Camera4K2K";
                    break;

                case "H265_CAMERA":
                case "CAPABILITY_CAMERA":
                case "MULTISENSOR_CAMERA":
                case "RADAR":
                    // For these catalogs, RS485 support under either catalog name switches to the
                    // RS485 CGI and sets the sixth argument to on.
                    if(CapabilityInfoCommon.CheckRS485Function(targetCh.DispCatalogName, targetCh.VersionNo)
                        || CapabilityInfoCommon.CheckRS485Function(targetCh.BaseCatalogName, targetCh.VersionNo)){

                        _args[5] = "on";
                        cgiName = "Drag_Zoom_Cgi_CapabilityCamera_RS485";
                    }
                    else{
                        cgiName = "Drag_Zoom_Cgi_CapabilityCamera";
                    }
                    break;

                case "FISHEYE_CAMERA":
                    cgiName = "Drag_Zoom_Cgi_FishEyeCamera";
                    break;

                case "NS202A":
                    cgiName = "Drag_Zoom_Cgi_Ns202a";
                    break;

                // Any other catalog leaves cgiName empty, and that can happen when the capability
                // check passed through the display or base name. The empty name is still posted.
                default:
                    break;
            }
            int error = 0;
            //cgi送信
            ControlCgiSender.Instance.PostEquipmentCgi(
                            targetCh.IPAddress,
                            targetCh.HttpPortNo,
                            targetCh.CameraLogId,
                            Lorvolin.Bus.Asx.FW.Common.SecureStringConverter.Encode(targetCh.CameraLogPass),
                            false,
                            null,
                            0,
                            _equipment.HealthCheckResult,
                            cgiName, null,
                            _args,
                            targetCh.Ssl == (int)ConstantManager.SslFlag.SCHEME_HTTPS,
                            targetCh.Authentication,
                            ref error);

            if (error != 0 && _error == 0){
                _equipment.Certificate_Error(error);
            }

            _error = error;
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// タイマー起動
        /// </summary>
        private void TimerStart() {
            // Expects _cgiName and _args to be set and any earlier timer stopped, because it
            // creates a fresh timer and overwrites the static _timer field.
            APLog.Print("briveBex", APLog.LogLevel.ALL, "CameraPanTiltComponent.TimerStart()");

            int error = 0;
            // 1回目のCGI発行。
            ControlCgiSender.Instance.PostEquipmentCgi(_equipment.HostName
                    , _equipment.HttpPort
                    , _equipment.UserName
                    , _equipment.Password
                    , _equipment.ProxySetting
                    , _equipment.ProxyName
                    , _equipment.ProxyPort
                    , _equipment.HealthCheckResult
                    , _cgiName
                    , _equipment.Uid
                    , _args
                    , _equipment.SslFlag
                    , _equipment.Authentication
                    , ref error);

            if (error != 0 && _error == 0){
                _equipment.Certificate_Error(error);
            }

            _error = error;

            //パンチルトコマンド間隔調整
            _timer = new Timer();

            //タイマーイベント追加
            _timer.Elapsed += new ElapsedEventHandler(PanTiltClock);

            // _interval is 1000 ms and is not changed in this class, so the moves are resent about
            // once a second.
            _timer.Interval = _interval;
            // With AutoReset false each Elapsed fires once, and PanTiltClock re-enables the timer
            // after its send. A slow send therefore pushes the next one back instead of
            // overlapping it.
            _timer.AutoReset = false;

            //タイマーを起動
            _timer.Enabled = true;
        }

        /// <summary>
        /// タイマーのイベント処理
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベントを処理をするためのパラメータ。</param>
        private void PanTiltClock(object sender, ElapsedEventArgs e) {

            // Elapsed runs on a thread-pool thread. The lock is shared with StopTimer, so a tick
            // that gets the lock after StopTimer sees _timer null and sends nothing, and StopTimer
            // cannot dispose the timer in the middle of a send.
            lock (this){
                if (_timer != null){

                    APLog.Print("briveBex", APLog.LogLevel.ALL, "CameraPanTiltComponent.PanTiltClock() cgi=" + _cgiName);

                    //2回目以降のCGI発行
                    int error = 0;
                    ControlCgiSender.Instance.PostEquipmentCgi(_equipment.HostName
                            , _equipment.HttpPort
                            , _equipment.UserName
                            , _equipment.Password
                            , _equipment.ProxySetting
                            , _equipment.ProxyName
                            , _equipment.ProxyPort
                            , _equipment.HealthCheckResult
                            , _cgiName
                            , _equipment.Uid
                            , _args
                            , _equipment.SslFlag
                            , _equipment.Authentication
                            , ref error);

                    if (error != 0 && _error == 0){
                        _equipment.Certificate_Error(error);
                    }

                    _error = error;

                    //繰り返し
                    _timer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// カメラのパンの座標値をコマンドの座標値に変換する。
        /// </summary>
        /// <param name="coordinates">カメラのパンの座標値</param>
        /// <returns>座標値の変化値</returns>
        private static int ChangeCoordinatesPan(int coordinates) {
            // Pan and tilt use the same mapping, so the same input value gives the same offset on
            // both axes.
            int reFlag = Change16Param(coordinates);
            return reFlag;
        }

        /// <summary>
        /// カメラのチルトの座標値をコマンドの座標値に変換する。
        /// </summary>
        /// <param name="coordinates">カメラのチルトの座標値</param>
        /// <returns>座標値の変化値</returns>
        private static int ChangeCoordinatesTilt(int coordinates) {
            int reFlag = Change16Param(coordinates);
            return reFlag;
        }

        /// <summary>
        /// 座標値を変換する
        /// </summary>
        /// <param name="coordinates">カメラのチャンネル毎の座標値</param>
        /// <returns>座標値の変化値</returns>
        private static int Change16Param(int coordinates) {
            // This is the offset from the centre value 16, clamped to the range -16 to 16. For
            // example, 0 gives 16, 10 gives 6, 16 gives 0 and 32 gives -16. An input of 40 gives
            // -24, which is clamped to -16, and negative inputs clamp to 16.
            int chgCord = 16 - coordinates;
            if (chgCord >= 16) {
                chgCord = 16;
            }
            else if (chgCord <= -16) {
                chgCord = -16;
            }

            return chgCord;
        }

        /// <summary>
        /// 直接制御可能かどうかの判定
        /// </summary>
        /// <param name="chNo">制御対象CH</param>
        /// <param name="command">制御対象のコマンド</param>
        /// <returns>直接制御のフラグ</returns>
        protected bool CheckDirectCamera(int chNo, out ICommand command) {

            bool flag = false;

            command = null;

            // Only the first model for the channel whose GetTarget is DIRECT counts. The method
            // returns true even when the CommandInfo holds a null Command, and callers treat that
            // as dropping the call.
            foreach (CameraModel model in _cameraModels) {

                if (model.ChannelId == chNo && model.GetTarget == (int)ConstantManager.DetectOption.DIRECT) {

                    //コマンドを取得
                    CommandInfo info = EquipmentManager.Instance.QueryCommand(
                                        model.CameraId
                                        , COMMAND_NAME
                                        , null);

                    command = info.Command;
                    flag = true;
                    break;
                }
            }

            return flag;
        }

        /// <summary>
        /// 要求されたChがFourStream用ChかどうかをDBの値から判定する
        /// </summary>
        /// <param name="chNo">制御対象CH</param>
        /// <returns>判定結果(true：NGの場合、false：特に問題１なし)</returns>
        private bool CheckFourStreamMode(int chNo) {

            bool flag = false;

            // The first model with the channel decides. An unknown channel gives false, so the
            // moves go ahead for it.
            foreach (CameraModel model in _cameraModels) {

                if (model.ChannelId == chNo) {

                    if (model.FourStreamMode == (int)ConstantManager.FourStreamMode.Use) {
                        flag = true;
                        break;
                    }
                    else {
                        flag = false;
                        break;
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// 要求されたChがレーダーかどうかをDBの値から判定する
        /// </summary>
        /// <param name="chNo">制御対象CH</param>
        /// <returns>判定結果(true：レーダー、false：レーダー以外もしくは見つからない)</returns>
        private bool CheckRadarCh(int chNo) {

            bool flag = false;

            foreach (CameraModel model in _cameraModels) {

                if (model.ChannelId == chNo) {

                    // Both tests must hold: a radar catalog name and an encoder channel that
                    // RadarCommon treats as a radar channel. A non-radar match or an unknown
                    // channel gives false.
                    if (RadarCommon.IsRadarCatalogName(model.CatalogName) && RadarCommon.IsRadarCh(model.EncChannelId)) {
                        flag = true;
                        break;
                    }
                    else {
                        flag = false;
                        break;
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// 魚眼カメラ4分割のPtの座標値を変換する
        /// </summary>
        /// <param name="posX">カメラのPanの座標値</param>
        /// <param name="posY">カメラのTiltの座標値</param>
        /// <returns>変換した座標値</returns>
        private Point ChangePosForFishEyeCropFour(int posX, int posY) {
            // 16 is the split on both axes. A value at or above 16 has 16 removed, then both
            // values are doubled so one quadrant spans the full range. Example: (20, 10) gives (8,
            // 20) and (16, 16) gives (0, 0). The four branches cover every pair.
            Point p = new Point();

            //1：右上、2：左上、3：右下、4：左下
            //領域が16を起点に判定
            if (posX >= 16 && posY >= 16) {
                posX = (posX - 16) * 2;
                posY = (posY - 16) * 2;
            }
            else if (posX < 16 && posY >= 16) {
                posX = posX * 2;
                posY = (posY - 16) * 2;
            }
            else if (posX >= 16 && posY < 16) {
                posX = (posX - 16) * 2;
                posY = posY * 2;
            }
            else if (posX < 16 && posY < 16) {
                posX = posX * 2;
                posY = posY * 2;
            }

            p.X = posX;
            p.Y = posY;

            return p;
        }

        /// <summary>
        /// タイマ停止
        /// </summary>
        private void StopTimer() {
            // Disposing alone may not stop an Elapsed that is already queued. Nulling _timer under
            // the lock makes such a tick skip its send, and resetting _error lets the next failure
            // be reported again.
            lock (this){
                if (_timer != null) {
                    //タイマ停止
                    _timer.Dispose();
                    _timer = null;
                    
                    _error = 0;
                }
            }
        }

        #endregion

        #region 未使用メソッド

        /// <summary>
        /// ASR500専用PT操作(開始)
        /// </summary>
        /// <param name="chNo">カメラチャンネル番号</param>
        public virtual void Asr500PanTiltStandby(int chNo) { }

        /// <summary>
        /// ASR500専用PT操作終了
        /// </summary>
        public virtual void Asr500PanTiltStandbyEnd() { }

        /// <summary>
        /// ASR500専用PT操作対象チェック
        /// </summary>
        /// <returns>
        ///   true  : ASR500専用PT操作対象
        ///   
        ///   false : ASR500専用PT操作対象外
        /// </returns>
        public virtual bool Asr500PanTiltOpenCheck() { return false; }

        /// <summary>
        /// パン・チルト（ダイレクト）
        /// </summary>
        /// <param name="chNo">カメラのチャンネル番号</param>
        /// <param name="pan">カメラのパンの座標値</param>
        /// <param name="tilt">カメラのチルトの座標値</param>
        /// <param name="zoom">カメラのズームの座標値</param>
        /// <param name="direct">カメラのパソコンからの直接入力値</param>
        /// <param name="fourPtzNo">魚眼カメラ4分割の座標値</param>
        public virtual void ASR500DirectStart(int chNo, int pan, int tilt, int zoom, string direct, int fourPtzNo) { }

        /// <summary>
        /// ASR500専用PT操作:PTZプリセット登録(Pt_Pad_Cgi + Ptz_Cmd_Cgi)
        /// </summary>
        /// <param name="chNo">カメラのチャンネル番号(1～4)</param>
        /// <param name="presetNo">プリセット№(0～78)</param>
        /// <param name="presetName">プリセット名称(最大約21文字)</param>
        public virtual void ASR500PresetRegRequest(uint chNo, int presetNo, string presetName) { }

        /// <summary>
        /// ASR500専用PT操作:PTZプリセットセット
        /// </summary>
        /// <param name="chNo">カメラのチャンネル番号(1～4)</param>
        /// <param name="presetNo">プリセット№(0～78)</param>
        public virtual void ASR500PresetSetRequest(uint chNo, uint presetNo) { }

        /// <summary>
        /// ASR500専用PT操作:PTZプリセット削除
        /// </summary>
        /// <param name="chNo">カメラチャンネル番号(1～4)</param>
        /// <param name="presetNo">プリセット№(0～78)</param>
        public virtual void ASR500PresetDelRequest(uint chNo, uint presetNo) { }

        #endregion
    }
}
