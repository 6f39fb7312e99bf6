/*
 * Moves a multi-sensor camera's pan and tilt by posting named control commands through
 * ControlCgiSender, using the equipment's host, port, credentials, proxy and TLS settings. A
 * direction button or a pad press builds an argument array and a command name into shared fields
 * and posts it once. A one-shot timer then reposts the same command about every second until
 * StopTimer runs, which End, PtPadEnd, ScreenPt and every new move call. Capability checks on
 * catalog name and version choose between an RS485 command form, a multi-sensor form that may
 * carry a channel suffix, and, when the capability is missing, the SwivelControlManager path for a
 * licensed ZentelixType.Normal device. Drag zoom, pad stop and click centering post a single
 * command with no timer. All posts share one error field, so a failing status is reported to the
 * equipment once per run of failures.
 */
using System;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.PtCom;

namespace Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera
{
	/// <summary>
	/// This class provides PanTilt operation function.
	/// </summary>
	public class CameraPanTiltComponent : ICameraPanTilt, ICommand
    {
        /// <summary>
        /// Arguments of the last built command. TimerStart and PanTiltClock repost this same array,
        /// so a move method must fill it before calling TimerStart; the one-shot methods also
        /// overwrite it.
        /// </summary>
        private string[] _args;
        /// <summary>
        /// Repeat timer of the current move, null when nothing is repeating. TimerStart creates it
        /// and StopTimer disposes and clears it; PanTiltClock checks it under lock (this), so a
        /// tick that races with StopTimer posts nothing.
        /// </summary>
        private System.Timers.Timer _timer;
        /// <summary>
        /// Equipment this component works for. It supplies the connection settings, the capability
        /// keys (DispCatalogName, Version), the channel map and the Certificate_Error callback.
        /// </summary>
        private MultiSensorCameraComponent _equipment;
        /// <summary>
        /// Status code of the most recent post, where zero counts as no error. Certificate_Error is
        /// raised only when a nonzero code follows a zero, so a fault that repeats on every timer
        /// tick is reported once; StopTimer sets it back to zero.
        /// </summary>
        private int _error;
        /// <summary>
        /// Channel number saved by TimerStart so that PanTiltClock, which receives no channel
        /// argument, can pass it to Certificate_Error.
        /// </summary>
        private int _chNo;
        /// <summary>
        /// Timer interval in milliseconds. AutoReset is false and PanTiltClock re-enables the timer
        /// only after its post returns, so the real period is this value plus the time the post
        /// takes.
        /// </summary>
        private int _interval = 1000;
        /// <summary>
        /// Command name that the timer reposts. Only Start and the direction methods set it; the
        /// one-shot methods use a local name and leave this field unchanged.
        /// </summary>
        private string _cgiName = "";

        ///--------------------------------------------------------------------
        /// <summary>
        ///初期化を行います。
        /// </summary>
        ///--------------------------------------------------------------------
        /// <param name="equipment">MultiSensorCamera Component</param>
        public CameraPanTiltComponent(IEquipment equipment)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.TRACE, "CameraPanTiltComponent.CameraPanTiltComponent()");
            // The cast throws InvalidCastException when the equipment is not a
            // MultiSensorCameraComponent, so this component can only be built for that equipment
            // type.
            _equipment = (MultiSensorCameraComponent)equipment;
        }

        ///--------------------------------------------------------------------
        /// <summary>
        ///パンチルト開始処理
        /// </summary>
        ///--------------------------------------------------------------------
        public virtual void Start(int chNo, int coordinatesX, int coordinatesY, int fourPtzNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.TRACE, "CameraPanTiltComponent.Start()");

            // Pad movement needs the 16-step direct control capability. Without it the request
            // goes to the swivel controller only for a normal Zentelix type with the PlusC option
            // licensed; otherwise it is silently dropped.
            if (!CapabilityInfoCommon.CheckDirectCtrl16Function(_equipment.DispCatalogName, _equipment.Version))
            {
                if (_equipment.Zentelix == ZentelixType.Normal && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PlusC)) //for PlusC
                    SwivelControlManager.Instance.StartPanTilt(_equipment.ConvertedHostName, coordinatesX, coordinatesY);
                return;
            }

            // Stops any move that is already repeating, so switching from a button move to a pad
            // move never leaves two timers posting.
            StopTimer();

            // RS485-capable models take a trailing "on" argument and never get a channel suffix.
            // All other models use the multi-sensor command, with the channel added when
            // FourStreamMode is 1.
            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                // Pad coordinates become signed steps through Change16Param. For example, a press
                // at X 3, Y 16 is sent as pan 13 and tilt 0.
                _args[0] = Convert.ToString(ChangeCoordinatesPan(coordinatesX));
                _args[1] = Convert.ToString(ChangeCoordinatesTilt(coordinatesY));
                _args[2] = "on";
                _cgiName = "Pt_Pad_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                _args = new string[2];
                _args[0] = Convert.ToString(ChangeCoordinatesPan(coordinatesX));
                _args[1] = Convert.ToString(ChangeCoordinatesTilt(coordinatesY));
                if (_equipment.FourStreamMode == 1)
                {
                    MultiSensorCameraChInfo chInfo = _equipment.EncoderChDictionary[chNo];
                    // The channel goes out as a query suffix appended to the last argument, so
                    // with ChNumber 2 a tilt argument "0" becomes "0&ch=2". chNo is only the key
                    // into EncoderChDictionary; the number sent is the entry's ChNumber.
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }
                _cgiName = "Pt_Pad_Cgi_Multisensor";
            }
            // Posts the command now and arms the one-second repeat. The move keeps being reposted
            // until something calls StopTimer.
            TimerStart(chNo);
        }

        ///--------------------------------------------------------------------
        /// <summary>
        ///下ボタンでチルトを起動
        /// </summary>
        ///--------------------------------------------------------------------
        public virtual void Down(int chNo, int fourPtzNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.TRACE, "CameraPanTiltComponent.Down()");

            // The direction buttons check the camera-control capability, while Start and PtPadEnd
            // check the 16-step direct control capability.
            if (!CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                if (_equipment.Zentelix == ZentelixType.Normal && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PlusC)) //for PlusC
                {
                    SwivelControlManager.Instance.PanTiltDown(_equipment.ConvertedHostName);
                    // Blocks the calling thread for half a second after the swivel command is
                    // issued.
                    System.Threading.Thread.Sleep(500);
                }
                // Without camera control, nothing is posted and no timer starts, whether or not
                // the swivel path ran.
                return;
            }

            // Ends any running repeat and clears _error and _chNo before the new command is built.
            StopTimer();

            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                // Fixed steps: the first argument is the horizontal step and the second the
                // vertical one, each -4, 0 or 4. Down sends 0, 4, and Up sends 0, -4.
                _args[0] = "0";
                _args[1] = "4";
                _args[2] = "on";
                _cgiName = "Pt_Down_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                _args = new string[2];
                _args[0] = "0";
                _args[1] = "4";
                if (_equipment.FourStreamMode == 1)
                {
                    MultiSensorCameraChInfo chInfo = _equipment.EncoderChDictionary[chNo];
                    // In four-stream mode the suffix rides on the vertical step, for example
                    // "4&ch=1".
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }
                _cgiName = "Pt_Down_Cgi_Multisensor";
            }
            // Posts once and then repeats every interval, like Start.
            TimerStart(chNo);
        }

        ///--------------------------------------------------------------------
        /// <summary>
        ///左ボタンでパンを起動
        /// </summary>
        ///--------------------------------------------------------------------
        public virtual void Left(int chNo, int fourPtzNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.TRACE, "CameraPanTiltComponent.Left()");

            if (!CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                if (_equipment.Zentelix == ZentelixType.Normal && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PlusC)) //for PlusC
                {
                    SwivelControlManager.Instance.PanTiltLeft(_equipment.ConvertedHostName);
                    System.Threading.Thread.Sleep(500);
                }
                return;
            }

            StopTimer();
            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                // Horizontal step -4 with vertical step 0; Right sends the mirror, 4, 0.
                _args[0] = "-4";
                _args[1] = "0";
                _args[2] = "on";
                _cgiName = "Pt_Left_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                _args = new string[2];
                _args[0] = "-4";
                _args[1] = "0";
                if (_equipment.FourStreamMode == 1)
                {
                    MultiSensorCameraChInfo chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }
                _cgiName = "Pt_Left_Cgi_Multisensor";
            }
            // Reposted until StopTimer, as for every direction button.
            TimerStart(chNo);
        }

        ///--------------------------------------------------------------------
        /// <summary>
        ///左下ボタンでパン・チルトを起動
        /// </summary>
        ///--------------------------------------------------------------------
        public virtual void LeftDown(int chNo, int fourPtzNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.TRACE, "CameraPanTiltComponent.LeftDown()");

            if (!CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                if (_equipment.Zentelix == ZentelixType.Normal && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PlusC)) //for PlusC
                {
                    SwivelControlManager.Instance.PanTiltLeftDown(_equipment.ConvertedHostName);
                    System.Threading.Thread.Sleep(500);
                }
                return;
            }

            StopTimer();
            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                // Diagonal move: both steps are set, -4 horizontally and 4 vertically.
                _args[0] = "-4";
                _args[1] = "4";
                _args[2] = "on";
                _cgiName = "Pt_Ld_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                _args = new string[2];
                _args[0] = "-4";
                _args[1] = "4";
                if (_equipment.FourStreamMode == 1)
                {
                    MultiSensorCameraChInfo chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }
                _cgiName = "Pt_Ld_Cgi_Multisensor";
            }
            TimerStart(chNo);
        }
        
        ///--------------------------------------------------------------------
        /// <summary>
        ///右下ボタンでパン・チルトを起動
        /// </summary>
        ///--------------------------------------------------------------------
        public virtual void RightDown(int chNo, int fourPtzNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.TRACE, "CameraPanTiltComponent.RightDown()");

            if (!CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                if (_equipment.Zentelix == ZentelixType.Normal && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PlusC)) //for PlusC
                {
                    SwivelControlManager.Instance.PanTiltRightDown(_equipment.ConvertedHostName);
                    System.Threading.Thread.Sleep(500);
                }
                return;
            }

            StopTimer();
            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                // Both steps positive, 4 and 4, which mirrors LeftUp's -4, -4.
                _args[0] = "4";
                _args[1] = "4";
                _args[2] = "on";
                _cgiName = "Pt_Rd_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                _args = new string[2];
                _args[0] = "4";
                _args[1] = "4";
                if (_equipment.FourStreamMode == 1)
                {
                    MultiSensorCameraChInfo chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }
                _cgiName = "Pt_Rd_Cgi_Multisensor";
            }
            TimerStart(chNo);
        }

        ///--------------------------------------------------------------------
        /// <summary>
        ///右ボタンでパンを起動
        /// </summary>
        ///--------------------------------------------------------------------
        public virtual void Right(int chNo, int fourPtzNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.TRACE, "CameraPanTiltComponent.Right()");

            if (!CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                if (_equipment.Zentelix == ZentelixType.Normal && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PlusC)) //for PlusC
                {
                    SwivelControlManager.Instance.PanTiltRight(_equipment.ConvertedHostName);
                    System.Threading.Thread.Sleep(500);
                }
                return;
            }

            StopTimer();

            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                // Horizontal step 4 with no vertical step.
                _args[0] = "4";
                _args[1] = "0";
                _args[2] = "on";
                _cgiName = "Pt_Right_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                _args = new string[2];
                _args[0] = "4";
                _args[1] = "0";
                if (_equipment.FourStreamMode == 1)
                {
                    MultiSensorCameraChInfo chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }
                _cgiName = "Pt_Right_Cgi_Multisensor";
            }
            
            // Starts the immediate post and the repeat for this channel.
            TimerStart(chNo);
        }

        ///--------------------------------------------------------------------
        /// <summary>
        ///上ボタンでチルトを起動
        /// </summary>
        ///--------------------------------------------------------------------
        public virtual void Up(int chNo, int fourPtzNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.TRACE, "CameraPanTiltComponent.Up()");

            if (!CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                if (_equipment.Zentelix == ZentelixType.Normal && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PlusC)) //for PlusC
                {
                    SwivelControlManager.Instance.PanTiltUp(_equipment.ConvertedHostName);
                    System.Threading.Thread.Sleep(500);
                }
                return;
            }

            StopTimer();

            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                // Vertical step -4, the opposite sign of Down.
                _args[0] = "0";
                _args[1] = "-4";
                _args[2] = "on";
                _cgiName = "Pt_Up_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                _args = new string[2];
                _args[0] = "0";
                _args[1] = "-4";
                if (_equipment.FourStreamMode == 1)
                {
                    MultiSensorCameraChInfo chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }
                _cgiName = "Pt_Up_Cgi_Multisensor";
            }

            TimerStart(chNo);
        }

        ///--------------------------------------------------------------------
        /// <summary>
        ///左上ボタンでパン・チルトを起動
        /// </summary>
        ///--------------------------------------------------------------------
        public virtual void LeftUp(int chNo, int fourPtzNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.TRACE, "CameraPanTiltComponent.LeftUp()");

            if (!CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                if (_equipment.Zentelix == ZentelixType.Normal && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PlusC)) //for PlusC
                {
                    SwivelControlManager.Instance.PanTiltLeftUp(_equipment.ConvertedHostName);
                    System.Threading.Thread.Sleep(500);
                }
                return;
            }

            StopTimer();
            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                // Both steps -4.
                _args[0] = "-4";
                _args[1] = "-4";
                _args[2] = "on";
                _cgiName = "Pt_Lu_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                _args = new string[2];
                _args[0] = "-4";
                _args[1] = "-4";
                if (_equipment.FourStreamMode == 1)
                {
                    MultiSensorCameraChInfo chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }
                _cgiName = "Pt_Lu_Cgi_Multisensor";
            }
            TimerStart(chNo);
        }

        ///--------------------------------------------------------------------
        /// <summary>
        ///右上ボタンでパン・チルトを起動
        /// </summary>
        ///--------------------------------------------------------------------
        public virtual void RightUp(int chNo, int fourPtzNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.TRACE, "CameraPanTiltComponent.RightUp()");

            if (!CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                if (_equipment.Zentelix == ZentelixType.Normal && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PlusC)) //for PlusC
                {
                    SwivelControlManager.Instance.PanTiltRightUp(_equipment.ConvertedHostName);
                    System.Threading.Thread.Sleep(500);
                }
                return;
            }

            StopTimer();
            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                // Horizontal step 4 with vertical step -4, the mirror of LeftDown.
                _args[0] = "4";
                _args[1] = "-4";
                _args[2] = "on";
                _cgiName = "Pt_Ru_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                _args = new string[2];
                _args[0] = "4";
                _args[1] = "-4";
                if (_equipment.FourStreamMode == 1)
                {
                    MultiSensorCameraChInfo chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }
                _cgiName = "Pt_Ru_Cgi_Multisensor";
            }
            // Posts once and then repeats until stopped.
            TimerStart(chNo);
        }

        ///--------------------------------------------------------------------
        /// <summary>
        ///パンチルト停止処理
        /// </summary>
        /// <param name="chNo">無使用</param>
        ///--------------------------------------------------------------------
        public virtual void End(int chNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.TRACE, "CameraPanTiltComponent.End()");

            // Uses the same camera-control check as the direction buttons. On the swivel path it
            // sends Stop to the swivel controller instead of touching the timer.
            if (!CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                if (_equipment.Zentelix == ZentelixType.Normal && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PlusC)) //for PlusC
                {
                    SwivelControlManager.Instance.Stop(_equipment.ConvertedHostName);
                }
                return;
            }

            // Only stops reposting the current command. Unlike PtPadEnd, it posts no zero-step
            // command to the camera.
            if (_timer == null) return;
            StopTimer();
        }

        ///--------------------------------------------------------------------
        /// <summary>
        ///画像内のクリック処理停止処理
        /// </summary>
        ///--------------------------------------------------------------------
        public void PtPadEnd(int chNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.TRACE, "CameraPanTiltComponent.PtPadEnd()");

            // Matches Start's capability check, so a pad move started on the swivel path is also
            // stopped on that path.
            if (!CapabilityInfoCommon.CheckDirectCtrl16Function(_equipment.DispCatalogName, _equipment.Version))
            {
                if (_equipment.Zentelix == ZentelixType.Normal && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PlusC)) //for PlusC
                {
                    SwivelControlManager.Instance.Stop(_equipment.ConvertedHostName);
                }
                return;
            }

            // A stop is posted only while a move is repeating; with no timer, the call does
            // nothing.
            if (_timer == null) return;
            // StopTimer resets _error to zero, so a failing status from the stop post below gets
            // reported.
            StopTimer();

            string cgiName = "";
            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                // Posts zero pan and zero tilt steps once, through the same pad command that Start
                // repeats.
                _args[0] = Convert.ToString(0);
                _args[1] = Convert.ToString(0);
                _args[2] = "on";
                cgiName = "Pt_Pad_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                _args = new string[2];
                _args[0] = Convert.ToString(0);
                _args[1] = Convert.ToString(0);
                if (_equipment.FourStreamMode == 1)
                {
                    MultiSensorCameraChInfo chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }
                cgiName = "Pt_Pad_Cgi_Multisensor";
            }
            int httpStatusCode = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(_equipment.HostName, _equipment.HttpPort,
                            _equipment.UserName, _equipment.Password, _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult,
                            cgiName, null, _args, _equipment.SslFlag, _equipment.Authentication, ref httpStatusCode);

            // Reports only on a change from no error to an error, the same rule TimerStart and
            // PanTiltClock follow.
            if (httpStatusCode != 0 && _error == 0)
            {
                _equipment.Certificate_Error(httpStatusCode, chNo);
            }
            // Keeps this status so that a later post with the same failure is not reported again.
            _error = httpStatusCode;
            return;
        }

        ///--------------------------------------------------------------------
        /// <summary>
        ///ドラッグズーム処理
        /// </summary>
        ///--------------------------------------------------------------------
        public void DragAndZoom(int chNo, int sx, int sy, int ex, int ey)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.TRACE, "CameraPanTiltComponent.DragAndZoom()");

            // Without drag-zoom capability the call is ignored; there is no swivel fallback here.
            if (!CapabilityInfoCommon.CheckDragZoomFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                return;
            }

            string cgiName = "";
            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                // The four coordinates are sent unchanged, with no Change16Param conversion,
                // followed by the fixed value 640.
                _args = new string[6];
                _args[0] = Convert.ToString(sx);
                _args[1] = Convert.ToString(sy);
                _args[2] = Convert.ToString(ex);
                _args[3] = Convert.ToString(ey);
                _args[4] = Convert.ToString(640);
                _args[5] = "on";
                cgiName = "Drag_Zoom_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                _args = new string[5];
                _args[0] = Convert.ToString(sx);
                _args[1] = Convert.ToString(sy);
                _args[2] = Convert.ToString(ex);
                _args[3] = Convert.ToString(ey);
                _args[4] = Convert.ToString(640);
                if (_equipment.FourStreamMode == 1)
                {
                    MultiSensorCameraChInfo chInfo = _equipment.EncoderChDictionary[chNo];
                    // Here the channel suffix is appended to the fifth argument, for example
                    // "640&ch=3".
                    _args[4] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }
                cgiName = "Drag_Zoom_Cgi_Multisensor";
            }
            // A single post with no timer, so the request goes out once per call.
            int httpStatusCode = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(_equipment.HostName, _equipment.HttpPort,
                            _equipment.UserName, _equipment.Password, _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult,
                            cgiName, null, _args, _equipment.SslFlag, _equipment.Authentication, ref httpStatusCode);

            if (httpStatusCode != 0 && _error == 0)
            {
                _equipment.Certificate_Error(httpStatusCode, chNo);
            }
            _error = httpStatusCode;
            return;
        }

        ///--------------------------------------------------------------------
        /// <summary>
        ///TimerStart
        /// </summary>
        ///--------------------------------------------------------------------
        private void TimerStart(int chNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.TRACE, "CameraPanTiltComponent.TimerStart()");

            // The first post goes out at once and the timer only covers the repeats, so the move
            // begins without a one-second delay.
            int httpStatusCode = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(_equipment.HostName, _equipment.HttpPort,
                            _equipment.UserName, _equipment.Password, _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult,
                            _cgiName, null, _args, _equipment.SslFlag, _equipment.Authentication, ref httpStatusCode);

            if (httpStatusCode != 0 && _error == 0)
            {
                _equipment.Certificate_Error(httpStatusCode, chNo);
            }
            // Records this status before the timer exists, so the first tick compares against it.
            _error = httpStatusCode;

            // Locked together with PanTiltClock and StopTimer, so the timer field and _chNo change
            // as one unit and a tick never sees a half-built timer.
            lock (this)
            {
                _timer = new System.Timers.Timer();
                _timer.Elapsed += new System.Timers.ElapsedEventHandler(PanTiltClock);
                _timer.Interval = _interval;
                // One-shot timer: PanTiltClock re-enables it after each post, so ticks never
                // overlap, even when a post takes longer than the interval.
                _timer.AutoReset = false;
                _timer.Enabled = true;
                // Stored so that PanTiltClock's error report names this channel.
                _chNo = chNo;
            }
        }

        ///--------------------------------------------------------------------
        /// <summary>
        ///PanTiltClock
        /// </summary>
        ///--------------------------------------------------------------------
        private void PanTiltClock(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (this)
            {
                // StopTimer sets _timer to null under the same lock, so a tick that was already
                // queued when the move ended finds null and posts nothing.
                if (_timer != null)
                {
                    APLog.Print("MultiSensorCamera", APLog.LogLevel.TRACE, "CameraPanTiltComponent.PanTiltClock() cgi=" + _cgiName);

                    int httpStatusCode = 0;
                    // Reposts the command name and arguments that the move method built. The lock
                    // is held during the post, so StopTimer waits until the post returns.
                    ControlCgiSender.Instance.PostEquipmentCgi(_equipment.HostName, _equipment.HttpPort,
                                    _equipment.UserName, _equipment.Password, _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult,
                                    _cgiName, null, _args, _equipment.SslFlag, _equipment.Authentication, ref httpStatusCode);

                    if (httpStatusCode != 0 && _error == 0)
                    {
                        _equipment.Certificate_Error(httpStatusCode, _chNo);
                    }
                    _error = httpStatusCode;
                    // Re-arms the one-shot timer; this is what keeps the move repeating until
                    // StopTimer clears the field.
                    _timer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Pan and tilt share one conversion: both go through Change16Param.
        /// </summary>
        private static int ChangeCoordinatesPan(int coordinates)
        {
            return Change16Param(coordinates);
        }

        private static int ChangeCoordinatesTilt(int coordinates)
        {
            return Change16Param(coordinates);
        }

        /// <summary>
        /// Converts a pad coordinate to a signed step by subtracting it from 16 and clamping the
        /// result to -16..16. For example, 16 gives 0 and 0 gives 16; 40 gives -24, which is
        /// clamped to -16; -5 gives 21, which is clamped to 16.
        /// </summary>
        private static int Change16Param(int coordinates)
        {
            //1 →　15
            //2 →　14
            //3 →　13
            //15 →　1
            int changedVal = 16 - coordinates;
            if (changedVal >= 16)
            {
                changedVal = 16;
            }
            else if (changedVal <= -16)
            {
                changedVal = -16;
            }
            return changedVal;
        }

        /// <summary>
        /// Chooses among three ways to send a screen position. With click-centering capability it
        /// posts the original coordinates; failing that, with 16-step control, it posts one pad
        /// move from the converted coordinates; failing both, it uses the swivel fallback. None of
        /// the three starts a timer.
        /// </summary>
        public void ScreenPt(int chNo, int coordinatesX, int coordinatesY, int coordinatesX_org, int coordinatesY_org, int fourPtzNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.TRACE, "CameraPanTiltComponent.ScreenPt()");

            if (!CapabilityInfoCommon.CheckClickCenteringFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                // Fallback without 16-step control: for a licensed normal Zentelix type, a
                // half-second swivel move followed by a stop. The caller is blocked for that time.
                if (!CapabilityInfoCommon.CheckDirectCtrl16Function(_equipment.DispCatalogName, _equipment.Version))
                {
                    if (_equipment.Zentelix == ZentelixType.Normal && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PlusC)) //for PlusC
                    {
                        SwivelControlManager.Instance.StartPanTilt(_equipment.ConvertedHostName, coordinatesX, coordinatesY);
                        System.Threading.Thread.Sleep(500);
                        SwivelControlManager.Instance.Stop(_equipment.ConvertedHostName);
                    }
                    return;
                }

                // Stops any repeating move first. No timer starts here, so the pad move is posted
                // once rather than repeated as in Start.
                StopTimer();
                string cgiName = "";
                if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
                {
                    _args = new string[3];
                    // Uses coordinatesX and coordinatesY through Change16Param, while the
                    // centering branch below sends the _org values unchanged.
                    _args[0] = Convert.ToString(ChangeCoordinatesPan(coordinatesX));
                    _args[1] = Convert.ToString(ChangeCoordinatesTilt(coordinatesY));
                    _args[2] = "on";
                    cgiName = "Pt_Pad_Cgi_CapabilityCamera_RS485";
                }
                else
                {
                    _args = new string[2];
                    _args[0] = Convert.ToString(ChangeCoordinatesPan(coordinatesX));
                    _args[1] = Convert.ToString(ChangeCoordinatesTilt(coordinatesY));
                    if (_equipment.FourStreamMode == 1)
                    {
                        MultiSensorCameraChInfo chInfo = _equipment.EncoderChDictionary[chNo];
                        _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                    }
                    cgiName = "Pt_Pad_Cgi_Multisensor";
                }
                int httpStatusCode = 0;
                ControlCgiSender.Instance.PostEquipmentCgi(_equipment.HostName, _equipment.HttpPort,
                                _equipment.UserName, _equipment.Password, _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult,
                                cgiName, null, _args, _equipment.SslFlag, _equipment.Authentication, ref httpStatusCode);

                if (httpStatusCode != 0 && _error == 0)
                {
                    _equipment.Certificate_Error(httpStatusCode, chNo);
                }
                // Same single-report rule as the other posts, then returns without reaching the
                // centering branch.
                _error = httpStatusCode;
                return;
            }

            // The centering branch also ends any repeating move before posting.
            StopTimer();
            string fhdScreenPtCgiName = "";
            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[4];
                // The raw _org position is sent, followed by the fixed value 640, as in
                // DragAndZoom.
                _args[0] = Convert.ToString(coordinatesX_org);
                _args[1] = Convert.ToString(coordinatesY_org);
                _args[2] = Convert.ToString(640);
                _args[3] = "on";
                fhdScreenPtCgiName = "Click_Centering_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                _args = new string[3];
                _args[0] = Convert.ToString(coordinatesX_org);
                _args[1] = Convert.ToString(coordinatesY_org);
                _args[2] = Convert.ToString(640);
                if (_equipment.FourStreamMode == 1)
                {
                    MultiSensorCameraChInfo chInfo = _equipment.EncoderChDictionary[chNo];
                    // The channel suffix goes on the third argument in this command.
                    _args[2] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }
                fhdScreenPtCgiName = "Click_Centering_Cgi_Multisensor";
            }
            int fhdHttpStatusCode = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(_equipment.HostName, _equipment.HttpPort,
                            _equipment.UserName, _equipment.Password, _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult,
                            fhdScreenPtCgiName, null, _args, _equipment.SslFlag, _equipment.Authentication, ref fhdHttpStatusCode);

            if (fhdHttpStatusCode != 0 && _error == 0)
            {
                _equipment.Certificate_Error(fhdHttpStatusCode, chNo);
            }
            // Saves the status so that a repeated failure on the next click is not reported again.
            _error = fhdHttpStatusCode;
        }

        ///--------------------------------------------------------------------
        /// <summary>
        ///StopTimer
        /// </summary>
        ///--------------------------------------------------------------------
        private void StopTimer()
        {
            // Shares one lock with TimerStart and PanTiltClock, so disposal and the null check in
            // a tick cannot interleave.
            lock (this)
            {
                if (_timer != null)
                {
                    // Dispose stops further Elapsed events. Clearing the field is what
                    // PanTiltClock checks, which covers a tick that is already waiting on the
                    // lock.
                    _timer.Dispose();
                    _timer = null;
                    // Resets the error state only when a timer existed, so the first failure of
                    // the next command is reported even if the previous move ended in error. When
                    // no timer is running, _error keeps its value.
                    _error = 0;
                    _chNo = 0;
                }
            }
        }

        public virtual void Asr500PanTiltStandby(int chNo)
        {
        }
        
        public virtual void Asr500PanTiltStandbyEnd()
        {
        }

        //ASR500拡張対応
        public virtual void ASR500DirectStart(int chNo, int pan, int tilt, int zoom, string direct, int fourPtzNo)
        {
        }

        public virtual void ASR500PresetRegRequest(uint chNo, int presetNo,string presetName)
        {
        }

        public virtual void ASR500PresetSetRequest(uint chNo, uint presetNo)
        {
        }

        public virtual void ASR500PresetDelRequest(uint chNo, uint presetNo)
        {
        }

        /// <summary>
        /// Returns false in this class; because the method is virtual, a subclass can override it.
        /// </summary>
        public virtual bool Asr500PanTiltOpenCheck()
        {
            return false;
        }
    }
}
