/*
 * Sends pan, tracking, preset sequence, sort, patrol and stop commands for one channel of a
 * briveBex device as control CGI posts. Each public method first checks the camera list loaded in
 * the constructor; for a direct camera on the channel, the call is forwarded to that camera's
 * registered command and nothing is posted. Most posting methods then drop the call when the
 * channel is in four-stream mode. Otherwise they post a named CGI with the channel number, plus an
 * area number for methods that take fourPtzNo, and pass the resulting error code to
 * Certificate_Error.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex {
	/// <summary>
	/// CameraAutoPanComponentクラス
	/// </summary>
	public class CameraAutoPanComponent :
		ICameraAutoPan,
		ICommand {
		private briveBexComponent _equipment;
		/// <summary>
		/// Error code written by reference by each PostEquipmentCgi call and read right afterwards
		/// by Certificate_Error; one field is shared by all the methods.
		/// </summary>
		private int _error;

		// コマンド名称
		private const string COMMAND_NAME = "CameraAutoPan";
		/// <summary>
		/// Camera list for this equipment, loaded once in the constructor and read by
		/// CheckDirectCamera and CheckFourStreamMode.
		/// </summary>
		private Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="equipment">機器クラス</param>
		public CameraAutoPanComponent(IEquipment equipment) {
			APLog.Print("briveBex", APLog.LogLevel.Trace, "CameraAutoPanComponent.CameraAutoPanComponent()");
			this._equipment = (briveBexComponent)equipment;
			ASDBRemoteObjectWrapper.GetCameraList(this._equipment.EquipmentId, ref _cameraModels);
		}

		/// <summary>
		/// AutoPanメソッド
		/// </summary>
		public virtual void AutoPan(int chNo, int fourPtzNo) {
			APLog.Print("briveBex", APLog.LogLevel.Trace, "CameraAutoPanComponent.AutoPan()");
			
			ICommand cmd;
			if (CheckDirectCamera(chNo, out cmd)) {
				if (cmd != null) {
					((ICameraAutoPan)cmd).AutoPan(chNo, fourPtzNo);
				}
				return;
			}
			
			// In four-stream mode the call is dropped without posting anything.
			if (CheckFourStreamMode(chNo)) {
				return;
			}
			
			string[] queryParam = {
							chNo.ToString(CultureInfo.CurrentCulture)
						};
			// Only area numbers 1 to 4 are added. For chNo 3 and fourPtzNo 2 the single parameter
			// becomes "3&AREA=2", while fourPtzNo 0 leaves just "3".
			if (1<=fourPtzNo && fourPtzNo<=4) {
				queryParam[0] += "&AREA=" + fourPtzNo.ToString();
			} 
			// Posts AutoPan_Cgi with the equipment's host, port, credentials, proxy, health check
			// result, uid and SSL and authentication settings; _error receives the result code.
			ControlCgiSender.Instance.PostEquipmentCgi(
				this._equipment.HostName
				, this._equipment.HttpPort
				, this._equipment.UserName
				, this._equipment.Password
				, this._equipment.ProxySetting
				, this._equipment.ProxyName
				, this._equipment.ProxyPort
				, this._equipment.HealthCheckResult
				, "AutoPan_Cgi"
				, this._equipment.Uid
				, queryParam
				, this._equipment.SslFlag,
				this._equipment.Authentication,
				ref _error
			);
			this._equipment.Certificate_Error(_error);
		}

		/// <summary>
		/// AutoTrackメソッド
		/// </summary>
		public virtual void AutoTrack(int chNo) {
			APLog.Print("briveBex", APLog.LogLevel.Trace, "CameraAutoPanComponent.AutoTrack()");
			
			ICommand cmd;
			if (CheckDirectCamera(chNo, out cmd)) {
				if (cmd != null) {
					((ICameraAutoPan)cmd).AutoTrack(chNo);
				}
				return;
			}
			
			if (CheckFourStreamMode(chNo)) {
				return;
			}
			
			// AutoTrack takes no area number, so the channel is the only parameter.
			string[] queryParam = {
							chNo.ToString(CultureInfo.CurrentCulture)
						};
			ControlCgiSender.Instance.PostEquipmentCgi(
				this._equipment.HostName
				, this._equipment.HttpPort
				, this._equipment.UserName
				, this._equipment.Password
				, this._equipment.ProxySetting
				, this._equipment.ProxyName
				, this._equipment.ProxyPort
				, this._equipment.HealthCheckResult
				, "AutoTrack_Cgi"
				, this._equipment.Uid
				, queryParam
				, this._equipment.SslFlag,
				this._equipment.Authentication,
				ref _error
			);
			this._equipment.Certificate_Error(_error);
		}
		/// <summary>
		/// Only forwards to a direct camera's command; for any other channel the call does nothing.
		/// </summary>
		public virtual void ManualLockOn(int chNo, int center_x, int center_y, int resolution) {
			APLog.Print("briveBex", APLog.LogLevel.Trace, "CameraAutoPanComponent.ManualLockOn()");
			ICommand cmd;
			if (CheckDirectCamera(chNo, out cmd)) {
				if (cmd != null) {
					((ICameraAutoPan)cmd).ManualLockOn(chNo, center_x, center_y, resolution);
				}
			}
		}

		/// <summary>
		/// PresetSequenceメソッド
		/// </summary>
		public virtual void PresetSequence(int chNo,int fourPtzNo) {
			APLog.Print("briveBex", APLog.LogLevel.Trace, "CameraAutoPanComponent.PresetSequence()");
			
			ICommand cmd;
			if (CheckDirectCamera(chNo, out cmd)) {
				if (cmd != null) {
					((ICameraAutoPan)cmd).PresetSequence(chNo, fourPtzNo);
				}
				return;
			}
			
			if (CheckFourStreamMode(chNo)) {
				return;
			}
			
			string[] queryParam = {
							chNo.ToString(CultureInfo.CurrentCulture)
						};
			// Same area rule as AutoPan: only values 1 to 4 append "&AREA=" to the channel
			// parameter.
			if (1<=fourPtzNo && fourPtzNo<=4) {
				queryParam[0] += "&AREA=" + fourPtzNo.ToString();
			} 
			ControlCgiSender.Instance.PostEquipmentCgi(
				this._equipment.HostName
				, this._equipment.HttpPort
				, this._equipment.UserName
				, this._equipment.Password
				, this._equipment.ProxySetting
				, this._equipment.ProxyName
				, this._equipment.ProxyPort
				, this._equipment.HealthCheckResult
				, "PresetSeq_Cgi"
				, this._equipment.Uid
				, queryParam
				, this._equipment.SslFlag,
				this._equipment.Authentication,
				ref _error
			);
			this._equipment.Certificate_Error(_error);
		}

		/// <summary>
		/// AutoSortメソッド
		/// </summary>
		public virtual void AutoSort(int chNo) {
			APLog.Print("briveBex", APLog.LogLevel.Trace, "CameraAutoPanComponent.AutoSort()");
			
			ICommand cmd;
			if (CheckDirectCamera(chNo, out cmd)) {
				if (cmd != null) {
					((ICameraAutoPan)cmd).AutoSort(chNo);
				}
				return;
			}
			
			if (CheckFourStreamMode(chNo)) {
				return;
			}
			
			string[] queryParam = {
							chNo.ToString(CultureInfo.CurrentCulture)
						};
			ControlCgiSender.Instance.PostEquipmentCgi(
				this._equipment.HostName
				, this._equipment.HttpPort
				, this._equipment.UserName
				, this._equipment.Password
				, this._equipment.ProxySetting
				, this._equipment.ProxyName
				, this._equipment.ProxyPort
				, this._equipment.HealthCheckResult
				, "AutoSort_Cgi"
				, this._equipment.Uid
				, queryParam
				, this._equipment.SslFlag,
				this._equipment.Authentication,
				ref _error
			);
			this._equipment.Certificate_Error(_error);
		}

		/// <summary>
		/// Patrolメソッド
		/// </summary>
		public virtual void Patrol(int chNo) {
			APLog.Print("briveBex", APLog.LogLevel.Trace, "CameraAutoPanComponent.Patrol()");
			
			ICommand cmd;
			if (CheckDirectCamera(chNo, out cmd)) {
				if (cmd != null) {
					((ICameraAutoPan)cmd).Patrol(chNo);
				}
				return;
			}
			
			if (CheckFourStreamMode(chNo)) {
				return;
			}
			
			string[] queryParam = {
							chNo.ToString(CultureInfo.CurrentCulture)
						};
			ControlCgiSender.Instance.PostEquipmentCgi(
				this._equipment.HostName
				, this._equipment.HttpPort
				, this._equipment.UserName
				, this._equipment.Password
				, this._equipment.ProxySetting
				, this._equipment.ProxyName
				, this._equipment.ProxyPort
				, this._equipment.HealthCheckResult
				, "Patrol_Cgi"
				, this._equipment.Uid
				, queryParam
				, this._equipment.SslFlag,
				this._equipment.Authentication,
				ref _error
			);
			this._equipment.Certificate_Error(_error);
		}
		
		/// <summary>
		/// PatrolExtendメソッド
		/// </summary>
		public virtual void PatrolExtend(int chNo, int patrolNo) {
			APLog.Print("briveBex", APLog.LogLevel.Trace, "CameraAutoPanComponent.PatrolExtend()");
			
			ICommand cmd;
			// PatrolExtend has no posting path: patrolNo reaches only a direct camera's command,
			// and other channels get no request.
			if (CheckDirectCamera(chNo, out cmd)) {
				if (cmd != null) {
					((ICameraAutoPan)cmd).PatrolExtend(chNo, patrolNo);
				}
				return;
			}
		}

		/// <summary>
		/// Endメソッド
		/// </summary>
		public virtual void End(int chNo,int fourPtzNo) {
			APLog.Print("briveBex", APLog.LogLevel.Trace, "CameraAutoPanComponent.End()");
			
			ICommand cmd;
			if (CheckDirectCamera(chNo, out cmd)) {
				if (cmd != null) {
					((ICameraAutoPan)cmd).End(chNo, fourPtzNo);
				}
				return;
			}
			
			// End skips the four-stream check, so AutoPan_End_Cgi is also posted for a channel in
			// four-stream mode, with the same area rule as AutoPan.
			string[] queryParam = {
							chNo.ToString(CultureInfo.CurrentCulture)
						};
			if (1<=fourPtzNo && fourPtzNo<=4) {
				queryParam[0] += "&AREA=" + fourPtzNo.ToString();
			} 
			ControlCgiSender.Instance.PostEquipmentCgi(
				this._equipment.HostName
				, this._equipment.HttpPort
				, this._equipment.UserName
				, this._equipment.Password
				, this._equipment.ProxySetting
				, this._equipment.ProxyName
				, this._equipment.ProxyPort
				, this._equipment.HealthCheckResult
				, "AutoPan_End_Cgi"
				, this._equipment.Uid
				, queryParam
				, this._equipment.SslFlag,
				this._equipment.Authentication,
				ref _error
			);
			this._equipment.Certificate_Error(_error);
		}
		
		/// <summary>
		/// Scans in list order and stops at the first camera on chNo whose target is DirectCamera.
		/// It returns true even if EquipmentManager has no command for that camera, which makes the
		/// callers return without posting.
		/// </summary>
		private bool CheckDirectCamera(int chNo, out ICommand command) {
			bool ret = false;
			command = null;
			foreach (CameraModel model in _cameraModels) {
				if (model.ChannelId == chNo
				    && model.GetTarget == (int)EquipmentSpecific.CameraType.DirectCamera) {
					CommandInfo info = EquipmentManager.Instance.QueryCommand(model.CameraId, CameraAutoPanComponent.COMMAND_NAME);
					command = info.Command;
					ret = true;
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Only the first camera with this channel is checked: FourStreamMode Enabled gives true
		/// and any other value gives false. A channel with no camera also gives false, so the post
		/// goes ahead.
		/// </summary>
		private bool CheckFourStreamMode(int chNo) {
			bool ret = false;
			foreach (CameraModel model in _cameraModels) {
				if (model.ChannelId == chNo) {
					if (model.FourStreamMode == (int)EquipmentSpecific.FourStreamMode.Enabled) {
						ret = true;
						break;
					}
					else {
						ret = false;
						break;
					}
				}
				
			}
			return ret;
		}
	}
}
