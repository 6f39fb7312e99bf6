/*
 * Drives the pan and tilt of a camera tied to a radar device, using one of two paths. When the
 * capability check fails, a call is passed to the SwivelControlManager singleton, but only if the
 * Radar_IPD option is licensed and Zentelix is the radar type; otherwise the call does nothing.
 * When the check passes, a move method stops any running repeat and fills the shared _args and
 * _cgiName with the RS485 or Multisensor form of the command. TimerStart then posts that command
 * once and arms a one-shot timer. Its handler reposts and rearms every _interval ms until End,
 * PtPadEnd, ScreenPt or another move calls StopTimer. Each post's error code goes through _error,
 * so Certificate_Error fires only when a post fails after one that succeeded.
 */
using System;
using System.Threading;

using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.PtCom;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
	public class CameraPanTiltComponent : ICameraPanTilt, ICommand
    {
        // static変数
        private static string[] _args;
        /// <summary>
        /// This timer and _args above are static, so all instances share them. A move started on
        /// any component disposes the running timer and replaces the arguments, whichever instance
        /// created them.
        /// </summary>
        private static System.Timers.Timer _timer;

		// 自クラスに関係する機器情報
		private RadarComponent _equipment;
        
        // メンバ変数
        private int _error = 0;                         // エラー保持
		/// <summary>
		/// This is the one-shot timer period. PanTiltClock rearms only after its post returns, so
		/// the gap between posts is this value plus the time the post takes.
		/// </summary>
		private int _interval = 1000;					// タイマー時間（WCPU内処理に備え 機器では100ms毎だが 1000msとする）

        /// <summary>
        /// The timer callback gets no channel argument, so this holds the channel of the running
        /// move for PanTiltClock's Certificate_Error call. StopTimer resets it to 0.
        /// </summary>
        private int _chNo = 0;
        /// <summary>
        /// This is the CGI name that each tick reposts. PtPadEnd, DragAndZoom and ScreenPt use a
        /// local name instead, so this value stays as the last move method set it.
        /// </summary>
        private string _cgiName = "";

		public CameraPanTiltComponent(IEquipment	equipment)
		{
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPanTiltComponent.CameraPanTiltComponent()");

			// This is an explicit cast, so any IEquipment that is not a RadarComponent throws
			// InvalidCastException here.
			_equipment = (RadarComponent)equipment;
		}

		/// <summary>
		/// Pad-style move toward a point. Both coordinates go through Change16Param, so X=20 and
		/// Y=5 give the arguments "-4" and "11", and (16,16) gives "0","0". This method is gated by
		/// CheckDirectCtrl16Function, whereas the fixed-direction methods below use
		/// CheckCamCtrlFunction. On the fallback path the raw coordinates go to the swivel manager
		/// and there is no sleep.
		/// </summary>
		public virtual void Start(int chNo, int coordinatesX, int coordinatesY, int fourPtzNo)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPanTiltComponent.Start()");
			
			// カメラ売り上げで直接制御方法1.6採用
			if(CapabilityInfoCommon.CheckDirectCtrl16Function(_equipment.DispCatalogName, _equipment.Version) == false )
			{
				// The fallback needs both the licensed Radar_IPD option and the radar Zentelix
				// type. If either is missing, the call returns without sending anything.
				if ((ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Radar_IPD))
					&& (_equipment.Zentelix == ZentelixType.ZentelixType_Radar))
				{
					SwivelControlManager.Instance.StartPanTilt(_equipment.ConvertedHostName, coordinatesX, coordinatesY);
				}
				return ;
			}

			// タイマー停止
		    StopTimer();

            // The StopTimer call above runs before _args and _cgiName are replaced. Because
            // StopTimer clears _timer under the same lock PanTiltClock takes, a tick that is
            // already waiting sees null and does not post.
            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                // The RS485 form adds a third argument "on". The other form has only two
                // arguments.
                _args = new string[3];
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
                    var chInfo = _equipment.EncoderChDictionary[chNo];
                    // In four-stream mode, the channel rides on the last argument as an extra
                    // query parameter. A ChNumber of 3 turns "11" into "11&ch=3". The ChNumber is
                    // looked up by chNo in EncoderChDictionary.
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }

                _cgiName = "Pt_Pad_Cgi_Multisensor";
            }

            // タイマー開始
			TimerStart(chNo);
		}

		/// <summary>
		/// Moves in a fixed step of pan 0, tilt 4. Across these methods, the first argument is pan
		/// (negative means left) and the second is tilt (negative means up), each with a step of 4.
		/// The command repeats through TimerStart until it is stopped.
		/// </summary>
		public virtual void Down(int chNo, int fourPtzNo)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPanTiltComponent.Down()");

			// カメラ作用で絶対各制御方法採用
			if(CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version) == false )
			{
				if ((ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Radar_IPD))
					&& (_equipment.Zentelix == ZentelixType.ZentelixType_Radar))
				{
					SwivelControlManager.Instance.PanTiltDown(_equipment.ConvertedHostName);
					System.Threading.Thread.Sleep(500);	// 500msスレッドスリープ（フォーカス開始が止まるまで待ちをする）
				}
				return ;
			}

			// タイマー停止
		    StopTimer();

            // This branch selects the RS485 or Multisensor CGI name for the same step. Each
            // direction method has its own pair of names.
            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                _args[0] = "0";
                _args[1] = "4";
                _args[2] = "on";

                _cgiName = "Pt_Down_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                // ホスト，cgi設定
                _args = new string[2];
                _args[0] = "0";
                _args[1] = "4";
                if (_equipment.FourStreamMode == 1)
                {
                    var chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }

                _cgiName = "Pt_Down_Cgi_Multisensor";
            }

            // タイマー開始
            TimerStart(chNo);
        }
		
		/// <summary>
		/// Follows the same flow as Down, with a step of pan -4, tilt 0 and the Left CGI names.
		/// </summary>
		public virtual void Left(int chNo, int fourPtzNo)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPanTiltComponent.Left()");

			// カメラ作用で絶対各制御方法採用
			if(CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version) == false )
			{
				if ((ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Radar_IPD))
					&& (_equipment.Zentelix == ZentelixType.ZentelixType_Radar))
				{
					SwivelControlManager.Instance.PanTiltLeft(_equipment.ConvertedHostName);
					System.Threading.Thread.Sleep(500);	// 500msスレッドスリープ（フォーカス開始が止まるまで待ちをする）
				}
				return ;
			}

			// タイマー停止
		    StopTimer();

            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                _args[0] = "-4";
                _args[1] = "0";
                _args[2] = "on";

                _cgiName = "Pt_Left_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                // ホスト，cgi設定
                _args = new string[2];
                _args[0] = "-4";
                _args[1] = "0";
                if (_equipment.FourStreamMode == 1)
                {
                    var chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }

                _cgiName = "Pt_Left_Cgi_Multisensor";
            }

            // タイマー開始
            TimerStart(chNo);
        }

		/// <summary>
		/// Follows the same flow as Down, with a step of pan -4, tilt 4 for a diagonal move.
		/// </summary>
		public virtual void LeftDown(int chNo, int fourPtzNo)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPanTiltComponent.LeftDown()");

			// カメラ作用で絶対各制御方法採用
			if(CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version) == false )
			{
				if ((ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Radar_IPD))
					&& (_equipment.Zentelix == ZentelixType.ZentelixType_Radar))
				{
					SwivelControlManager.Instance.PanTiltLeftDown(_equipment.ConvertedHostName);
					System.Threading.Thread.Sleep(500);	// 500msスレッドスリープ（フォーカス開始が止まるまで待ちをする）
				}
				return ;
			}

			// タイマー停止
		    StopTimer();

            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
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
                    var chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }

                _cgiName = "Pt_Ld_Cgi_Multisensor";
            }

            // タイマー開始
            TimerStart(chNo);
        }

		/// <summary>
		/// Follows the same flow as Down, with a step of pan 4, tilt 4.
		/// </summary>
		public virtual void RightDown(int chNo, int fourPtzNo)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPanTiltComponent.RightDown()");

			// カメラ作用で絶対各制御方法採用
			if(CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version) == false )
			{
				if ((ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Radar_IPD))
					&& (_equipment.Zentelix == ZentelixType.ZentelixType_Radar))
				{
					SwivelControlManager.Instance.PanTiltRightDown(_equipment.ConvertedHostName);
					System.Threading.Thread.Sleep(500);	// 500msスレッドスリープ（フォーカス開始が止まるまで待ちをする）
				}
				return ;
			}

			// タイマー停止
		    StopTimer();

            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                _args[0] = "4";
                _args[1] = "4";
                _args[2] = "on";

                _cgiName = "Pt_Rd_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                // ホスト，cgi設定
                _args = new string[2];
                _args[0] = "4";
                _args[1] = "4";
                if (_equipment.FourStreamMode == 1)
                {
                    var chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }

                _cgiName = "Pt_Rd_Cgi_Multisensor";
            }

            // タイマー開始
            TimerStart(chNo);
        }

		/// <summary>
		/// Follows the same flow as Down, with a step of pan 4, tilt 0.
		/// </summary>
		public virtual void Right(int chNo, int fourPtzNo)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPanTiltComponent.Right()");

			// カメラ作用で絶対各制御方法採用
			if(CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version) == false )
			{
				if ((ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Radar_IPD))
					&& (_equipment.Zentelix == ZentelixType.ZentelixType_Radar))
				{
					SwivelControlManager.Instance.PanTiltRight(_equipment.ConvertedHostName);
					System.Threading.Thread.Sleep(500);	// 500msスレッドスリープ（フォーカス開始が止まるまで待ちをする）
				}
				return ;
			}

			// タイマー停止
		    StopTimer();

            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                _args[0] = "4";
                _args[1] = "0";
                _args[2] = "on";

                _cgiName = "Pt_Right_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                // ホスト，cgi設定
                _args = new string[2];
                _args[0] = "4";
                _args[1] = "0";
                
                if (_equipment.FourStreamMode == 1)
                {
                    var chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }

                _cgiName = "Pt_Right_Cgi_Multisensor";
            }

            // タイマー開始
            TimerStart(chNo);
        }

		/// <summary>
		/// Follows the same flow as Down, with a step of pan 0, tilt -4.
		/// </summary>
		public virtual void Up(int chNo, int fourPtzNo)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPanTiltComponent.Up()");

			// カメラ作用で絶対各制御方法採用
			if(CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version) == false )
			{
				if ((ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Radar_IPD))
					&& (_equipment.Zentelix == ZentelixType.ZentelixType_Radar))
				{
					SwivelControlManager.Instance.PanTiltUp(_equipment.ConvertedHostName);
					System.Threading.Thread.Sleep(500);	// 500msスレッドスリープ（フォーカス開始が止まるまで待ちをする）
				}
				return ;
			}

			// タイマー停止
		    StopTimer();

            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                _args[0] = "0";
                _args[1] = "-4";
                _args[2] = "on";

                _cgiName = "Pt_Up_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                // ホスト，cgi設定
                _args = new string[2];
                _args[0] = "0";
                _args[1] = "-4";
                if (_equipment.FourStreamMode == 1)
                {
                    var chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }

                _cgiName = "Pt_Up_Cgi_Multisensor";
            }
            // タイマー開始
            TimerStart(chNo);
        }

		/// <summary>
		/// Follows the same flow as Down, with a step of pan -4, tilt -4.
		/// </summary>
		public virtual void LeftUp(int chNo, int fourPtzNo)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPanTiltComponent.LeftUp()");

			// カメラ作用で絶対各制御方法採用
			if(CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version) == false )
			{
				if ((ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Radar_IPD))
					&& (_equipment.Zentelix == ZentelixType.ZentelixType_Radar))
				{
					SwivelControlManager.Instance.PanTiltLeftUp(_equipment.ConvertedHostName);
					System.Threading.Thread.Sleep(500);	// 500msスレッドスリープ（フォーカス開始が止まるまで待ちをする）
				}
				return ;
			}

			// タイマー停止
		    StopTimer();

            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                _args[0] = "-4";
                _args[1] = "-4";
                _args[2] = "on";

                _cgiName = "Pt_Lu_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                // ホスト，cgi設定
                _args = new string[2];
                _args[0] = "-4";
                _args[1] = "-4";
                if (_equipment.FourStreamMode == 1)
                {
                    var chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }

                _cgiName = "Pt_Lu_Cgi_Multisensor";
            }

            // タイマー開始
            TimerStart(chNo);
        }
		
		/// <summary>
		/// Follows the same flow as Down, with a step of pan 4, tilt -4.
		/// </summary>
		public virtual void RightUp(int chNo, int fourPtzNo)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPanTiltComponent.RightUp()");

			// カメラ作用で絶対各制御方法採用
			if(CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version) == false )
			{
				if ((ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Radar_IPD))
					&& (_equipment.Zentelix == ZentelixType.ZentelixType_Radar))
				{
					SwivelControlManager.Instance.PanTiltRightUp(_equipment.ConvertedHostName);
					System.Threading.Thread.Sleep(500);	// 500msスレッドスリープ（フォーカス開始が止まるまで待ちをする）
				}
				return ;
			}

			// タイマー停止
		    StopTimer();

            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];
                _args[0] = "4";
                _args[1] = "-4";
                _args[2] = "on";

                _cgiName = "Pt_Ru_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                // ホスト，cgi設定
                _args = new string[2];
                _args[0] = "4";
                _args[1] = "-4";
                if (_equipment.FourStreamMode == 1)
                {
                    var chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }

                _cgiName = "Pt_Ru_Cgi_Multisensor";
            }

            // タイマー開始
            TimerStart(chNo);
        }

		/// <summary>
		/// Ends a fixed-direction move. On the fallback path it tells the swivel manager to stop.
		/// Otherwise it only ends the repeat and sends no stop command to the camera. When no move
		/// is running, it returns without any change.
		/// </summary>
		public virtual void End(int chNo)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPanTiltComponent.End()");

			// カメラ作用で絶対各制御方法採用
			if(CapabilityInfoCommon.CheckCamCtrlFunction(_equipment.DispCatalogName, _equipment.Version) == false )
			{
				if ((ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Radar_IPD))
					&& (_equipment.Zentelix == ZentelixType.ZentelixType_Radar))
				{
					SwivelControlManager.Instance.Stop(_equipment.ConvertedHostName);
				}
				return ;
			}

            // タイマーがnullなら何もしない
            if (_timer == null)
            {
                return;
            }

            // タイマー停止
		    StopTimer();
        }

		/// <summary>
		/// Ends a pad move started by Start and then posts the pad command once with pan and tilt
		/// both 0. Those are the same values Start sends for coordinates (16,16). If no timer is
		/// running, nothing is posted, so calling this after End sends nothing.
		/// </summary>
		public void PtPadEnd(int chNo)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPanTiltComponent.PtPadEnd()");

			// カメラ売り上げで直接制御方法1.6採用
			if(CapabilityInfoCommon.CheckDirectCtrl16Function(_equipment.DispCatalogName, _equipment.Version) == false )
			{
				if ((ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Radar_IPD))
					&& (_equipment.Zentelix == ZentelixType.ZentelixType_Radar))
				{
					SwivelControlManager.Instance.Stop(_equipment.ConvertedHostName);
				}
				return ;
			}

            // タイマーがnullなら何もしない
            if (_timer == null)
            {
                return;
            }

            // タイマー停止
		    StopTimer();

		    // A local name is used here so that _cgiName, which ticks read, is left as it was.
		    string cgiName = "";

            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                _args = new string[3];

                // サーバーカメラのコマンドにあわせてセットする
                _args[0] = Convert.ToString(0);
                _args[1] = Convert.ToString(0);
                _args[2] = "on";

                cgiName = "Pt_Pad_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                _args = new string[2];

                // サーバーカメラのコマンドにあわせてセットする
                _args[0] = Convert.ToString(0);
                _args[1] = Convert.ToString(0);
                if (_equipment.FourStreamMode == 1)
                {
                    var chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[1] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }

                cgiName = "Pt_Pad_Cgi_Multisensor";
            }

            int error = 0;
			ControlCgiSender.Instance.PostEquipmentCgi(
				_equipment.HostName, 
				_equipment.HttpPort, 
				_equipment.UserName, 
				_equipment.Password, 
				_equipment.ProxySetting, 
				_equipment.ProxyName, 
				_equipment.ProxyPort, 
				_equipment.HealthCheckResult, 
				cgiName, null, 
				_args, 
				_equipment.SslFlag, _equipment.Authentication, ref error);

            // Certificate_Error is reported only when a post fails after one that succeeded.
            // Repeated failures stay silent until a success or StopTimer resets _error.
            if (error != 0 && _error == 0)
            {
                _equipment.Certificate_Error(error, chNo);
            }

            _error = error;
		}

        // ドラッグ&ズーム
        public void DragAndZoom(int chNo, int sx, int sy, int ex, int ey)
        {
            // Sends a single zoom request for a dragged rectangle and does not touch the timer.
            // The arguments are the corners sx, sy, ex, ey, a fixed 640 and, for RS485, "on". In
            // four-stream mode the channel is appended to the fifth argument. If
            // CheckDragZoomFunction fails, the method returns with no swivel fallback.
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPanTiltComponent.DragAndZoom()");

            if (CapabilityInfoCommon.CheckDragZoomFunction(_equipment.DispCatalogName, _equipment.Version) == false)
            {
                return;
            }

            string cgiName = "";

            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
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
                // サーバーカメラのコマンドにあわせてセットする
                _args = new string[5];
                _args[0] = Convert.ToString(sx);
                _args[1] = Convert.ToString(sy);
                _args[2] = Convert.ToString(ex);
                _args[3] = Convert.ToString(ey);
                _args[4] = Convert.ToString(640);
                if (_equipment.FourStreamMode == 1)
                {
                    var chInfo = _equipment.EncoderChDictionary[chNo];
                    _args[4] += "&ch=" + Convert.ToString(chInfo.ChNumber);
                }

                cgiName = "Drag_Zoom_Cgi_Multisensor";
            }

            int error = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(
                _equipment.HostName,
                _equipment.HttpPort,
                _equipment.UserName,
                _equipment.Password,
                _equipment.ProxySetting,
                _equipment.ProxyName,
                _equipment.ProxyPort,
                _equipment.HealthCheckResult,
                cgiName, null,
                _args,
                _equipment.SslFlag, _equipment.Authentication, ref error);

            if (error != 0 && _error == 0)
            {
                _equipment.Certificate_Error(error, chNo);
            }

            _error = error;
        }

		// カメラを向きを変えるためのタイマーをスタートする
		//
		// チャンネル番号
		private void TimerStart(int chNo)
        {
            // The command is posted at once, so motion starts without waiting a full interval. The
            // timer then carries the repeats.
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPanTiltComponent.TimerStart()");

            int error = 0;
			ControlCgiSender.Instance.PostEquipmentCgi(
				_equipment.HostName, 
				_equipment.HttpPort, 
				_equipment.UserName, 
				_equipment.Password, 
				_equipment.ProxySetting, 
				_equipment.ProxyName, 
				_equipment.ProxyPort, 
				_equipment.HealthCheckResult, 
				_cgiName, null, 
				_args, 
				_equipment.SslFlag, _equipment.Authentication, ref error);

            if (error != 0 && _error == 0)
            {
                _equipment.Certificate_Error(error, chNo);
            }

            _error = error;

            lock (this)
            {
                // タイマー起動
                _timer = new System.Timers.Timer();
                // AutoReset is false and PanTiltClock re-enables the timer itself. As a result,
                // the next elapse is scheduled only after the previous post returns, and posts
                // from one timer never overlap.
                _timer.Elapsed += new System.Timers.ElapsedEventHandler(PanTiltClock);
                _timer.Interval = _interval;
                _timer.AutoReset = false;
                _timer.Enabled = true;

                // The channel is stored inside the lock so that the first tick reads the channel
                // of this move.
                _chNo = chNo;
            }
        }

		//
		// チャンネル番号
        private void PanTiltClock(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Takes the same lock as TimerStart and StopTimer. The null check makes a tick that
            // arrives after StopTimer has disposed and cleared the timer post nothing and stop
            // rearming.
            lock (this)
            {
                if (_timer != null)
                {
                    APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPanTiltComponent.PanTiltClock() cgi=" + _cgiName);

                    // カメラを向きを変えるためのｃｇｉを読み出す
                    int error = 0;
                    ControlCgiSender.Instance.PostEquipmentCgi(
                        _equipment.HostName,
                        _equipment.HttpPort,
                        _equipment.UserName,
                        _equipment.Password,
                        _equipment.ProxySetting,
                        _equipment.ProxyName,
                        _equipment.ProxyPort,
                        _equipment.HealthCheckResult,
                        _cgiName, null,
                        _args,
                        _equipment.SslFlag, _equipment.Authentication, ref error);

                    if (error != 0 && _error == 0)
                    {
                        _equipment.Certificate_Error(error, _chNo);
                    }

                    _error = error;

                    // Rearming happens only after the post and the error bookkeeping, which keeps
                    // one post in flight per timer.
                    _timer.Enabled = true;
                }
            }
       }

		// カメラ制御時パン値引数出力
		//
		// 補正前座標値
		//   
		// 戻り値
		// 補正後値変換メソッドChange16Param()を出力
		private static int ChangeCoordinatesPan(int coordinates)
        {
			// Pan and tilt use the same conversion, so equal coordinates give equal arguments.
			return Change16Param(coordinates);
        }

		// カメラ制御時チルト値引数出力
		//
		// 補正前座標値
		//   
		// 戻り値
		// 補正後値変換メソッドChange16Param()を出力
		private static int ChangeCoordinatesTilt(int coordinates)
        {
			// Has the same result as ChangeCoordinatesPan; it exists so tilt has its own entry
			// point.
			return Change16Param(coordinates);
        }

		// カメラ制御時引数出力
		// 16から入力値を引き、±16の範囲に収める
		//
		// 変換前値
		//   
		// 戻り値
		// 変換後値
		private static int Change16Param(int coordinates)
        {
			// 戻り値用変数
			int ret;
			// Worked values: 0 gives 16, 10 gives 6, and 16 gives 0. An input of 40 gives -24,
			// which is clamped to -16, and -5 gives 21, which is clamped to 16.
			ret = 16 - coordinates;

			if(ret >= 16)
			{
				ret = 16;
			}
			else if(ret <= -16)
			{
				ret = -16;
			}

			return ret;
        }

        // スクリーン上の任意の地点のエリア内の画像を画面中央に表示
        public void ScreenPt(int chNo, int coordinatesX, int coordinatesY, int coordinatesX_org, int coordinatesY_org, int fourPtzNo)
        {
            // Stops any running move, then posts the click-centering command once. Its arguments
            // are the _org coordinates and a fixed 640, with the channel appended to the third
            // argument in four-stream mode. There is no capability check, no RS485 form and no
            // swivel fallback.
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPanTiltComponent.ScreenPt()");

            // タイマー停止
            StopTimer();

            _args = new string[3];
            _args[0] = Convert.ToString(coordinatesX_org);
            _args[1] = Convert.ToString(coordinatesY_org);
            _args[2] = Convert.ToString(640);
            if (_equipment.FourStreamMode == 1)
            {
                var chInfo = _equipment.EncoderChDictionary[chNo];
                _args[2] += "&ch=" + Convert.ToString(chInfo.ChNumber);
            }

            string cgiName = "Click_Centering_Cgi_Multisensor";

            int error = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(
                _equipment.HostName,
                _equipment.HttpPort,
                _equipment.UserName,
                _equipment.Password,
                _equipment.ProxySetting,
                _equipment.ProxyName,
                _equipment.ProxyPort,
                _equipment.HealthCheckResult,
                cgiName, null,
                _args,
                _equipment.SslFlag, _equipment.Authentication, ref error);

            if (error != 0 && _error == 0)
            {
                _equipment.Certificate_Error(error, chNo);
            }

            _error = error;
        }

        /// <summary>
        /// Disposes and clears the shared timer under the lock. It also resets _error, so the first
        /// failure of the next move is reported again, and resets _chNo to 0. With no timer
        /// running, nothing changes, including _error.
        /// </summary>
        private void StopTimer()
        {
            lock (this)
            {
                // タイマー停止
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;

                    _error = 0;
                    _chNo = 0;
                }
            }
        }

        /// <summary>
        /// These ASR500 members have empty bodies in this component.
        /// </summary>
        public virtual void Asr500PanTiltStandby(int chNo)
        {
        }

        public virtual void Asr500PanTiltStandbyEnd()
        {
        }

        public virtual void ASR500DirectStart(int chNo, int pan, int tilt, int zoom, string direct, int fourPtzNo)
        {
        }

        public virtual void ASR500PresetRegRequest(uint chNo, int presetNo, string presetName)
        {
        }

        public virtual void ASR500PresetSetRequest(uint chNo, UInt32 presetNo)
        {
        }

        public virtual void ASR500PresetDelRequest(uint chNo, UInt32 presetNo)
        {
        }

        /// <summary>
        /// Always returns false here.
        /// </summary>
        public virtual bool Asr500PanTiltOpenCheck()
        {
            return false;
        }
    }
}
